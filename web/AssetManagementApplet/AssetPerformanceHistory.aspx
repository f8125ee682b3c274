<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetPerformanceHistory" %>
<wx:GroupBox id="gbPerfHist" runat="server" />
<wx:ChartControl id="LCHistPrefs" runat="server" />
<wx:Grid id="gPerformanceHistory" KeyField="PerformanceHistoryKey" runat="server">
  <wx:GridColumn id="gcPerfKey" Bind="PerformanceKey.PerformanceKey" runat="server" />
  <wx:GridColumn id="gcReadDate" Bind="ReadingDate" runat="server" />
  <wx:GridColumn id="gcValue" Bind="Value" runat="server" />
  <wx:GridColumn id="gcWorkOrder" Bind="WorkOrder.WorkOrderNumber" runat="server" />
  <wx:GridColumn id="gcPerfHistKey" Bind="PerformanceHistoryKey" runat="server" />
</wx:Grid>
