<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkSign.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkSign.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkSign.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkSign.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkSign.Asset.ExpireDate" runat="server" />
</wx:Grid>
