<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="ReservoirInstrument.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="ReservoirInstrument.Asset.ID" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="ReservoirInstrument.Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="ReservoirInstrument.Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcExpireDate" Moniker="ReservoirInstrument.Asset.ExpireDate" runat="server" />
</wx:Grid>
