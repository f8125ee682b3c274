<%@ Control Language="c#" Inherits="AssetManagementApplet.CreateInspectionLogEntryTabs" %>
<wx:TabPane id="tpnLogInfo" runat="server">
  <wx:TabPage id="tpgComments" Title="Comments" runat="server">
    <wx:HTMLComments id="HTMLComments1" Bind="AssetInspectionLog.Comments" runat="server" />
  </wx:TabPage>
</wx:TabPane>
