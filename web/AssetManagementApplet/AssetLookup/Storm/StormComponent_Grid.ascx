<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormComponent.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormComponent.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormComponent.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormComponent.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormComponent.Asset.ExpireDate" runat="server" />
</wx:Grid>
