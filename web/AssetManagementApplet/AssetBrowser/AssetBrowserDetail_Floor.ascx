<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetBrowserDetail_Floor" %>
<wx:GroupBox id="gbAssetInfo" runat="server">
  <wx:EditBox id="ebFloorID" Bind="BuildingFloor.FloorID" runat="server" />
  <wx:EditBox id="ebDescription" Bind="BuildingFloor.Description" runat="server" />
  <wx:EditBox id="ebAreaSize" Bind="BuildingFloor.AreaSize" runat="server" />
  <wx:EditBox id="ebAreaUOM" Bind="BuildingFloor.AreaUOM" runat="server" />
  <wx:EditBox id="ebBuildingUse" Bind="BuildingFloor.BuildingUse" runat="server" />
  <wx:EditBox id="ebConstType" Bind="BuildingFloor.ConstructionType" runat="server" />
</wx:GroupBox>
