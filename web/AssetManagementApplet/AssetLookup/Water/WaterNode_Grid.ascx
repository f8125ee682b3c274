<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterNode.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterNode.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterNode.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterNode.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterNode.Asset.ExpireDate" runat="server" />
</wx:Grid>
