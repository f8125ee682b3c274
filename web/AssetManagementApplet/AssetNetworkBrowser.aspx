<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetNetworkBrowser" %>
<wx:NetworkBrowser id="NetworkBrowser" OnExpandNodeRule="OnExpandNodeRule" runat="server" />
<wx:Button id="btnAction" runat="server" />
<wx:Button id="btnOpenMapWindow" Command="OpenMapWindow" runat="server" />
<wx:Button id="btnMainsHidden" Command="MainsHidden" runat="server" />
<wx:Button id="btnOnZoomMainRule" Command="OnZoomMainRule" runat="server" />
<wx:Button id="btnRuleSelectAssetType" Command="RuleSelectAssetType" runat="server" />
<wx:Button id="btnRuleCancelAssetType" Command="RuleCancelAssetType" runat="server" />
<wx:Button id="btnRuleInspForAll" Command="RuleInspForAll" runat="server" />
<wx:Button id="btnRuleInspForUS" Command="RuleInspForUS" runat="server" />
<wx:Button id="btnRuleInspForDS" Command="RuleInspForDS" runat="server" />
<wx:Button id="btnRuleGPForDS" Command="RuleGPForDS" runat="server" />
