<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormNode.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormNode.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormNode.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormNode.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormNode.Asset.ExpireDate" runat="server" />
</wx:Grid>
