<%@ Page Language="c#" Inherits="Welririx.AssetManagement.BulkUpdateInspection" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:Button id="Button3" Command="OnSaveInspections" runat="server" />
<wx:Button id="cancelButton" Command="CloseWindow" runat="server" />
<wx:TabPane id="tpInspViewer" runat="server">
  <wx:TabPage id="tpInfo" Title="Information" Method="SwapRule_Information" runat="server" />
</wx:TabPane>
<wx:Button id="btnSwapRuleInformation" Command="SwapRule_Information" runat="server" />
