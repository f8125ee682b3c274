<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebWorkOrderNumber" Moniker="WorkOrder.WorkOrderNumber" runat="server" />
<wx:Grid id="sGrid" KeyField="WorkOrderNumber" runat="server">
  <wx:GridColumn id="WorkOrderNumber" Moniker="WorkOrder.WorkOrderNumber" runat="server" />
  <wx:GridColumn id="Asset" Moniker="WorkOrder.Asset.ID" runat="server" />
  <wx:GridColumn id="Initiated" Moniker="WorkOrder.InitiatedDateTime" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
