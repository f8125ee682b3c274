// Stand-in for the Work Management module's activity milestones (Welririx.WorkManagement): the
// ordered steps of an activity, and the workflow items (what each step asks for) of a milestone.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.WorkManagement
{
  public partial interface IMilestone : IComponent
  {
    int MilestoneKey { get; set; }
    /// <summary>The step's place in its activity, from 1.</summary>
    int MilestoneOrder { get; set; }
  }

  public partial class Milestone : DataComponent, IMilestone
  {
    public Milestone() : base("Milestone", "MilestoneKey") { }

    public int MilestoneKey { get { return KeyValue; } set { KeyValue = value; } }
    public int MilestoneOrder { get { return Get<int>("MilestoneOrder"); } set { SetValue("MilestoneOrder", value); } }
  }

  /// <summary>The milestones of an activity (its Activity column), in their order.</summary>
  public partial class MilestoneCollection : DataComponentCollection<Milestone>
  {
    public int Activity { get; set; }

    public override Result Load()
    {
      int activity = Activity;
      Result result = LoadWhere(r => Converter.CastToInt(DataStore.Get(r, "Activity")) == activity);
      Items.Sort((a, b) => a.MilestoneOrder.CompareTo(b.MilestoneOrder));
      return result;
    }
  }

  /// <summary>A workflow item of a milestone (e.g. "ProductionUnits") and when it is asked for (its CreateOption).</summary>
  public partial interface IActivityWorkFlow : IComponent
  {
    int Milestone { get; set; }
    string WorkFlowItem { get; set; }
    string CreateOption { get; set; }
  }

  public partial class ActivityWorkFlow : DataComponent, IActivityWorkFlow
  {
    public ActivityWorkFlow() : base("ActivityWorkFlow", "ActivityWorkFlowKey") { }

    public int Milestone { get { return Get<int>("Milestone"); } set { SetValue("Milestone", value); } }
    public string WorkFlowItem { get { return Get<string>("WorkFlowItem"); } set { SetValue("WorkFlowItem", value); } }
    public string CreateOption { get { return Get<string>("CreateOption"); } set { SetValue("CreateOption", value); } }

    /// <summary>The milestone and the item name are the key: loads the item of the milestone; NoDataFound when it has none.</summary>
    public override Result LoadByKey()
    {
      int milestone = Milestone;
      string item = WorkFlowItem;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r => Converter.CastToInt(DataStore.Get(r, "Milestone")) == milestone
        && Converter.CastToString(DataStore.Get(r, "WorkFlowItem")) == item);
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
