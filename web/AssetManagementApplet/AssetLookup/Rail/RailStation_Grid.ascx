<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="RailStation.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="RailStation.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="RailStation.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="RailStation.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="RailStation.Asset.ExpireDate" runat="server" />
</wx:Grid>
