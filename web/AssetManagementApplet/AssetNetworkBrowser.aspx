<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetNetworkBrowser" %>
<wx:NetworkBrowser id="NetworkBrowser" runat="server" />
<wx:Button id="btnAction" runat="server" />
