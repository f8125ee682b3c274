<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkLight.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkLight.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkLight.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkLight.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkLight.Asset.ExpireDate" runat="server" />
</wx:Grid>
