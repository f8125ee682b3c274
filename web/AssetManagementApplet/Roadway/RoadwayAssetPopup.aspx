<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebRoadwayID" Moniker="Roadway.ID" runat="server" />
<wx:Grid id="sGrid" KeyField="AssetKey" runat="server">
  <wx:GridColumn id="AssetKey" Moniker="Roadway.AssetKey" HideAlways="true" runat="server" />
  <wx:GridColumn id="ID" Bind="Roadway.ID" Moniker="Roadway.ID" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
