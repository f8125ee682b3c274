<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="RailSignal.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="RailSignal.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="RailSignal.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="RailSignal.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="RailSignal.Asset.ExpireDate" runat="server" />
</wx:Grid>
