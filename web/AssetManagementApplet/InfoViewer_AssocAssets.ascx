<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.UserControl" %>
<wx:Grid id="gAssocAssets" runat="server">
  <wx:GridColumn id="gcAssetType" runat="server" />
  <wx:GridColumn id="gcFromType" runat="server" />
  <wx:GridColumn id="gcFromID" runat="server" />
  <wx:GridColumn id="gcToType" runat="server" />
  <wx:GridColumn id="gcToID" runat="server" />
  <wx:GridColumn id="gcParLineNo" runat="server" />
  <wx:GridColumn id="gcDescription" runat="server" />
  <wx:GridColumn id="gcExpired" runat="server" />
  <wx:GridColumn id="gcQualifier" runat="server" />
  <wx:GridColumn id="gcAssetsKey" runat="server" />
</wx:Grid>
<wx:Button id="bAssocAssetsAdd" Command="OnAssocAssetsAdd" runat="server" />
<wx:Button id="bAssocAssetsDel" Command="OnAssocAssetsDel" runat="server" />
