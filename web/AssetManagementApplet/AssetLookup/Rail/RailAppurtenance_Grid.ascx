<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="RailAppurtenance.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="RailAppurtenance.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="RailAppurtenance.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="RailAppurtenance.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="RailAppurtenance.Asset.ExpireDate" runat="server" />
</wx:Grid>
