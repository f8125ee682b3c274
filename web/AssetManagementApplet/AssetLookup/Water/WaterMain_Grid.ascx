<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterMain.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterMain.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterMain.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterMain.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterMain.Asset.ExpireDate" runat="server" />
</wx:Grid>
