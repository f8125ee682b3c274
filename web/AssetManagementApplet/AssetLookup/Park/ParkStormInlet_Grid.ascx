<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkStormInlet.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkStormInlet.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkStormInlet.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkStormInlet.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkStormInlet.Asset.ExpireDate" runat="server" />
</wx:Grid>
