<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetTree.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetTree.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetTree.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetTree.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetTree.Asset.ExpireDate" runat="server" />
</wx:Grid>
