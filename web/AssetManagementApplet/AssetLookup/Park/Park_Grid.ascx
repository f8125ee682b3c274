<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="Park.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="Park.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="Park.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="Park.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="Park.Asset.ExpireDate" runat="server" />
</wx:Grid>
