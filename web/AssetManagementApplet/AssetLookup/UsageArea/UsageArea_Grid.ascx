<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="UsageArea.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="UsageArea.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="UsageArea.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="UsageArea.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="UsageArea.Asset.ExpireDate" runat="server" />
</wx:Grid>
