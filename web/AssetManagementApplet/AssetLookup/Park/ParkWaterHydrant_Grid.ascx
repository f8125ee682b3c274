<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkWaterHydrant.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkWaterHydrant.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkWaterHydrant.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkWaterHydrant.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkWaterHydrant.Asset.ExpireDate" runat="server" />
</wx:Grid>
