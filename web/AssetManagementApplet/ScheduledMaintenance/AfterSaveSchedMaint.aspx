<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AfterSaveSchedMaint" %>
<wx:Label id="lblMSno" Command="OnOpenViewer" runat="server" />
<wx:Label id="lbMessage" runat="server" />
<wx:Button id="btnFinish" Command="FinishRule" runat="server" />
<wx:Button id="btnOnOpenViewer" Command="OnOpenViewer" runat="server" />
