<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetSidewalk.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetSidewalk.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetSidewalk.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetSidewalk.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetSidewalk.Asset.ExpireDate" runat="server" />
</wx:Grid>
