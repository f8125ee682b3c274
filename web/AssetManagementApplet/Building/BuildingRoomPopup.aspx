<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebRoomID" Moniker="BuildingRoom.RoomID" runat="server" />
<wx:Grid id="sGrid" KeyField="RoomID" runat="server">
  <wx:GridColumn id="RoomID" Moniker="BuildingRoom.RoomID" runat="server" />
  <wx:GridColumn id="FloorID" Moniker="BuildingRoom.BuildingFloor.FloorID" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
