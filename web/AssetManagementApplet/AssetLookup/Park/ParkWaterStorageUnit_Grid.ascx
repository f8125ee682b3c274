<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkWaterStorageUnit.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkWaterStorageUnit.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkWaterStorageUnit.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkWaterStorageUnit.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkWaterStorageUnit.Asset.ExpireDate" runat="server" />
</wx:Grid>
