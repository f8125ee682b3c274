<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Bind="Asset.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Bind="Asset.ID" runat="server" />
  <wx:GridColumn id="gcAssetType" Bind="Asset.AssetType.Description" runat="server" />
  <wx:GridColumn id="gcUnitType" Bind="Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Bind="Asset.UnitDesc" runat="server" />
</wx:Grid>
