<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="PlantEquipment.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="PlantEquipment.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="PlantEquipment.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="PlantEquipment.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="PlantEquipment.Asset.ExpireDate" runat="server" />
</wx:Grid>
