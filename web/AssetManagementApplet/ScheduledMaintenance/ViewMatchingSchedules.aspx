<%@ Page Language="c#" Inherits="Welririx.AssetManagement.ViewMatchingSchedules" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:Button id="Button1" Command="OnClickOK" runat="server" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:Grid id="Grid1" KeyField="UnitScheduleKey" runat="server">
  <wx:GridColumn id="gcScheduleNumber" Bind="UnitScheduleKey" runat="server" />
  <wx:GridColumn id="gcAsset" Bind="AssetType.Description" runat="server" />
  <wx:GridColumn id="gcUnitID" Bind="Asset.ID" runat="server" />
  <wx:GridColumn id="gcActivity" Bind="Activity.ActivityCode" runat="server" />
  <wx:GridColumn id="gcPriority" Bind="Priority.Code" runat="server" />
</wx:Grid>
