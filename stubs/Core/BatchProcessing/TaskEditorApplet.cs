// Stand-in for the platform's batch task editor (Welririx.Core.BatchProcessing): the window that
// shows a task applet (ITaskApplet) in its container, gives it the stored task's settings and
// stores what the task applet gives back as the task's condition.
using System.Linq;
using Welririx.UI.Web;

namespace Welririx.Core.BatchProcessing
{
  public partial class TaskEditorApplet : VisualApplet
  {
    const string Container = "uccTask";

    /// <summary>A new task set up by the task applet of the class name.</summary>
    public Result InitView(string taskApplet)
    {
      return InitView(taskApplet, 1);
    }

    /// <summary>The stored task of the key, set up by the task applet of the class name.</summary>
    public Result InitView(string taskApplet, int taskKey)
    {
      SaveStateValue("TaskApplet", taskApplet);
      SaveStateValue("TaskKey", taskKey);
      return OpenWindow("/BatchProcessing/TaskEditor.aspx");
    }

    protected override Result InitialLoad()
    {
      int taskKey = Converter.CastToInt(GetStateValue("TaskKey"));
      string taskApplet = Converter.CastToString(GetStateValue("TaskApplet"));
      if (taskKey <= 1)
        return AddChildAppletEx(null, taskApplet, Container, null, "");
      ITask task = LoadTask(taskKey);
      if (task == null)
        return new Result(this, Result.NoDataFoundCode, ResultSeverity.Error, "No task " + taskKey + ".");
      SetControlValue("ebTaskName", task.TaskName);
      return AddChildAppletEx(null, taskApplet, Container, null, task.Condition ?? "", taskKey);
    }

    /// <summary>Stores the task with the settings its task applet gives, after the applet validated them.</summary>
    public Result OnSaveTask()
    {
      VisualApplet child = Children.FirstOrDefault(c => !c.IsClosed && c is ITaskApplet);
      if (child == null)
        return new Result(this, 1, ResultSeverity.Error, "No task applet.");
      Result result = child.OnValidate();
      if (result.HasFailed)
        return result;
      int taskKey = Converter.CastToInt(GetStateValue("TaskKey"));
      ITask task = taskKey > 1 ? LoadTask(taskKey) : new Task { CurrentUser = CurrentUser };
      task.TaskName = Converter.CastToString(GetControlValue("ebTaskName"));
      task.Moniker = Converter.CastToString(GetStateValue("TaskApplet"));
      task.Condition = ((ITaskApplet) child).TaskConfig;
      result += taskKey > 1 ? task.Update() : task.Add();
      if (result.IsSuccess)
      {
        SaveStateValue("TaskKey", task.TaskKey);
        OpenMessageBox("Task " + task.TaskKey + " was saved.");
      }
      return result;
    }

    ITask LoadTask(int taskKey)
    {
      var task = new Task { CurrentUser = CurrentUser, TaskKey = taskKey };
      Result loaded = task.LoadByKey();
      return loaded.IsSuccess && !loaded.IsNoDataFound ? task : null;
    }
  }
}
