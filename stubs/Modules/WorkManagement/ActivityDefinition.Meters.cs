// Stand-in for the Work Management module's activity definitions (Welririx.WorkManagement): an
// activity's average daily production and its unit, its milestones, and its load by code.
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.WorkManagement
{
  public partial interface IActivityDefinition
  {
    double AverageDailyProduction { get; set; }
    IComponentCode AverageDailyProductionUnit { get; }
    /// <summary>The activity's milestones, in their order.</summary>
    MilestoneCollection Milestones { get; }
    /// <summary>Loads the activity of the code it holds, as Load does.</summary>
    new Result LoadByID();
  }

  public partial class ActivityDefinition
  {
    public double AverageDailyProduction
    {
      get { return Get<double>("AverageDailyProduction"); }
      set { SetValue("AverageDailyProduction", value); }
    }

    public IComponentCode AverageDailyProductionUnit
    {
      get { return new ComponentCode("ProductionUnit", () => GetValue("AverageDailyProductionUnit"), v => SetValue("AverageDailyProductionUnit", v)); }
    }

    public MilestoneCollection Milestones
    {
      get
      {
        var milestones = new MilestoneCollection();
        milestones.CurrentUser = CurrentUser;
        milestones.Activity = ActivityDefinitionKey;
        milestones.Load();
        return milestones;
      }
    }

    public new Result LoadByID()
    {
      return Load();
    }
  }
}
