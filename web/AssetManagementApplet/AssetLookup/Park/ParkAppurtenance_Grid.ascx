<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkAppurtenance.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkAppurtenance.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkAppurtenance.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkAppurtenance.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkAppurtenance.Asset.ExpireDate" runat="server" />
</wx:Grid>
