<%@ Control Language="c#" Inherits="Welririx.AssetManagement.TaskUnitScheduleMaintenance" %>
<wx:EditBox id="ebAssetType" Bind="MaintSched.AssetType.AssetType" Format="Integer" runat="server" />
<wx:EditBox id="ebAsset" Bind="MaintSched.Asset.AssetKey" Format="Integer" runat="server" />
<wx:EditBox id="ebActivity" Bind="MaintSched.Activity.ActivityCode" runat="server" />
<wx:EditBox id="ebPriority" Bind="MaintSched.Priority.Code" runat="server" />
<wx:EditBox id="ebAssignTo" Bind="MaintSched.AssignedTo.EmployeeID" runat="server" />
<wx:EditBox id="ebResponsibility" Bind="MaintSched.Responsibility.Code" runat="server" />
<wx:EditBox id="ebAuthorization" Bind="MaintSched.Authorization.Code" runat="server" />
<wx:EditBox id="ebSchedGrp" Bind="MaintSched.ScheduleGroup.Code" runat="server" />
<wx:EditBox id="ebMaintType" Bind="MaintSched.MaintenanceType.Code" runat="server" />
<wx:EditBox id="ebSource" Bind="MaintSched.Source.Code" runat="server" />
<wx:EditBox id="ebProject" Bind="MaintSched.Project.Code" runat="server" />
<wx:EditBox id="ebDaysInAdvance" Format="Integer" runat="server" />
<wx:EditBox id="ebStartingDate" Format="Date" runat="server" />
<wx:Button id="btnMatching" Command="ViewMatchingSchedules" runat="server" />
