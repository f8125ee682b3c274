<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="PlantMiscellaneous.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="PlantMiscellaneous.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="PlantMiscellaneous.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="PlantMiscellaneous.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="PlantMiscellaneous.Asset.ExpireDate" runat="server" />
</wx:Grid>
