<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="RailSegment.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="RailSegment.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="RailSegment.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="RailSegment.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="RailSegment.Asset.ExpireDate" runat="server" />
</wx:Grid>
