<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="FleetVehicle.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="FleetVehicle.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="FleetVehicle.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="FleetVehicle.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="FleetVehicle.Asset.ExpireDate" runat="server" />
</wx:Grid>
