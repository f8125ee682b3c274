<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="IndustrialWasteManhole.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="IndustrialWasteManhole.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="IndustrialWasteManhole.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="IndustrialWasteManhole.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="IndustrialWasteManhole.Asset.ExpireDate" runat="server" />
</wx:Grid>
