<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ReservoirEmbankment.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ReservoirEmbankment.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ReservoirEmbankment.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ReservoirEmbankment.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ReservoirEmbankment.Asset.ExpireDate" runat="server" />
</wx:Grid>
