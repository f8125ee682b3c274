<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebEmployee" runat="server" />
<wx:EditBox id="ebStart" Bind="Schedule.ScheduledStartDateTime" Format="Date" runat="server" />
<wx:EditBox id="ebEnd" Bind="Schedule.ScheduledCompletionDateTime" Format="Date" runat="server" />
<wx:Button id="bSchedule" Command="OnSchedule" runat="server" />
