<%@ Page Language="c#" Inherits="Welririx.AssetManagement.CreateLOSProjectFinish" %>
<wx:Label id="lblProjectId" Bind="LOSProject.ProjectCode" runat="server" />
<wx:Label id="lblCalcDate" Bind="LOSProject.CalculationDate" runat="server" />
<wx:Grid id="gdAssets" Bind="LOSProject.LOSAssets" KeyField="LOSAssetKey" runat="server">
  <wx:GridColumn id="gcAssetType" Bind="AssetType.Description" runat="server" />
  <wx:GridColumn id="gcUnitType" Bind="UnitType" runat="server" />
  <wx:GridColumn id="gcAssetGroup" Bind="AssetGroup.AssetGroupID" runat="server" />
  <wx:GridColumn id="gcLOSIndex" Bind="AssetInspectionIndex.InspectionIndex" runat="server" />
  <wx:GridColumn id="gcLOSGoal" Bind="LOSGoal" runat="server" />
  <wx:GridColumn id="gcBudget" Bind="Budget" runat="server" />
  <wx:GridColumn id="gcActivity" Bind="Activity" runat="server" />
  <wx:GridColumn id="gcCost" Bind="RepairCost" runat="server" />
  <wx:GridColumn id="gcDeterioration" Bind="DeteriorationRate" runat="server" />
</wx:Grid>
<wx:Button id="btnOpenLOSProject" Command="OpenLOSProject" runat="server" />
