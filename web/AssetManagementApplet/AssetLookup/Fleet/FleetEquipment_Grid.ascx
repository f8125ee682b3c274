<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="FleetEquipment.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="FleetEquipment.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="FleetEquipment.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="FleetEquipment.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="FleetEquipment.Asset.ExpireDate" runat="server" />
</wx:Grid>
