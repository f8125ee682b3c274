<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetNetworkBrowser" %>
<wx:NetworkBrowser id="NetworkBrowser" OnExpandNodeRule="OnExpandNodeRule" OpenMapRule="OpenMapWindow" runat="server" />
<wx:Button id="btnAction" runat="server" />
<wx:Button id="btnOpenMapWindow" Command="OpenMapWindow" runat="server" />
