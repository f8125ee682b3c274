<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebName" Moniker="EventHandler.HandlerDisplayName" runat="server" />
<wx:Grid id="sGrid" KeyField="HandlerKey" runat="server">
  <wx:GridColumn id="HandlerDisplayName" Moniker="EventHandler.HandlerDisplayName" runat="server" />
  <wx:GridColumn id="HandlerKey" Moniker="EventHandler.HandlerKey" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
