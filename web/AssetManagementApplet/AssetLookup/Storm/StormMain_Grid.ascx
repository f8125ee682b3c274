<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormMain.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormMain.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormMain.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormMain.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormMain.Asset.ExpireDate" runat="server" />
</wx:Grid>
