<%@ Page Language="c#" Inherits="Welririx.AssetManagement.InspCostsAdd" %>
<wx:DropDownBox id="DropDownBoxCostType" OnChangeRule="RuleDropdownSelect" runat="server" />
<wx:UserControlContainer id="UserControlContainer1" runat="server" />
<wx:Button id="AddButton" Command="RuleAddResource" runat="server" />
<wx:Button id="AddAllButton" Command="RuleAddAll" runat="server" />
<wx:Grid id="gridResourceUsage" KeyField="gcSummaryOrdinal" runat="server">
  <wx:GridColumn id="gcSummaryUsageType" runat="server" />
  <wx:GridColumn id="gcSummaryItemType" runat="server" />
  <wx:GridColumn id="gcSummaryItem" runat="server" />
  <wx:GridColumn id="gcSummaryDescription" runat="server" />
  <wx:GridColumn id="gcSummaryUsage" runat="server" />
  <wx:GridColumn id="gcSummaryUnits" runat="server" />
  <wx:GridColumn id="gcSummaryChargeFrom" runat="server" />
  <wx:GridColumn id="gcSummaryChargeEnd" runat="server" />
  <wx:GridColumn id="gcSummaryComments" runat="server" />
</wx:Grid>
<wx:Button id="btnLoadCurrentUsagesGrid" Command="LoadCurrentUsagesGrid" runat="server" />
<wx:Button id="btnOpenJobClassPopup" Command="OpenJobClassPopup" runat="server" />
<wx:Button id="btnBudgetPopup" Command="BudgetPopup" runat="server" />
