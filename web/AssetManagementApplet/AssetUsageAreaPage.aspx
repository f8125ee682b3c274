<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetUsageAreaPage" %>
<wx:Grid id="gAreaHist" Bind="AssetUsageAreaHistories" KeyField="AreaHistoryKey" runat="server">
  <wx:GridColumn id="gcAreaHistoryKey" Bind="AreaHistoryKey" HideAlways="true" runat="server" />
  <wx:GridColumn id="gcUsageArea" Bind="UsageArea.ID" Command="OnUsageAreaPopup" PopupRule="OnUsageAreaPopup" runat="server" />
  <wx:GridColumn id="gcInstalled" Bind="InstalledDate" runat="server" />
  <wx:GridColumn id="gcRemoved" Bind="RemovedDate" runat="server" />
  <wx:GridColumn id="gcComments" Bind="Comments" runat="server" />
</wx:Grid>
