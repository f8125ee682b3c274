<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormValve.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormValve.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormValve.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormValve.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormValve.Asset.ExpireDate" runat="server" />
</wx:Grid>
