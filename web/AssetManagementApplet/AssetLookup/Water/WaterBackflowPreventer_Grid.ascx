<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterBackflowPreventer.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterBackflowPreventer.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterBackflowPreventer.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterBackflowPreventer.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterBackflowPreventer.Asset.ExpireDate" runat="server" />
</wx:Grid>
