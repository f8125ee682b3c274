<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ParkSidewalk.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ParkSidewalk.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ParkSidewalk.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ParkSidewalk.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ParkSidewalk.Asset.ExpireDate" runat="server" />
</wx:Grid>
