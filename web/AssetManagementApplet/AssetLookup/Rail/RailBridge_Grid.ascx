<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="RailBridge.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="RailBridge.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="RailBridge.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="RailBridge.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="RailBridge.Asset.ExpireDate" runat="server" />
</wx:Grid>
