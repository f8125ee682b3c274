<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterServiceLine.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterServiceLine.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterServiceLine.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterServiceLine.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterServiceLine.Asset.ExpireDate" runat="server" />
</wx:Grid>
