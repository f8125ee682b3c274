<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormLiftStation.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormLiftStation.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormLiftStation.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormLiftStation.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormLiftStation.Asset.ExpireDate" runat="server" />
</wx:Grid>
