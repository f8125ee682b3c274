<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetBrowserDetail_Floor" %>
<wx:GroupBox id="gbAssetInfo" runat="server">
  <wx:EditBox id="ebFloorID" Bind="BuildingFloor.FloorID" runat="server" />
  <wx:EditBox id="ebDescription" runat="server" />
  <wx:EditBox id="ebAreaSize" runat="server" />
  <wx:EditBox id="ebAreaUOM" runat="server" />
  <wx:EditBox id="ebBuildingUse" runat="server" />
  <wx:EditBox id="ebConstType" runat="server" />
</wx:GroupBox>
