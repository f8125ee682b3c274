<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetBrowserDetail_Room" %>
<wx:GroupBox id="gbAssetInfo" runat="server">
  <wx:EditBox id="ebRoomID" Bind="BuildingRoom.RoomID" runat="server" />
  <wx:EditBox id="ebFloorID" Bind="BuildingRoom.Floor.FloorID" runat="server" />
  <wx:EditBox id="ebRoomType" Bind="BuildingRoom.RoomType" runat="server" />
  <wx:EditBox id="ebBuildingUse" Bind="BuildingRoom.BuildingUse" runat="server" />
  <wx:EditBox id="ebCeilingType" Bind="BuildingRoom.CeilingType" runat="server" />
  <wx:EditBox id="ebCeilingHeight" Bind="BuildingRoom.CeilingHeight" runat="server" />
  <wx:EditBox id="ebDepth" Bind="BuildingRoom.Depth" runat="server" />
  <wx:EditBox id="ebAreaSize" Bind="BuildingRoom.AreaSize" runat="server" />
  <wx:EditBox id="ebAreaUOM" Bind="BuildingRoom.AreaUOM" runat="server" />
  <wx:EditBox id="ebConstType" Bind="BuildingRoom.ConstructionType" runat="server" />
  <wx:EditBox id="ebFloorType" Bind="BuildingRoom.FloorType" runat="server" />
  <wx:EditBox id="ebMaxOcc" Bind="BuildingRoom.MaxOccupancy" runat="server" />
  <wx:EditBox id="wbWidth" Bind="BuildingRoom.Width" runat="server" />
  <wx:EditBox id="ebDescription" Bind="BuildingRoom.Description" runat="server" />
</wx:GroupBox>
