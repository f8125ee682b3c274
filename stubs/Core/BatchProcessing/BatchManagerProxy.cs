// Stand-in for the platform's batch manager client (Welririx.Core.BatchProcessing): the batch
// manager runs on another machine; here handing it a schedule records the schedule on the
// store's BatchQueue table, in the order the schedules were handed over.
using System;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core.BatchProcessing
{
  public static partial class BatchManagerProxy
  {
    /// <summary>Puts the stored schedule on its server's queue.</summary>
    public static Result EnqueueWelririxBatchTask(ISchedule schedule)
    {
      if (schedule == null || schedule.ScheduleKey <= 1)
        return new Result(1, ResultSeverity.Error, "No stored schedule to queue.");
      var row = new StoreRow();
      row["QueueKey"] = DataStore.NextKey("BatchQueue", "QueueKey");
      row["Schedule"] = schedule.ScheduleKey;
      row["Server"] = schedule.Server.ServerKey;
      row["Task"] = schedule.Task.TaskKey;
      row["QueuedDateTime"] = DateTime.Now;
      DataStore.Table("BatchQueue").Add(row);
      return Result.Success;
    }
  }
}
