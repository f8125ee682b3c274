<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkWaterWell.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkWaterWell.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkWaterWell.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkWaterWell.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkWaterWell.Asset.ExpireDate" runat="server" />
</wx:Grid>
