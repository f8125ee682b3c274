<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="RailCrossing.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="RailCrossing.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="RailCrossing.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="RailCrossing.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="RailCrossing.Asset.ExpireDate" runat="server" />
</wx:Grid>
