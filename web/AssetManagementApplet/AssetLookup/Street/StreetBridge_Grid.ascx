<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetBridge.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetBridge.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetBridge.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetBridge.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetBridge.Asset.ExpireDate" runat="server" />
</wx:Grid>
