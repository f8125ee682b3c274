<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormMeterReadingsPage" %>
<wx:Grid id="grdReading" Bind="MeterReadings" KeyField="ReadingKey" OnRowAddRuleId="OnAddMeterReading" OnRowChangeRuleId="OnModifyMeterReading" OnRowDeleteRuleId="OnDeleteMeterReading" runat="server">
  <wx:GridColumn id="gcReadingKey" Bind="ReadingKey" HideAlways="true" runat="server" />
  <wx:GridColumn id="gcReadingDate" Bind="ReadingDateTime" runat="server" />
  <wx:GridColumn id="gcReading" Bind="Reading" runat="server" />
  <wx:GridColumn id="gcWorkOrder" Bind="WorkOrder.WorkOrderNumber" runat="server" />
  <wx:GridColumn id="gcInspection" Bind="Inspection" runat="server" />
  <wx:GridColumn id="gcGroupProj" Bind="GroupProject.GroupProjectKey" runat="server" />
  <wx:GridColumn id="gcServRequest" Bind="ServiceRequest.ServiceRequestNumber" runat="server" />
</wx:Grid>
