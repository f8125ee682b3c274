// Stand-in for the platform's batch manager status window (Welririx.Core.BatchProcessing): shows
// the latest schedule of a task on a server (the task, the server and where it stands on the
// queue), as the batch manager proxy left it.
using System.Linq;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;

namespace Welririx.Core.BatchProcessing
{
  public partial class BatchManagerStatusApplet : ChildVisualApplet
  {
    const string m_Schedule = "Schedule";

    protected override Result SetDefaultValues()
    {
      CompList.Add(new Schedule { CurrentUser = CurrentUser }, m_Schedule);
      return Result.Success;
    }

    /// <summary>The status of the task's latest schedule on the server, in a popup when modal.</summary>
    public Result InitView(int taskKey, int serverKey, bool modal)
    {
      StoreRow row = DataStore.Table("Schedule").LastOrDefault(r =>
        Converter.CastToInt(DataStore.Get(r, "Task")) == taskKey
        && Converter.CastToInt(DataStore.Get(r, "Server")) == serverKey);
      if (row == null)
        return new Result(this, Result.NoDataFoundCode, ResultSeverity.Error, "No schedule of task " + taskKey + " on server " + serverKey + ".");
      ((Schedule) CompList.GetByID(m_Schedule)).LoadFrom(row);
      const string url = "/BatchProcessing/BatchManagerStatus.aspx";
      return modal ? OpenModalWindow(url, 400, 300, "Batch Manager Status") : OpenWindow(url);
    }
  }
}
