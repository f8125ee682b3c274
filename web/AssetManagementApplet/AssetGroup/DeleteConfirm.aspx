<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetGroupDeleteConfirmPage" %>
<wx:TextButton id="tbDeleteConfirm" runat="server" />
<wx:Label id="lbInspSched" runat="server" />
<wx:Label id="lbMainSched" runat="server" />
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="btnSelect" runat="server" />
</wx:NavigationBar>
<wx:Button id="btnDeleteConfirmOKRule" Command="DeleteConfirmOKRule" runat="server" />
<wx:Button id="btnDeleteConfirmCancelRule" Command="DeleteConfirmCancelRule" runat="server" />
