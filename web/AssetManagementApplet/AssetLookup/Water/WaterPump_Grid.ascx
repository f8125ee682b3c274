<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterPump.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterPump.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterPump.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterPump.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterPump.Asset.ExpireDate" runat="server" />
</wx:Grid>
