<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetCulvert.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetCulvert.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetCulvert.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetCulvert.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetCulvert.Asset.ExpireDate" runat="server" />
</wx:Grid>
