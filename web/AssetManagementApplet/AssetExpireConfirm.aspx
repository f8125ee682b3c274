<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetExpireConfirm" %>
<wx:EditBox id="ebExpiredBy" Required="true" runat="server" />
<wx:EditBox id="ebExpiredDate" Format="Date" Required="true" runat="server" />
<wx:Label id="lbInsp" runat="server" />
<wx:Label id="lbWO" runat="server" />
<wx:Label id="lbValuations" runat="server" />
<wx:Button id="btnOnExpireConfirmOK" Command="OnExpireConfirmOK" runat="server" />
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="btnOnExpireConfirmCancel" Command="OnExpireConfirmCancel" runat="server" />
</wx:NavigationBar>
