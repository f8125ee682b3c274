<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterTreatmentPlant_Grid" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterTreatmentPlant.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterTreatmentPlant.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterTreatmentPlant.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterTreatmentPlant.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterTreatmentPlant.Asset.ExpireDate" runat="server" />
</wx:Grid>
