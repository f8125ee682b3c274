// Stand-in for the Resources module's time schedules (Welririx.Resources): when a scheduled job
// runs (its kind, first and next run dates), a row of the store's TimeSchedule table.
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Resources
{
  /// <summary>How a time schedule repeats.</summary>
  public enum TimeScheduleType
  {
    /// <summary>Runs once, as soon as it is picked up.</summary>
    RunNow
  }

  public partial interface ITimeSchedule : IComponent
  {
    int TimeScheduleKey { get; set; }
    TimeScheduleType ScheduleType { get; set; }
    DateTime StartingDate { get; set; }
    DateTime NextScheduleDate { get; set; }
  }

  public partial class TimeSchedule : DataComponent, ITimeSchedule
  {
    public TimeSchedule() : base("TimeSchedule", "TimeScheduleKey") { }

    public int TimeScheduleKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>Kept by name in the store.</summary>
    public TimeScheduleType ScheduleType
    {
      get
      {
        string name = Get<string>("ScheduleType");
        return string.IsNullOrEmpty(name) ? TimeScheduleType.RunNow : (TimeScheduleType) Enum.Parse(typeof(TimeScheduleType), name);
      }
      set { SetValue("ScheduleType", value.ToString()); }
    }

    public DateTime StartingDate
    {
      get { return Get<DateTime>("StartingDate"); }
      set { SetValue("StartingDate", value); }
    }

    public DateTime NextScheduleDate
    {
      get { return Get<DateTime>("NextScheduleDate"); }
      set { SetValue("NextScheduleDate", value); }
    }
  }
}
