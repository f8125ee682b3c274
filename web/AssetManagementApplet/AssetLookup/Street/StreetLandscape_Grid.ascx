<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetLandscape.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetLandscape.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetLandscape.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetLandscape.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetLandscape.Asset.ExpireDate" runat="server" />
</wx:Grid>
