<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetConditionIndexSetup" %>
<wx:Grid id="condIndexGrid" Bind="AssetInspectionIndexCollection" KeyField="InspectionIndexKey" OnRowDeleteRuleId="DeleteCondIndex" OnRowChangeRuleId="UpdateCondIndex" runat="server">
  <wx:GridColumn id="gcIndex" Bind="InspectionIndex" Command="UpdateCondIndex" runat="server" />
  <wx:GridColumn id="gcLow" Bind="LowRange" runat="server" />
  <wx:GridColumn id="gcHigh" Bind="HighRange" runat="server" />
  <wx:GridColumn id="gcCalcOrder" Bind="CalculationOrder" runat="server" />
  <wx:GridColumn id="gridEventHandler" Bind="EventHandler.HandlerDisplayName" runat="server" />
</wx:Grid>
<wx:Button id="button1" Command="AddCondIndex" runat="server" />
<wx:Button id="button2" Command="OnRecalculateIndexes" runat="server" />
