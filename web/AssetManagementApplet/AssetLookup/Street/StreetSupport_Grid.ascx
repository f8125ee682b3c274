<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetSupport.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetSupport.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetSupport.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetSupport.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetSupport.Asset.ExpireDate" runat="server" />
</wx:Grid>
