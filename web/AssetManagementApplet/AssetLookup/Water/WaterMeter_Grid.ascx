<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterMeter.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterMeter.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterMeter.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterMeter.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterMeter.Asset.ExpireDate" runat="server" />
</wx:Grid>
