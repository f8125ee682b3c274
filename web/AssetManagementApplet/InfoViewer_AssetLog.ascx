<%@ Control Language="c#" Inherits="Welririx.AssetManagement.InfoViewer_AssetLog" %>
<wx:Grid id="gAssetLogs" runat="server">
  <wx:GridColumn id="gcAssetLogType" runat="server" />
  <wx:GridColumn id="gcAssetLogDesc" runat="server" />
  <wx:GridColumn id="gcAssetLogDate" runat="server" />
  <wx:GridColumn id="gcToDate" runat="server" />
  <wx:GridColumn id="gcLogBy" runat="server" />
  <wx:GridColumn id="gcComment" runat="server" />
</wx:Grid>
<wx:Button id="bAssetLogsAdd" Command="OnAssetLogsAdd" runat="server" />
<wx:Button id="bAssetLogsEdit" Command="OnAssetLogsEdit" runat="server" />
<wx:Button id="bAssetLogsDelete" Command="OnAssetLogsDelete" runat="server" />
