<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormPump.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormPump.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormPump.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormPump.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormPump.Asset.ExpireDate" runat="server" />
</wx:Grid>
