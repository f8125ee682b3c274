<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetIntersection.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetIntersection.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetIntersection.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetIntersection.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetIntersection.Asset.ExpireDate" runat="server" />
</wx:Grid>
