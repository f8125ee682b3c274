<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetNetworkBrowser" %>
<wx:NetworkBrowser id="NetworkBrowser" OnExpandNodeRule="OnExpandNodeRule" runat="server" />
<wx:Button id="btnAction" runat="server" />
<wx:Button id="btnOpenMapWindow" Command="OpenMapWindow" runat="server" />
<wx:Button id="btnMainsHidden" Command="MainsHidden" runat="server" />
<wx:Button id="btnMainsShown" Command="MainsShown" runat="server" />
<wx:Button id="btnOnZoomMainRule" Command="OnZoomMainRule" runat="server" />
<wx:Button id="ActionGPAll" Command="RuleGPForAll" runat="server" />
<wx:Button id="ActionGPUpstream" Command="RuleGPForUS" runat="server" />
<wx:Button id="ActionGPDwnstream" Command="RuleGPForDS" runat="server" />
<wx:Button id="ActionGIAll" Command="RuleInspForAll" runat="server" />
<wx:Button id="ActionGIUpstream" Command="RuleInspForUS" runat="server" />
<wx:Button id="ActionGIDwnstream" Command="RuleInspForDS" runat="server" />
