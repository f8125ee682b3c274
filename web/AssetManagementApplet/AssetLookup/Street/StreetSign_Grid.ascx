<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetSign.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetSign.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetSign.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetSign.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetSign.Asset.ExpireDate" runat="server" />
</wx:Grid>
