<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkLandscape.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkLandscape.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkLandscape.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkLandscape.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkLandscape.Asset.ExpireDate" runat="server" />
</wx:Grid>
