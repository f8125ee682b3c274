<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="PlantFacility.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="PlantFacility.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="PlantFacility.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="PlantFacility.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="PlantFacility.Asset.ExpireDate" runat="server" />
</wx:Grid>
