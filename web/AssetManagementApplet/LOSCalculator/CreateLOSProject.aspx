<%@ Page Language="c#" Inherits="Welririx.AssetManagement.CreateLOSProject" %>
<wx:EditBox id="ebProjectId" Bind="LOSProject.ProjectCode" Required="true" runat="server" />
<wx:EditBox id="ebCalculationDate" Bind="LOSProject.CalculationDate" Format="Date" runat="server" />
<wx:Grid id="gdAssets" Bind="LOSProject.LOSAssets" KeyField="LOSAssetKey" runat="server">
  <wx:GridColumn id="gcAssetType" Bind="AssetType.Description" PopupRule="AssetTypePopup" runat="server" />
  <wx:GridColumn id="gcUnitType" Bind="UnitType" PopupRule="UnitTypePopup" runat="server" />
  <wx:GridColumn id="gcAssetGroup" Bind="AssetGroup.AssetGroupID" runat="server" />
  <wx:GridColumn id="gcLOSIndex" Bind="AssetInspectionIndex.InspectionIndex" PopupRule="InspectionIndexPopup" runat="server" />
  <wx:GridColumn id="gcLOSGoal" Bind="LOSGoal" runat="server" />
  <wx:GridColumn id="gcBudget" Bind="Budget" runat="server" />
  <wx:GridColumn id="gcActivity" Bind="Activity" PopupRule="ActivityPopup" runat="server" />
  <wx:GridColumn id="gcCost" Bind="RepairCost" runat="server" />
  <wx:GridColumn id="gcDeterioration" Bind="DeteriorationRate" runat="server" />
</wx:Grid>
<wx:Button id="btnSaveLOSProject" Command="SaveLOSProject" runat="server" />
