<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="RailSign.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="RailSign.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="RailSign.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="RailSign.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="RailSign.Asset.ExpireDate" runat="server" />
</wx:Grid>
