<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebTaskName" Bind="Schedule.Task.TaskName" runat="server" />
<wx:EditBox id="ebServerName" Bind="Schedule.Server.ServerName" runat="server" />
<wx:EditBox id="ebStatus" Bind="Schedule.ScheduleStatus" runat="server" />
