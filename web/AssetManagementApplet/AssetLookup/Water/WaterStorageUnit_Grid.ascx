<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterStorageUnit_Grid" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterStorageUnit.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterStorageUnit.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterStorageUnit.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterStorageUnit.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterStorageUnit.Asset.ExpireDate" runat="server" />
</wx:Grid>
