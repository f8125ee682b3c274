<%@ Page Language="c#" Inherits="Welririx.AssetManagement.LOSGroupProject" %>
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="button1" Command="SaveGroupProject" runat="server" />
</wx:NavigationBar>
<wx:EditBox id="ebActivity" Format="Text" runat="server" />
<wx:EditBox id="ebStandardWorkOrder" Format="Text" runat="server" />
<wx:Grid id="gdAssets" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" runat="server" />
  <wx:GridColumn id="gcAssetType" runat="server" />
  <wx:GridColumn id="gcDescription" runat="server" />
</wx:Grid>
