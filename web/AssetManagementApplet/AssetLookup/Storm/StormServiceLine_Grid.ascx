<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormServiceLine.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormServiceLine.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormServiceLine.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormServiceLine.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormServiceLine.Asset.ExpireDate" runat="server" />
</wx:Grid>
