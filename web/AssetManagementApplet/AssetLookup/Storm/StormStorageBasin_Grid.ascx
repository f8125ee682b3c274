<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormStorageBasin.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormStorageBasin.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormStorageBasin.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormStorageBasin.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormStorageBasin.Asset.ExpireDate" runat="server" />
</wx:Grid>
