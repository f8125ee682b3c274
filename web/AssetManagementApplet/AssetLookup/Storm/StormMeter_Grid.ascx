<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormMeter.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormMeter.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormMeter.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormMeter.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormMeter.Asset.ExpireDate" runat="server" />
</wx:Grid>
