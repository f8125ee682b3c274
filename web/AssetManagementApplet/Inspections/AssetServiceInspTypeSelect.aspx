<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetServiceInspTypeSelect" %>
<wx:Tree id="ServiceTree" runat="server" />
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="next0Button" Command="Next0Button" runat="server" />
  <wx:Button id="btnSelect" Command="OnSelectInspectionType" runat="server" />
</wx:NavigationBar>
