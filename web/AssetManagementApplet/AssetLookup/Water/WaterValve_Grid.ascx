<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterValve_Grid" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterValve.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterValve.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterValve.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterValve.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterValve.Asset.ExpireDate" runat="server" />
</wx:Grid>
