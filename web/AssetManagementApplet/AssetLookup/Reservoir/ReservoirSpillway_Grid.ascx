<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ReservoirSpillway.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ReservoirSpillway.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ReservoirSpillway.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ReservoirSpillway.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ReservoirSpillway.Asset.ExpireDate" runat="server" />
</wx:Grid>
