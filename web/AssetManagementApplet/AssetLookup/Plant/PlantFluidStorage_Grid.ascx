<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="PlantFluidStorage.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="PlantFluidStorage.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="PlantFluidStorage.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="PlantFluidStorage.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="PlantFluidStorage.Asset.ExpireDate" runat="server" />
</wx:Grid>
