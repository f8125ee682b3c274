<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetPerformanceHistory" %>
<wx:GroupBox id="gbPerfHist" runat="server" />
<wx:ChartControl id="LCHistPrefs" runat="server" />
<wx:Grid id="gPerformanceHistory" KeyField="PerformanceHistoryKey" OnRowAddRuleId="OnPerfHistAdd" OnRowChangeRuleId="OnPerfHistUpd" OnRowDeleteRuleId="OnPerfHistDel" runat="server">
  <wx:GridColumn id="gcPerfKey" Bind="PerformanceKey.PerformanceKey" DataType="Integer" runat="server" />
  <wx:GridColumn id="gcReadDate" Bind="ReadingDate" DataType="DateTime" runat="server" />
  <wx:GridColumn id="gcValue" Bind="Value" DataType="Numeric" runat="server" />
  <wx:GridColumn id="gcWorkOrder" Bind="WorkOrder.WorkOrderNumber" DataType="Integer" runat="server" />
  <wx:GridColumn id="gcPerfHistKey" Bind="PerformanceHistoryKey" DataType="Integer" runat="server" />
</wx:Grid>
