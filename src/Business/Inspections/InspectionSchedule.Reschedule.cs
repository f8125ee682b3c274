using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// Moving an inspection schedule on when an inspection is completed: by completion (the next
  /// date counts from the completion) or by cycle (the schedule keeps to its cycle); the next
  /// date is the completion plus the interval (D, W, M or Y).
  /// </summary>
  public partial interface IInspectionSchedule
  {
    RescheduleBy RescheduleMethod { get; set; }
    DateTime DetermineNextInspectionDateOffsetByInterval(IInspectionSchedule schedule, IAccessUser user, DateTime from);
    DateTime DetermineNextAdjustedInspectionDate(IInspectionSchedule schedule, IAccessUser user, DateTime date);
    DateTime CheckCycleBoundDates(DateTime date, IInspectionSchedule schedule, ref bool isBoundary);
    Result UpdateInspectionSchedule();
  }

  public partial class InspectionSchedule
  {
    /// <summary>Stored as "C" (completion) or "Y" (cycle).</summary>
    public RescheduleBy RescheduleMethod
    {
      get { return Converter.CastToString(GetValue("RescheduleMethod")).ToUpper() == "Y" ? RescheduleBy.Cycle : RescheduleBy.CompletionDate; }
      set { SetValue("RescheduleMethod", value == RescheduleBy.Cycle ? "Y" : "C"); }
    }

    public DateTime DetermineNextInspectionDateOffsetByInterval(IInspectionSchedule schedule, IAccessUser user, DateTime from)
    {
      return InspectionScheduling.AddInterval(from, schedule.TimeInterval, schedule.IntervalUnitOfMeasure);
    }

    /// <summary>No calendar of non-working days is kept for inspections, so the date stands.</summary>
    public DateTime DetermineNextAdjustedInspectionDate(IInspectionSchedule schedule, IAccessUser user, DateTime date)
    {
      return date;
    }

    /// <summary>Inspection schedules have no season bounds: the date stands and is no boundary.</summary>
    public DateTime CheckCycleBoundDates(DateTime date, IInspectionSchedule schedule, ref bool isBoundary)
    {
      isBoundary = false;
      return date;
    }

    public Result UpdateInspectionSchedule()
    {
      return Update();
    }
  }

  public partial interface IGroupInspectionSchedule
  {
    RescheduleBy RescheduleMethod { get; set; }
    /// <summary>An empty collection of the group's inspections, of the schedule's asset type.</summary>
    IComponentCollection GetGroupInspectionCollection();
    DateTime DetermineNextInspectionDateOffsetByInterval(IGroupInspectionSchedule schedule, IAccessUser user, DateTime from);
    DateTime DetermineNextAdjustedInspectionDate(IGroupInspectionSchedule schedule, IAccessUser user, DateTime date);
    DateTime CheckCycleBoundDates(DateTime date, IGroupInspectionSchedule schedule, ref bool isBoundary);
    Result UpdateGroupInspSchedule();
  }

  public partial class GroupInspectionSchedule
  {
    public RescheduleBy RescheduleMethod
    {
      get { return Converter.CastToString(GetValue("RescheduleMethod")).ToUpper() == "Y" ? RescheduleBy.Cycle : RescheduleBy.CompletionDate; }
      set { SetValue("RescheduleMethod", value == RescheduleBy.Cycle ? "Y" : "C"); }
    }

    public IComponentCollection GetGroupInspectionCollection()
    {
      string moniker = AssetType.InspectionComponentMoniker;
      return string.IsNullOrEmpty(moniker) ? null : (IComponentCollection) Welririx.UI.Web.Controls.ServerApplication.NewComponent(moniker + "Collection", CurrentUser);
    }

    public DateTime DetermineNextInspectionDateOffsetByInterval(IGroupInspectionSchedule schedule, IAccessUser user, DateTime from)
    {
      return InspectionScheduling.AddInterval(from, schedule.TimeInterval, schedule.IntervalUnitOfMeasure);
    }

    public DateTime DetermineNextAdjustedInspectionDate(IGroupInspectionSchedule schedule, IAccessUser user, DateTime date)
    {
      return date;
    }

    public DateTime CheckCycleBoundDates(DateTime date, IGroupInspectionSchedule schedule, ref bool isBoundary)
    {
      isBoundary = false;
      return date;
    }

    public Result UpdateGroupInspSchedule()
    {
      return Update();
    }
  }

  /// <summary>The inspection of one asset that a group inspection schedule made.</summary>
  public partial interface IGroupInspection : IComponent
  {
    int GroupInspectionKey { get; set; }
  }

  public partial class GroupInspection : DataComponent, IGroupInspection
  {
    public GroupInspection() : base("GroupInspection", "GroupInspectionKey")
    {
    }

    public int GroupInspectionKey { get { return KeyValue; } set { KeyValue = value; } }
  }

  static class InspectionScheduling
  {
    /// <summary>The date plus the interval in its unit: D days, W weeks, M months, Y years.</summary>
    public static DateTime AddInterval(DateTime from, int interval, string unit)
    {
      switch ((unit ?? "D").Trim().ToUpperInvariant())
      {
        case "W": return from.AddDays(7 * interval);
        case "M": return from.AddMonths(interval);
        case "Y": return from.AddYears(interval);
        default: return from.AddDays(interval);
      }
    }
  }
}
