<%@ Page Language="c#" Inherits="Welririx.AssetManagement.LOSCalculatorMain" %>
<wx:EditBox id="ebProjectId" runat="server" />
<wx:EditBox id="ebCalculationDate" Bind="LOSProject.CalculationDate" Format="Date" runat="server" />
<wx:Grid id="gdAssets" Bind="LOSProject.LOSAssets" KeyField="LOSAssetKey" MultiSelect="true" runat="server">
  <wx:GridColumn id="gcAssetType" Bind="AssetType.Description" PopupRule="AssetTypePopup" runat="server" />
  <wx:GridColumn id="gcUnitType" Bind="UnitType" PopupRule="UnitTypePopup" runat="server" />
  <wx:GridColumn id="gcAssetGroup" Bind="AssetGroup.AssetGroupID" ZoomRule="OpenAssetGroup" ZoomColumn="gcLOSKey" runat="server" />
  <wx:GridColumn id="gcLOSIndex" Bind="AssetInspectionIndex.InspectionIndex" PopupRule="InspectionIndexPopup" runat="server" />
  <wx:GridColumn id="gcLOSGoal" Bind="LOSGoal" runat="server" />
  <wx:GridColumn id="gcBudget" Bind="Budget" runat="server" />
  <wx:GridColumn id="gcActivity" Bind="Activity" runat="server" />
  <wx:GridColumn id="gcCost" Bind="RepairCost" runat="server" />
  <wx:GridColumn id="gcDeterioration" Bind="DeteriorationRate" runat="server" />
  <wx:GridColumn id="gcLOSKey" Bind="LOSAssetKey" runat="server" />
  <wx:GridColumn id="gcProject" Bind="LOSProject.ProjectKey" runat="server" />
</wx:Grid>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:Button id="btnGoalAll" Command="CalculateLOSGoalAll" runat="server" />
<wx:Button id="btnGoalSelected" Command="CalculateLOSGoalSelected" runat="server" />
<wx:Button id="btnBudgetAll" Command="CalculateBudgetAll" runat="server" />
<wx:Button id="btnBudgetSelected" Command="CalculateBudgetSelected" runat="server" />
<wx:Button id="btnUpdate" Command="UpdateProject" runat="server" />
