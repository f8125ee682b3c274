<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebRequestType" Moniker="RequestType.RequestType" runat="server" />
<wx:Grid id="sGrid" KeyField="RequestType" runat="server">
  <wx:GridColumn id="RequestType" Moniker="RequestType.RequestType" runat="server" />
  <wx:GridColumn id="Description" Moniker="RequestType.Description" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
