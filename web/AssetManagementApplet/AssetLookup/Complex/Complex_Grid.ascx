<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="Complex.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="Complex.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="Complex.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="Complex.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="Complex.Asset.ExpireDate" runat="server" />
</wx:Grid>
