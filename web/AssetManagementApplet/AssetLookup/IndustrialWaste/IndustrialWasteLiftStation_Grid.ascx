<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="IndustrialWasteLiftStation.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="IndustrialWasteLiftStation.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="IndustrialWasteLiftStation.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="IndustrialWasteLiftStation.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="IndustrialWasteLiftStation.Asset.ExpireDate" runat="server" />
</wx:Grid>
