<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebFloorID" Moniker="BuildingFloor.FloorID" runat="server" />
<wx:Grid id="sGrid" KeyField="FloorID" runat="server">
  <wx:GridColumn id="FloorID" Moniker="BuildingFloor.FloorID" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
