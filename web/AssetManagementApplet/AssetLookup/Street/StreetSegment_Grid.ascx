<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetSegment.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetSegment.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetSegment.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetSegment.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetSegment.Asset.ExpireDate" runat="server" />
</wx:Grid>
