<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="IndustrialWasteMain.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="IndustrialWasteMain.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="IndustrialWasteMain.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="IndustrialWasteMain.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="IndustrialWasteMain.Asset.ExpireDate" runat="server" />
</wx:Grid>
