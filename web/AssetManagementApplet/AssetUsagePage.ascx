<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetUsagePage" %>
<wx:Grid id="gUsage" Bind="AssetUsage" KeyField="ReadingKey" runat="server">
  <wx:GridColumn id="gcDate" Bind="ReadingDateTime" runat="server" />
  <wx:GridColumn id="gcValue" Bind="Reading" runat="server" />
  <wx:GridColumn id="gcWorkOrder" Bind="WorkOrder.WorkOrderNumber" Command="PopupWorkOrder" runat="server" />
  <wx:GridColumn id="gcInsp" Bind="Inspection" Command="PopupInspection" runat="server" />
  <wx:GridColumn id="gcGroupProject" Bind="GroupProject.GroupProjectKey" Command="PopupGroupProject" runat="server" />
  <wx:GridColumn id="gcServiceRequest" Bind="ServiceRequest.ServiceRequestNumber" Command="PopupServiceRequest" runat="server" />
  <wx:GridColumn id="gcReadKey" Bind="ReadingKey" HideAlways="true" runat="server" />
  <wx:GridColumn id="gridColumn1" Bind="Asset.AssetKey" HideAlways="true" runat="server" />
</wx:Grid>
