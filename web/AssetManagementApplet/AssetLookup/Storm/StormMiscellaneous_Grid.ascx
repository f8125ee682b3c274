<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormMiscellaneous.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormMiscellaneous.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormMiscellaneous.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormMiscellaneous.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormMiscellaneous.Asset.ExpireDate" runat="server" />
</wx:Grid>
