<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkWaterBackflow.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkWaterBackflow.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkWaterBackflow.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkWaterBackflow.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkWaterBackflow.Asset.ExpireDate" runat="server" />
</wx:Grid>
