<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetActivateConfirm" %>
<wx:Label id="lbAssetConfirm" runat="server" />
<wx:Button id="btnOnConfirmOK" Command="OnConfirmOK" runat="server" />
