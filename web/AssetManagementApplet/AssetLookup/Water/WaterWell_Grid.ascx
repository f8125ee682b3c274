<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterWell_Grid" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterWell.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterWell.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterWell.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterWell.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterWell.Asset.ExpireDate" runat="server" />
</wx:Grid>
