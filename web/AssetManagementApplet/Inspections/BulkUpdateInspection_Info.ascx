<%@ Control Language="c#" Inherits="Welririx.AssetManagement.BulkUpdateInspection_Info" %>
<wx:GroupBox id="scheduleGroupBox" runat="server" />
<wx:EditBox id="ebInitDate" Bind="ServiceInsp.InitiatedDateTime" Format="Date" runat="server" />
<wx:EditBox id="ebInitBy" Bind="ServiceInsp.InitiatedBy" runat="server" />
<wx:EditBox id="scheduledDateEditBox" Bind="ServiceInsp.ScheduledDateTime" Format="Date" runat="server" />
<wx:EditBox id="expireDateEditBox" Bind="ServiceInsp.ExpireDateTime" Format="Date" runat="server" />
<wx:EditBox id="crewEditBox" Bind="ServiceInsp.Crew" runat="server" />
<wx:EditBox id="crewLeaderEditBox" Bind="ServiceInsp.CrewLeader" runat="server" />
<wx:EditBox id="ebProject" Bind="ServiceInsp.Project" runat="server" />
<wx:EditBox id="ebSource" Bind="ServiceInsp.Source" runat="server" />
<wx:EditBox id="ebReferenceNum" Bind="ServiceInsp.ReferenceNumber" runat="server" />
<wx:EditBox id="ebPlanKey" Bind="ServiceInsp.PlanKey" runat="server" />
<wx:Label id="lblBudgetNum" runat="server" />
<wx:UserControlContainer id="uccSourceBudgetNum" runat="server" />
<wx:EditBox id="ebPriority" Bind="ServiceInsp.Priority" runat="server" />
<wx:EditBox id="ebProblem" Bind="ServiceInsp.Problem" runat="server" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:EditBox id="startDateEditBox" Bind="ServiceInsp.StartDateTime" Format="Date" runat="server" />
<wx:EditBox id="completedDateEditBox" Bind="ServiceInsp.CompletedDateTime" Format="Date" runat="server" />
<wx:EditBox id="completedByEditBox" Bind="ServiceInsp.CompletedBy" runat="server" />
