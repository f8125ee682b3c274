<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterComponent.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterComponent.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterComponent.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterComponent.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterComponent.Asset.ExpireDate" runat="server" />
</wx:Grid>
