<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="IndustrialWasteMiscellaneous.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="IndustrialWasteMiscellaneous.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="IndustrialWasteMiscellaneous.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="IndustrialWasteMiscellaneous.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="IndustrialWasteMiscellaneous.Asset.ExpireDate" runat="server" />
</wx:Grid>
