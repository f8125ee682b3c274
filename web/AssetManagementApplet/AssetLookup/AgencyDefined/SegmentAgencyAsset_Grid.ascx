<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="SegmentAgencyAsset.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="SegmentAgencyAsset.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="SegmentAgencyAsset.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="SegmentAgencyAsset.Asset.UnitDesc" runat="server" />
</wx:Grid>
