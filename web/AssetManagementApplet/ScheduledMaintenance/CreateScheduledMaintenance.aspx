<%@ Page Language="c#" Inherits="Welririx.AssetManagement.CreateScheduledMaintenance" %>
<wx:EditBox id="ebAssetType" Bind="MaintSched.AssetType.AssetType" Required="true" OnChangeRule="OnAssetTypeSelect" runat="server" />
<wx:EditBox id="ebAsset" Bind="MaintSched.Asset.AssetKey" Required="true" runat="server" />
<wx:EditBox id="ebActivity" Bind="MaintSched.Activity.ActivityCode" Required="true" PopupRule="OnActivityDefnPopup" runat="server" />
<wx:EditBox id="ebStandardWorkOrder" Bind="MaintSched.StandardWorkOrder.Name" Format="Text" PopupRule="OnStandardWorkOrderPopup" runat="server" />
<wx:EditBox id="ebProductionUOM" runat="server" />
<wx:EditBox id="ebPlannedQty" Bind="MaintSched.PlannedQuantity" Format="Number" runat="server" />
<wx:EditBox id="ebPriority" Bind="MaintSched.Priority.Code" runat="server" />
<wx:EditBox id="ebAssignTo" Bind="MaintSched.AssignedTo.EmployeeID" runat="server" />
<wx:EditBox id="ebInterval" Bind="MaintSched.TimeInterval" Format="Integer" runat="server" />
<wx:DropDownBox id="ddbIntervalUnit" Bind="MaintSched.TimeIntervalUnit" runat="server">
  <wx:DropDownItem Text="Days" Value="D" />
  <wx:DropDownItem Text="Weeks" Value="W" />
  <wx:DropDownItem Text="Months" Value="M" />
  <wx:DropDownItem Text="Years" Value="Y" />
</wx:DropDownBox>
<wx:EditBox id="ebReschedByUsageValue" Bind="MaintSched.UsageInterval" Format="Number" runat="server" />
<wx:DropDownBox id="ddbResched" Bind="MaintSched.RescheduleMethod" runat="server">
  <wx:DropDownItem Text="Completion Date" Value="CompletionDate" />
  <wx:DropDownItem Text="Scheduled Date" Value="SchedulerDate" />
</wx:DropDownBox>
<wx:EditBox id="ebScheduledDate" Bind="MaintSched.ScheduledDateTime" runat="server" />
<wx:EditBox id="ebCycleFrom" Bind="MaintSched.CycleFromMonthDay" runat="server" />
<wx:EditBox id="ebCycleTo" Bind="MaintSched.CycleToMonthDay" runat="server" />
<wx:CheckBox id="cbWorkdaysOnly" Bind="MaintSched.WorkdaysOnly" runat="server" />
<wx:CheckBox id="CheckBox2" Bind="MaintSched.ValidOnWeekday" runat="server" />
<wx:CheckBox id="CheckBox3" Bind="MaintSched.ValidOnWeekend" runat="server" />
<wx:Button id="btnSave" Command="OnSave" runat="server" />
