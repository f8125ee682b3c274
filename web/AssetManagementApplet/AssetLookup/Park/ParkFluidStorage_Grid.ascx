<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkFluidStorage.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkFluidStorage.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkFluidStorage.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkFluidStorage.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkFluidStorage.Asset.ExpireDate" runat="server" />
</wx:Grid>
