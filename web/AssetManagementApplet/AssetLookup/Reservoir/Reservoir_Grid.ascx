<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="Reservoir.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="Reservoir.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="Reservoir.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="Reservoir.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="Reservoir.Asset.ExpireDate" runat="server" />
</wx:Grid>
