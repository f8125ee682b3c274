<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetActivateConfirm" %>
<wx:Label id="lbAssetConfirm" runat="server" />
