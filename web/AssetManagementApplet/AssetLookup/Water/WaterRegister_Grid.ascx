<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="WaterRegister.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="WaterRegister.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="WaterRegister.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="WaterRegister.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="WaterRegister.Asset.ExpireDate" runat="server" />
</wx:Grid>
