<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Bind="WaterHydrant.AssetKey" Moniker="WaterHydrant.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Bind="WaterHydrant.Asset.ID" Moniker="WaterHydrant.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Bind="WaterHydrant.Asset.UnitType" Moniker="WaterHydrant.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcExpireDate" Bind="WaterHydrant.Asset.ExpireDate" Moniker="WaterHydrant.Asset.ExpireDate" runat="server" />
</wx:Grid>
