<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="Building.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="Building.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="Building.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="Building.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="Building.Asset.ExpireDate" runat="server" />
</wx:Grid>
