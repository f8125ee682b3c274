<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="SimpleAgencyAsset.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="SimpleAgencyAsset.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="SimpleAgencyAsset.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="SimpleAgencyAsset.Asset.UnitDesc" runat="server" />
</wx:Grid>
