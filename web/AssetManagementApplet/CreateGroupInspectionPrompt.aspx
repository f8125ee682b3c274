<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:RadioButtonArray id="rbaAssets" runat="server" />
<wx:Button id="bOK" Command="RuleSelectAssetType" runat="server" />
<wx:Button id="bCancel" Command="RuleCancelAssetType" runat="server" />
