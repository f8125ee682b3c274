<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AfterSaveGroupSchedMaint" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:Label id="Label1" runat="server" />
<wx:Label id="lblMSno" Command="OnOpenViewer" runat="server" />
<wx:Label id="lbMessage" runat="server" />
<wx:Button id="btnFinish" Command="FinishRule" runat="server" />
