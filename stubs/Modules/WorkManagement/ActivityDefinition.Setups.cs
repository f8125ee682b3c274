// Stand-in for the Work Management module's activity definitions (Welririx.WorkManagement): what
// an activity costs, either as one cost or through its task definitions and the production figures
// that spread the tasks' resources over the work.
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.WorkManagement
{
  public partial interface IActivityDefinition
  {
    /// <summary>The cost of one unit of the activity when it is given as a whole; 0 when the tasks give it.</summary>
    decimal ActivityCost { get; set; }
    double StandardWorkUnits { get; set; }
    double AverageProductionPerWorkOrder { get; set; }
    /// <summary>The activity's task definitions.</summary>
    ITaskDefinitionCollection TaskDefnActKey { get; }
  }

  public partial class ActivityDefinition
  {
    public decimal ActivityCost
    {
      get { return Get<decimal>("ActivityCost"); }
      set { SetValue("ActivityCost", value); }
    }

    public double StandardWorkUnits
    {
      get { return Get<double>("StandardWorkUnits"); }
      set { SetValue("StandardWorkUnits", value); }
    }

    public double AverageProductionPerWorkOrder
    {
      get { return Get<double>("AverageProductionPerWorkOrder"); }
      set { SetValue("AverageProductionPerWorkOrder", value); }
    }

    public ITaskDefinitionCollection TaskDefnActKey
    {
      get
      {
        var tasks = new TaskDefinitionCollection { CurrentUser = CurrentUser, Activity = ActivityDefinitionKey };
        tasks.Load();
        return tasks;
      }
    }
  }
}
