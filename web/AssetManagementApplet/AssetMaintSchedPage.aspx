<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gMaintSchedule" Bind="UnitMaintSchedCol" KeyField="UnitScheduleKey" runat="server">
  <wx:GridColumn id="gcActivity" Bind="Activity.ActivityCode" Command="OnScheduleUpd" runat="server" />
  <wx:GridColumn id="gcScheduledDate" Bind="ScheduledDateTime" runat="server" />
  <wx:GridColumn id="gcInterval" Bind="TimeInterval" runat="server" />
  <wx:GridColumn id="gcIntervalUOM" Bind="TimeIntervalUnit" runat="server" />
  <wx:GridColumn id="gcUsageInterval" Bind="UsageInterval" runat="server" />
</wx:Grid>
<wx:Grid id="gGMaintSchedule" KeyColumn="gcGMaintKey" runat="server">
  <wx:GridColumn id="gcGMaintKey" runat="server" />
  <wx:GridColumn id="gcGAssetGroup" runat="server" />
  <wx:GridColumn id="gcGActivity" runat="server" />
  <wx:GridColumn id="gcGScheduledDate" runat="server" />
  <wx:GridColumn id="gcGType" runat="server" />
  <wx:GridColumn id="gcGInterval" runat="server" />
  <wx:GridColumn id="gcGIntervalUOM" runat="server" />
</wx:Grid>
<wx:Button id="bScheduleAdd" Command="OnScheduleAdd" runat="server" />
