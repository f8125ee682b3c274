<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormRegister.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormRegister.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormRegister.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormRegister.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormRegister.Asset.ExpireDate" runat="server" />
</wx:Grid>
