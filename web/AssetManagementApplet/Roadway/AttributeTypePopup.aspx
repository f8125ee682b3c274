<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebCode" Moniker="AttributeType.Code" runat="server" />
<wx:Grid id="sGrid" KeyField="AttributeTypeKey" runat="server">
  <wx:GridColumn id="Code" Moniker="AttributeType.Code" runat="server" />
  <wx:GridColumn id="Description" Moniker="AttributeType.Description" runat="server" />
  <wx:GridColumn id="AttributeTypeKey" Moniker="AttributeType.AttributeTypeKey" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
