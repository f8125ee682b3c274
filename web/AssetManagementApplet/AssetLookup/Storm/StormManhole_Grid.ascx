<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormManhole.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormManhole.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormManhole.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormManhole.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormManhole.Asset.ExpireDate" runat="server" />
</wx:Grid>
