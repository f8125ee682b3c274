<%@ Page Language="c#" Inherits="Welririx.AssetManagement.CreateGroupScheduledMaintenance" %>
<wx:NavigationBar id="nbSchedMaint" runat="server" />
<wx:Button id="button1" Command="OnSave" runat="server" />
<wx:Button id="button2" Command="OnOpenViewer" ValidatesPageControls="false" runat="server" />
<wx:Button id="button3" Command="CloseWindow" ValidatesPageControls="false" runat="server" />
<wx:GroupArea id="GROUPAREA1" runat="server" />
<wx:EditBox id="AssetGroupBox" Bind="MaintSched.AssetGroup.AssetGroupID" Required="true" runat="server" />
<wx:EditBox id="ebActivity" Bind="MaintSched.Activity.ActivityCode" Required="true" runat="server" />
<wx:EditBox id="ebStandardWorkOrder" Bind="MaintSched.StandardWorkOrder.Name" Format="Text" runat="server" />
<wx:GroupArea id="GROUPAREA2" runat="server" />
<wx:EditBox id="ebPriority" Bind="MaintSched.Priority.Code" runat="server" />
<wx:EditBox id="ebAssignTo" Bind="MaintSched.AssignedTo.EmployeeID" runat="server" />
<wx:EditBox id="ebResponsibility" Bind="MaintSched.Responsibility.Code" runat="server" />
<wx:EditBox id="ebAuthorization" Bind="MaintSched.Authorization.Code" runat="server" />
<wx:EditBox id="ebSchedGrp" Bind="MaintSched.ScheduleGroup.Code" runat="server" />
<wx:EditBox id="ebProject" Bind="MaintSched.Project.Code" runat="server" />
<wx:GroupArea id="GROUPAREA3" runat="server" />
<wx:EditBox id="ebBudgetNo" runat="server" />
<wx:EditBox id="ebMaintType" Bind="MaintSched.MaintenanceType.Code" runat="server" />
<wx:EditBox id="ebSource" Bind="MaintSched.Source.Code" runat="server" />
<wx:EditBox id="ebInterval" Bind="MaintSched.TimeInterval" Format="Integer" Required="true" runat="server" />
<wx:DropDownBox id="ddbSchedType" Bind="MaintSched.TimeIntervalUnit" runat="server">
  <wx:DropDownItem Text="Days" Value="D" />
  <wx:DropDownItem Text="Weeks" Value="W" />
  <wx:DropDownItem Text="Months" Value="M" />
  <wx:DropDownItem Text="Years" Value="Y" />
</wx:DropDownBox>
<wx:DropDownBox id="ddbResched" Bind="MaintSched.RescheduleMethod" runat="server">
  <wx:DropDownItem Text="Completion Date" Value="CompletionDate" />
  <wx:DropDownItem Text="Scheduled Date" Value="SchedulerDate" />
</wx:DropDownBox>
<wx:EditBox id="ebNextSched" Bind="MaintSched.ScheduledDateTime" Format="Date" runat="server" />
<wx:Label id="lblCalcNext" runat="server" />
<wx:EditBox id="ebCycleFrom" Bind="MaintSched.CycleFromMonthDay" runat="server" />
<wx:EditBox id="ebCycleTo" Bind="MaintSched.CycleToMonthDay" runat="server" />
<wx:EditBox id="ebDueWithinDays" Format="Integer" runat="server" />
<wx:EditBox id="ebDueWithinHours" Format="Integer" runat="server" />
<wx:Label id="lblHrs" runat="server" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:CheckBox id="CheckBox1" Bind="MaintSched.OnHold" runat="server" />
<wx:CheckBox id="CheckBox2" Bind="MaintSched.ValidOnWeekday" runat="server" />
<wx:CheckBox id="CheckBox3" Bind="MaintSched.ValidOnWeekend" runat="server" />
<wx:CheckBox id="CheckBox4" runat="server" />
<wx:CheckBox id="CheckBox5" runat="server" />
<wx:GroupArea id="GROUPAREA4" runat="server" />
<wx:HTMLComments id="HTMLComments1" runat="server" />
