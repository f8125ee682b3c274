<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetAppurtenance.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetAppurtenance.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetAppurtenance.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetAppurtenance.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetAppurtenance.Asset.ExpireDate" runat="server" />
</wx:Grid>
