<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkWaterValve.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkWaterValve.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkWaterValve.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkWaterValve.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkWaterValve.Asset.ExpireDate" runat="server" />
</wx:Grid>
