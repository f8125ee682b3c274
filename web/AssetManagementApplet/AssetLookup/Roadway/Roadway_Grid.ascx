<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSearch" KeyField="AssetKey" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="Roadway.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="Roadway.ID" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="Roadway.Description" runat="server" />
</wx:Grid>
