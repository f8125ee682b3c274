using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// What the inspection update viewer does with an inspection's schedule when the inspection is
  /// completed: how the schedule goes on (from the completion or keeping its cycle), the next date
  /// one interval on, moved to a workday and into the schedule's season, and the save.
  /// </summary>
  public partial interface IInspectionSchedule
  {
    RescheduleBy RescheduleMethod { get; set; }
    DateTime DetermineNextInspectionDateOffsetByInterval(IInspectionSchedule schedule, IAccessUser user, DateTime from);
    DateTime DetermineNextAdjustedInspectionDate(IInspectionSchedule schedule, IAccessUser user, DateTime date);
    DateTime CheckCycleBoundDates(DateTime date, IInspectionSchedule schedule, ref bool cycleBound);
    Result UpdateInspectionSchedule();
  }

  public partial class InspectionSchedule
  {
    /// <summary>"C" (from the completion) or "Y" (keeping the cycle); a schedule keeps its cycle unless it says C.</summary>
    public RescheduleBy RescheduleMethod
    {
      get { return InspectionScheduleDates.Method(GetValue("RescheduleMethod")); }
      set { SetValue("RescheduleMethod", InspectionScheduleDates.Code(value)); }
    }

    public DateTime DetermineNextInspectionDateOffsetByInterval(IInspectionSchedule schedule, IAccessUser user, DateTime from)
    {
      return InspectionScheduleDates.Offset(from, schedule.TimeInterval, schedule.IntervalUnitOfMeasure);
    }

    public DateTime DetermineNextAdjustedInspectionDate(IInspectionSchedule schedule, IAccessUser user, DateTime date)
    {
      return InspectionScheduleDates.Workday(date, Converter.StringToBoolean(Converter.CastToString(((InspectionSchedule) schedule).GetValue("WorkdaysOnly"))));
    }

    public DateTime CheckCycleBoundDates(DateTime date, IInspectionSchedule schedule, ref bool cycleBound)
    {
      var own = (InspectionSchedule) schedule;
      return InspectionScheduleDates.IntoSeason(date, own.GetValue("CycleFromMonthDay"), own.GetValue("CycleToMonthDay"), ref cycleBound);
    }

    public Result UpdateInspectionSchedule()
    {
      return Update();
    }
  }

  public partial interface IGroupInspectionSchedule
  {
    RescheduleBy RescheduleMethod { get; set; }
    /// <summary>A collection of the inspections of the group schedule (set GroupInspectionSchedule, then Load).</summary>
    IComponentCollection GetGroupInspectionCollection();
    DateTime DetermineNextInspectionDateOffsetByInterval(IGroupInspectionSchedule schedule, IAccessUser user, DateTime from);
    DateTime DetermineNextAdjustedInspectionDate(IGroupInspectionSchedule schedule, IAccessUser user, DateTime date);
    DateTime CheckCycleBoundDates(DateTime date, IGroupInspectionSchedule schedule, ref bool cycleBound);
    Result UpdateGroupInspSchedule();
  }

  public partial class GroupInspectionSchedule
  {
    public RescheduleBy RescheduleMethod
    {
      get { return InspectionScheduleDates.Method(GetValue("RescheduleMethod")); }
      set { SetValue("RescheduleMethod", InspectionScheduleDates.Code(value)); }
    }

    public IComponentCollection GetGroupInspectionCollection()
    {
      return new GroupServiceInspectionCollection { CurrentUser = CurrentUser };
    }

    public DateTime DetermineNextInspectionDateOffsetByInterval(IGroupInspectionSchedule schedule, IAccessUser user, DateTime from)
    {
      return InspectionScheduleDates.Offset(from, schedule.TimeInterval, schedule.IntervalUnitOfMeasure);
    }

    public DateTime DetermineNextAdjustedInspectionDate(IGroupInspectionSchedule schedule, IAccessUser user, DateTime date)
    {
      return InspectionScheduleDates.Workday(date, Converter.StringToBoolean(Converter.CastToString(((GroupInspectionSchedule) schedule).GetValue("WorkdaysOnly"))));
    }

    public DateTime CheckCycleBoundDates(DateTime date, IGroupInspectionSchedule schedule, ref bool cycleBound)
    {
      var own = (GroupInspectionSchedule) schedule;
      return InspectionScheduleDates.IntoSeason(date, own.GetValue("CycleFromMonthDay"), own.GetValue("CycleToMonthDay"), ref cycleBound);
    }

    public Result UpdateGroupInspSchedule()
    {
      return Update();
    }
  }

  /// <summary>The service inspections made for one group inspection schedule (by its key).</summary>
  public partial class GroupServiceInspectionCollection : ServiceInspectionCollection
  {
    public int GroupInspectionSchedule { get; set; }

    public override Result Load()
    {
      int schedule = GroupInspectionSchedule;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "GroupInspectionSchedule")) == schedule);
    }
  }

  /// <summary>The date rules the unit and group inspection schedules share.</summary>
  static class InspectionScheduleDates
  {
    public static RescheduleBy Method(object code)
    {
      return string.Equals(Converter.CastToString(code), "C", StringComparison.OrdinalIgnoreCase) ? RescheduleBy.Completion : RescheduleBy.Cycle;
    }

    public static string Code(RescheduleBy method)
    {
      return method == RescheduleBy.Completion ? "C" : "Y";
    }

    /// <summary>The date the interval later; the unit is days, weeks, months or years by its first letter (days when none).</summary>
    public static DateTime Offset(DateTime from, int interval, string unit)
    {
      switch (string.IsNullOrEmpty(unit) ? 'D' : char.ToUpperInvariant(unit[0]))
      {
        case 'W': return from.AddDays(7 * interval);
        case 'M': return from.AddMonths(interval);
        case 'Y': return from.AddYears(interval);
        default: return from.AddDays(interval);
      }
    }

    /// <summary>A Saturday or Sunday moves on to the Monday when the schedule keeps to workdays.</summary>
    public static DateTime Workday(DateTime date, bool workdaysOnly)
    {
      if (!workdaysOnly)
        return date;
      while (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
        date = date.AddDays(1);
      return date;
    }

    /// <summary>
    /// A date outside the schedule's season (its first and last month and day) moves to the start
    /// of the next season and cycleBound is set; with no season the date stays.
    /// </summary>
    public static DateTime IntoSeason(DateTime date, object from, object to, ref bool cycleBound)
    {
      cycleBound = false;
      if (Converter.CastToString(from).Length == 0 || Converter.CastToString(to).Length == 0)
        return date;
      DateTime start = Converter.ConvertToType<DateTime>(from);
      DateTime end = Converter.ConvertToType<DateTime>(to);
      int day = date.Month * 100 + date.Day;
      int first = start.Month * 100 + start.Day;
      int last = end.Month * 100 + end.Day;
      bool inSeason = first <= last ? day >= first && day <= last : day >= first || day <= last;
      if (inSeason)
        return date;
      cycleBound = true;
      var next = new DateTime(date.Year, start.Month, Math.Min(start.Day, DateTime.DaysInMonth(date.Year, start.Month)));
      return next < date ? next.AddYears(1) : next;
    }
  }
}
