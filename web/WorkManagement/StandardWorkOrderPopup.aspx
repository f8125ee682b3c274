<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebName" Moniker="StandardWorkOrder.Name" runat="server" />
<wx:Grid id="sGrid" KeyField="StandardWorkOrderKey" runat="server">
  <wx:GridColumn id="Name" Moniker="StandardWorkOrder.Name" runat="server" />
  <wx:GridColumn id="StandardWorkOrderKey" Moniker="StandardWorkOrder.StandardWorkOrderKey" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
