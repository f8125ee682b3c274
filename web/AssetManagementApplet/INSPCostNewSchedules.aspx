<%@ Page Language="c#" Inherits="Welririx.ResourcesManager.INSPCostNewSchedules" %>
<wx:EditBox id="ebEmployeeID" runat="server" />
<wx:EditBox id="ebUsage" Format="Number" runat="server" />
<wx:Grid id="gridSchedules" KeyColumn="gcOrdinal" MultiSelect="true" runat="server">
  <wx:GridColumn id="gcOrdinal" runat="server" />
  <wx:GridColumn id="gcTaskKey" runat="server" />
  <wx:GridColumn id="gcUsageType" runat="server" />
  <wx:GridColumn id="gcID" runat="server" />
  <wx:GridColumn id="gcDescription" runat="server" />
  <wx:GridColumn id="gcUnitType" runat="server" />
  <wx:GridColumn id="gcJobClass" runat="server" />
  <wx:GridColumn id="gcTotalUsage" DataType="Numeric" runat="server" />
  <wx:GridColumn id="gcFromTime" DataType="DateTime" runat="server" />
  <wx:GridColumn id="gcToTime" DataType="DateTime" runat="server" />
  <wx:GridColumn id="gcIsCosted" DataType="Boolean" runat="server" />
  <wx:GridColumn id="gcScheduleKey" DataType="Integer" runat="server" />
</wx:Grid>
<wx:Button id="btnAddSelected" Command="RuleAddSelectedSchedules" runat="server" />
<wx:Button id="btnAddAll" Command="RuleAddAllSchedules" runat="server" />
<wx:Grid id="gridResourceUsage" KeyField="gcSummaryOrdinal" runat="server">
  <wx:GridColumn id="gcSummaryUsageType" runat="server" />
  <wx:GridColumn id="gcSummaryItemType" runat="server" />
  <wx:GridColumn id="gcSummaryItem" runat="server" />
  <wx:GridColumn id="gcSummaryUsage" runat="server" />
  <wx:GridColumn id="gcSummaryUnits" runat="server" />
  <wx:GridColumn id="gcSummaryChargeFrom" runat="server" />
</wx:Grid>
