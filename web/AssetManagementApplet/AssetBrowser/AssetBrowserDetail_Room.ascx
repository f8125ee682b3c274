<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetBrowserDetail_Room" %>
<wx:GroupBox id="gbAssetInfo" runat="server">
  <wx:EditBox id="ebRoomID" Bind="BuildingRoom.RoomID" runat="server" />
  <wx:EditBox id="ebFloorID" Bind="BuildingRoom.Floor.FloorID" runat="server" />
  <wx:EditBox id="ebRoomType" runat="server" />
  <wx:EditBox id="ebBuildingUse" runat="server" />
  <wx:EditBox id="ebCeilingType" runat="server" />
  <wx:EditBox id="ebCeilingHeight" runat="server" />
  <wx:EditBox id="ebDepth" runat="server" />
  <wx:EditBox id="ebAreaSize" runat="server" />
  <wx:EditBox id="ebAreaUOM" runat="server" />
  <wx:EditBox id="ebConstType" runat="server" />
  <wx:EditBox id="ebFloorType" runat="server" />
  <wx:EditBox id="ebMaxOcc" runat="server" />
  <wx:EditBox id="wbWidth" runat="server" />
  <wx:EditBox id="ebDescription" runat="server" />
</wx:GroupBox>
