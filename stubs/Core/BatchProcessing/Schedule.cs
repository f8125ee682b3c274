// Stand-in for the platform's batch processing (Welririx.Core.BatchProcessing): a schedule, a row
// of the store's Schedule table that says which task runs on which server at which time schedule,
// and its status on the batch manager's queue.
using System;
using Welririx.Core.Business;
using Welririx.Resources;

namespace Welririx.Core.BatchProcessing
{
  /// <summary>Where a schedule stands with the batch manager.</summary>
  public enum BatchScheduleStatus
  {
    /// <summary>Set up, not handed to a server yet.</summary>
    Pending,
    /// <summary>On a server's queue, waiting to run.</summary>
    Queued
  }

  public partial interface ISchedule : IComponent
  {
    int ScheduleKey { get; set; }
    ITimeSchedule TimeSchedule { get; }
    ITask Task { get; }
    IServer Server { get; }
    BatchScheduleStatus ScheduleStatus { get; set; }
  }

  public partial class Schedule : DataComponent, ISchedule
  {
    public Schedule() : base("Schedule", "ScheduleKey") { }

    public int ScheduleKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public ITimeSchedule TimeSchedule
    {
      get { return Ref<TimeSchedule>("TimeSchedule"); }
    }

    public ITask Task
    {
      get { return Ref<Task>("Task"); }
    }

    public IServer Server
    {
      get { return Ref<Server>("Server"); }
    }

    /// <summary>Kept by name in the store.</summary>
    public BatchScheduleStatus ScheduleStatus
    {
      get
      {
        string name = Get<string>("ScheduleStatus");
        return string.IsNullOrEmpty(name) ? BatchScheduleStatus.Pending : (BatchScheduleStatus) Enum.Parse(typeof(BatchScheduleStatus), name);
      }
      set { SetValue("ScheduleStatus", value.ToString()); }
    }
  }
}
