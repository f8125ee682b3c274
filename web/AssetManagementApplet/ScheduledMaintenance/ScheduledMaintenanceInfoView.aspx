<%@ Page Language="c#" Inherits="Welririx.AssetManagement.ScheduledMaintenanceInfoView" %>
<wx:AssetControl id="AssetControl1" Bind="MaintSched.Asset.AssetKey" Moniker="Welririx.AssetManagement.UnitMaintenanceSchedule" Bind_AssetTypeCode="MaintSched.AssetType.AssetType" AssetRequired="true" HasBuilding="true" HasLinearDistance="true" runat="server" />
<wx:EditBox id="ebAssetKey" Bind="MaintSched.Asset.AssetKey" runat="server" />
<wx:EditBox id="ebActivity" Bind="MaintSched.Activity.ActivityCode" runat="server" />
<wx:EditBox id="ebStandardWorkOrder" Bind="MaintSched.StandardWorkOrder.Name" runat="server" />
<wx:EditBox id="ebReschedByUsageValue" Bind="MaintSched.UsageInterval" Format="Number" runat="server" />
<wx:EditBox id="ebInterval" Bind="MaintSched.TimeInterval" Format="Integer" runat="server" />
<wx:EditBox id="ebProductionUOM" runat="server" />
<wx:EditBox id="ebPlannedQty" Bind="MaintSched.PlannedQuantity" Format="Number" runat="server" />
<wx:EditBox id="ebPriority" Bind="MaintSched.Priority.Code" runat="server" />
<wx:EditBox id="ebAssignTo" Bind="MaintSched.AssignedTo.EmployeeID" runat="server" />
<wx:EditBox id="ebResponsibility" Bind="MaintSched.Responsibility.Code" runat="server" />
<wx:EditBox id="ebAuthorization" Bind="MaintSched.Authorization.Code" runat="server" />
<wx:EditBox id="ebSchedGrp" Bind="MaintSched.ScheduleGroup.Code" runat="server" />
<wx:EditBox id="ebProject" Bind="MaintSched.Project.Code" runat="server" />
<wx:EditBox id="ebMaintType" Bind="MaintSched.MaintenanceType.Code" runat="server" />
<wx:EditBox id="ebSource" Bind="MaintSched.Source.Code" runat="server" />
<wx:EditBox id="ebWOStatus" runat="server" />
<wx:EditBox id="ebUsageUOM" runat="server" />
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
<wx:EditBox id="ebExpireDate" Bind="MaintSched.ExpireDate" Format="Date" runat="server" />
<wx:EditBox id="ebCycleFrom" Bind="MaintSched.CycleFromMonthDay" runat="server" />
<wx:EditBox id="ebCycleTo" Bind="MaintSched.CycleToMonthDay" runat="server" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:CheckBox id="CheckBox1" Bind="MaintSched.OnHold" runat="server" />
<wx:CheckBox id="CheckBox2" Bind="MaintSched.ValidOnWeekday" runat="server" />
<wx:CheckBox id="CheckBox3" Bind="MaintSched.ValidOnWeekend" runat="server" />
<wx:Button id="btnSave" Command="DefaultUpdateRule" runat="server" />
