<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StreetLight.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StreetLight.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StreetLight.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StreetLight.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StreetLight.Asset.ExpireDate" runat="server" />
</wx:Grid>
