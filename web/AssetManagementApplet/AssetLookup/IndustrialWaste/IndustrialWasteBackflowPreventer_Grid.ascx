<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="IndustrialWasteBackflowPreventer.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="IndustrialWasteBackflowPreventer.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="IndustrialWasteBackflowPreventer.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="IndustrialWasteBackflowPreventer.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="IndustrialWasteBackflowPreventer.Asset.ExpireDate" runat="server" />
</wx:Grid>
