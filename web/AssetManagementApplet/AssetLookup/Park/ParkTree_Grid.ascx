<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkTree.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkTree.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkTree.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkTree.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkTree.Asset.ExpireDate" runat="server" />
</wx:Grid>
