<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetWorkOrderPane" %>
<wx:EditBox id="ebWONumber" Moniker="WorkOrder.WorkOrderNumber" runat="server" />
<wx:EditBox id="ebActivity" Moniker="WorkOrder.Activity.ActivityCode" Command="ActivityDefnPopupSearch" runat="server" />
<wx:Grid id="gdSearch" KeyColumn="gcWorkOrderNumber" runat="server">
  <wx:GridColumn id="gcWorkOrderNumber" Moniker="WorkOrder.WorkOrderNumber" runat="server" />
  <wx:GridColumn id="gcActivity" Moniker="WorkOrder.Activity.ActivityCode" runat="server" />
  <wx:GridColumn id="gcInitiatedDateTime" Moniker="WorkOrder.InitiatedDateTime" runat="server" />
  <wx:GridColumn id="gcCompletedDateTime" Moniker="WorkOrder.CompletedDateTime" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bClose" Command="OnCloseWindow" runat="server" />
