<%@ Page Language="c#" Inherits="Welririx.AssetManagement.ViewGroupSchedMaintMatchingSchedules" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:Button id="Button1" Command="OnClickOK" runat="server" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:Grid id="Grid1" KeyField="GroupScheduleKey" runat="server">
  <wx:GridColumn id="gcGroupScheduleNumber" Bind="GroupScheduleKey" runat="server" />
  <wx:GridColumn id="gcAssetGroupID" Bind="AssetGroup.AssetGroupID" runat="server" />
  <wx:GridColumn id="gcActivity" Bind="Activity.ActivityCode" runat="server" />
  <wx:GridColumn id="gcPriority" Bind="Priority.Code" runat="server" />
</wx:Grid>
