<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebActivity" runat="server" />
<wx:Grid id="gAssets" KeyField="AssetKey" runat="server">
  <wx:GridColumn id="ID" runat="server" />
</wx:Grid>
<wx:Button id="bSave" Command="OnSave" runat="server" />
