<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetSignal.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetSignal.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetSignal.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetSignal.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetSignal.Asset.ExpireDate" runat="server" />
</wx:Grid>
