<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterPumpStation.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterPumpStation.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterPumpStation.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterPumpStation.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterPumpStation.Asset.ExpireDate" runat="server" />
</wx:Grid>
