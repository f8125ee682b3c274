<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetActivateConfirm" %>
<wx:Label id="lbAssetConfirm" runat="server" />
<wx:Button id="btnOnConfirmOK" Command="OnConfirmOK" runat="server" />
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="btnOnConfirmCancel" Command="OnConfirmCancel" runat="server" />
</wx:NavigationBar>
