// Stand-in for the platform's batch processing (Welririx.Core.BatchProcessing): a batch task, a row
// of the Task table: its name, type, the component that runs it and its condition (the settings
// text its task applet gives).
using Welririx.Core.Business;

namespace Welririx.Core.BatchProcessing
{
  public partial interface ITask : IComponent
  {
    int TaskKey { get; set; }
    string TaskName { get; set; }
    string TaskType { get; set; }
    /// <summary>The component that runs the task.</summary>
    string Moniker { get; set; }
    /// <summary>The task's settings, as its task applet gives them.</summary>
    string Condition { get; set; }
    /// <summary>Whether the task was loaded from its stored row.</summary>
    bool IsLoaded { get; }
  }

  public partial class Task : DataComponent, ITask
  {
    public Task() : base("Task", "TaskKey") { }

    public int TaskKey { get { return KeyValue; } set { KeyValue = value; } }
    public string TaskName { get { return Get<string>("TaskName"); } set { SetValue("TaskName", value); } }
    public string TaskType { get { return Get<string>("TaskType"); } set { SetValue("TaskType", value); } }
    public string Moniker { get { return Get<string>("Moniker"); } set { SetValue("Moniker", value); } }
    public string Condition { get { return Get<string>("Condition"); } set { SetValue("Condition", value); } }

    public bool IsLoaded { get; private set; }

    protected override void OnLoaded() { IsLoaded = true; }
  }
}
