<%@ Page Language="c#" Inherits="Welririx.AssetManagement.LOSEffectAssets" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:Grid id="gdAssets" KeyField="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" runat="server" />
  <wx:GridColumn id="gcAssetType" runat="server" />
  <wx:GridColumn id="gcDescription" runat="server" />
</wx:Grid>
