<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="SewerBackflowPreventer.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="SewerBackflowPreventer.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="SewerBackflowPreventer.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="SewerBackflowPreventer.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="SewerBackflowPreventer.Asset.ExpireDate" runat="server" />
</wx:Grid>
