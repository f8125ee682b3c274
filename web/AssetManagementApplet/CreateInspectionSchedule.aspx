<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:DropDownBox id="ddbInspectionType" Bind="InspectionSchedule.InspectionType" runat="server" />
<wx:EditBox id="ebScheduledDate" Bind="InspectionSchedule.ScheduledDateTime" Format="Date" runat="server" />
<wx:EditBox id="ebInterval" Bind="InspectionSchedule.TimeInterval" Format="Number" runat="server" />
<wx:DropDownBox id="ddbIntervalUnit" Bind="InspectionSchedule.IntervalUnitOfMeasure" runat="server">
  <wx:DropDownItem Text="Days" Value="D" />
  <wx:DropDownItem Text="Weeks" Value="W" />
  <wx:DropDownItem Text="Months" Value="M" />
  <wx:DropDownItem Text="Years" Value="Y" />
</wx:DropDownBox>
<wx:EditBox id="ebExpireDate" Bind="InspectionSchedule.ExpireDate" Format="Date" runat="server" />
<wx:Button id="bSave" Command="OnSave" runat="server" />
