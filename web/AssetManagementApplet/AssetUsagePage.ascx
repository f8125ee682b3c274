<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetUsagePage" %>
<wx:Grid id="gUsage" Bind="AssetUsage" KeyField="ReadingKey" runat="server">
  <wx:GridColumn id="gcDate" Bind="ReadingDateTime" runat="server" />
  <wx:GridColumn id="gcValue" Bind="Reading" runat="server" />
  <wx:GridColumn id="gcWorkOrder" Bind="WorkOrder.WorkOrderNumber" runat="server" />
  <wx:GridColumn id="gcInsp" Bind="Inspection" runat="server" />
  <wx:GridColumn id="gcGroupProject" Bind="GroupProject.GroupProjectKey" runat="server" />
  <wx:GridColumn id="gcServiceRequest" Bind="ServiceRequest.ServiceRequestNumber" runat="server" />
  <wx:GridColumn id="gcReadKey" Bind="ReadingKey" HideAlways="true" runat="server" />
  <wx:GridColumn id="gridColumn1" Bind="Asset.AssetKey" HideAlways="true" runat="server" />
</wx:Grid>
