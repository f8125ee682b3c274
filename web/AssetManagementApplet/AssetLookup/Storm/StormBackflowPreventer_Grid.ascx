<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="StormBackflowPreventer.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="StormBackflowPreventer.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="StormBackflowPreventer.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="StormBackflowPreventer.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="StormBackflowPreventer.Asset.ExpireDate" runat="server" />
</wx:Grid>
