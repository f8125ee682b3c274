// Stand-in for the Resource Manager module's inspection scheduler (Welririx.ResourcesManager.Scheduling):
// schedules an employee (by employee id) on the inspection handed in (its number, asset type and
// source) from a start to an end date, stores the employee schedule and hands back the start,
// the employee id and the end.
using System;
using Welririx.Core;
using Welririx.Resources;
using Welririx.UI.Web;

namespace Welririx.ResourcesManager.Scheduling
{
  public partial class ScheduleInspectionApplet : ChildVisualApplet
  {
    public Result InitView(int inspection, int assetType, string source)
    {
      var schedule = new EmployeeSchedule { CurrentUser = CurrentUser };
      schedule.Inspection = inspection;
      schedule.AssetType.AssetType = assetType;
      schedule.Source = (Welririx.AssetManagement.AssetInspectionSource) char.ToUpperInvariant(source[0]);
      CompList.Add(schedule, "Schedule");
      return OpenModalWindow("/ResourcesManager/ScheduleInspection.aspx", 500, 300, null);
    }

    /// <summary>Stores the schedule of the employee typed (who must exist) and closes.</summary>
    public Result OnSchedule()
    {
      var schedule = (EmployeeSchedule) CompList.GetByID("Schedule");
      var employee = new Employee { CurrentUser = CurrentUser, EmployeeID = Converter.CastToString(GetControlValue("ebEmployee")) };
      if (!employee.LoadByID().IsSuccess || employee.EmployeeKey <= 1)
        return SetValidationMessage("ebEmployee", LoadLocalString("NoSuchEmployee"));
      schedule.SetProperty("Employee.EmployeeKey", employee.EmployeeKey);
      if (schedule.ScheduledCompletionDateTime < schedule.ScheduledStartDateTime)
        schedule.ScheduledCompletionDateTime = schedule.ScheduledStartDateTime;
      Result result = schedule.Add();
      if (!result.IsSuccess)
        return result;
      return CloseView(schedule.ScheduledStartDateTime, employee.EmployeeID, schedule.ScheduledCompletionDateTime);
    }
  }
}
