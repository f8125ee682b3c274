<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="NetworkAgencyAsset.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="NetworkAgencyAsset.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="NetworkAgencyAsset.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="NetworkAgencyAsset.Asset.UnitDesc" runat="server" />
</wx:Grid>
