<%@ Control Language="c#" Inherits="Welririx.AssetManagement.LookupScheduledMaintenance" %>
<wx:EditBox id="ebUSMKey" Moniker="UnitMaintenanceSchedule.UnitScheduleKey" runat="server" />
<wx:EditBox id="ebActivity" Moniker="UnitMaintenanceSchedule.Activity.ActivityCode" runat="server" />
<wx:AssetControl id="ACAsset" Bind="UnitMaintenanceSchedule.Asset.AssetKey" Moniker="Welririx.AssetManagement.UnitMaintenanceSchedule" runat="server" />
<wx:EditBox id="SearchEdit_ebUnitType" runat="server" />
<wx:DropDownBox id="ddbScheduleStatus" runat="server">
  <wx:DropDownItem Text="" Value="" />
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
</wx:DropDownBox>
<wx:DropDownBox id="ddbHoldStatus" runat="server">
  <wx:DropDownItem Text="" Value="" />
  <wx:DropDownItem Text="Yes" Value="Yes" />
  <wx:DropDownItem Text="No" Value="No" />
</wx:DropDownBox>
<wx:SearchRange id="SRNextSchedDate" runat="server" />
<wx:Grid id="gdSearch" KeyColumn="UnitMaintenanceSchedule.UnitScheduleKey" MultiSelect="true" runat="server">
  <wx:GridColumn id="UnitMaintenanceSchedule.UnitScheduleKey" Moniker="UnitMaintenanceSchedule.UnitScheduleKey" runat="server" />
  <wx:GridColumn id="COMPTYPE" Moniker="UnitMaintenanceSchedule.AssetType" runat="server" />
  <wx:GridColumn id="COMPKEY" Moniker="UnitMaintenanceSchedule.Asset" runat="server" />
  <wx:GridColumn id="COMPDESC" Moniker="UnitMaintenanceSchedule.Asset.Description" runat="server" />
  <wx:GridColumn id="UNITID" Moniker="UnitMaintenanceSchedule.Asset.ID" runat="server" />
  <wx:GridColumn id="ACTCODE" Moniker="UnitMaintenanceSchedule.Activity.ActivityCode" runat="server" />
  <wx:GridColumn id="RESCHEDBY" Moniker="UnitMaintenanceSchedule.RescheduleMethod" runat="server" />
  <wx:GridColumn id="SCHEDDTTM" Moniker="UnitMaintenanceSchedule.ScheduledDateTime" runat="server" />
  <wx:GridColumn id="USGINT" Moniker="UnitMaintenanceSchedule.UsageInterval" runat="server" />
  <wx:GridColumn id="USGNEXTPM" Moniker="UnitMaintenanceSchedule.UsageNextPM" runat="server" />
</wx:Grid>
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnAction" Command="GenerateWorkOrders" runat="server" />
