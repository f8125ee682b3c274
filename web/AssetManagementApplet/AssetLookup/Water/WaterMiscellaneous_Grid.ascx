<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterMiscellaneous.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterMiscellaneous.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterMiscellaneous.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterMiscellaneous.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterMiscellaneous.Asset.ExpireDate" runat="server" />
</wx:Grid>
