<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ReservoirMiscellaneous.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ReservoirMiscellaneous.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ReservoirMiscellaneous.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ReservoirMiscellaneous.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ReservoirMiscellaneous.Asset.ExpireDate" runat="server" />
</wx:Grid>
