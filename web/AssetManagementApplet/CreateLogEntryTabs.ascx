<%@ Control Language="c#" Inherits="AssetManagementApplet.CreateLogEntryTabs" %>
<wx:TabPane id="tpnLogInfo" runat="server">
  <wx:TabPage id="tpgComments" Title="Comments" runat="server">
    <wx:HTMLComments id="HTMLComments1" Bind="AssetLog.Comments" runat="server" />
  </wx:TabPage>
</wx:TabPane>
