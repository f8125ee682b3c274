<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkSupport.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkSupport.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkSupport.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkSupport.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkSupport.Asset.ExpireDate" runat="server" />
</wx:Grid>
