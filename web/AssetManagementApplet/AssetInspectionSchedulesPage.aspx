<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetInspectionSchedulesPage" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:Button id="button1" Command="OnInspScheduleAdd" runat="server" />
<wx:Grid id="gInspSched" KeyField="gcInspKey" runat="server">
  <wx:GridColumn id="gcInspKey" ZoomRule="OnInspScheduleUpd" ZoomColumn="gcInspKey" runat="server" />
  <wx:GridColumn id="gcInspType" runat="server" />
  <wx:GridColumn id="gcScheduledDate" runat="server" />
  <wx:GridColumn id="gcInterval" runat="server" />
  <wx:GridColumn id="gcIntervalUOM" runat="server" />
  <wx:GridColumn id="gcCompletedDate" runat="server" />
  <wx:GridColumn id="gcExpireDate" runat="server" />
</wx:Grid>
<wx:Button id="button2" runat="server" />
<wx:Grid id="gGroupInspSched" KeyField="gcGroupInspSchedKey" runat="server">
  <wx:GridColumn id="gcGroupInspSchedKey" runat="server" />
  <wx:GridColumn id="gcAssetGroup" runat="server" />
  <wx:GridColumn id="gcAssetType" runat="server" />
  <wx:GridColumn id="gcGroupInspType" runat="server" />
  <wx:GridColumn id="gcGroupScheduledDate" runat="server" />
  <wx:GridColumn id="gcGroupInterval" runat="server" />
  <wx:GridColumn id="gcGroupIntervalUOM" runat="server" />
  <wx:GridColumn id="gcGroupAssetGroupKey" runat="server" />
  <wx:GridColumn id="gcGExpireDate" runat="server" />
</wx:Grid>
