<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="RailYard.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="RailYard.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="RailYard.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="RailYard.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="RailYard.Asset.ExpireDate" runat="server" />
</wx:Grid>
