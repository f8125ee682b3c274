// Stand-in for the Work Management module's work orders (Welririx.WorkManagement): the group
// project an order belongs to, the type of its asset, and adding an order from a standard work
// order. An activity given by its code (ActivityCode) is stored by its key.
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.WorkManagement
{
  public partial interface IWorkOrder
  {
    IGroupProject GroupProject { get; }
    /// <summary>The type code of the order's asset.</summary>
    int AssetType { get; set; }
    /// <summary>Adds the order made from the standard work order of the key.</summary>
    Result Add(int standardWorkOrderKey);
  }

  public partial class WorkOrder
  {
    public IGroupProject GroupProject { get { return Ref<GroupProject>("GroupProject"); } }

    public int AssetType
    {
      get { return Get<int>("AssetType"); }
      set { SetValue("AssetType", value); }
    }

    public int StandardWorkOrder { get { return Get<int>("StandardWorkOrder"); } }

    public Result Add(int standardWorkOrderKey)
    {
      SetValue("StandardWorkOrder", standardWorkOrderKey);
      return Add();
    }

    /// <summary>Stores the order as a new one; an activity set by code only is found by its code.</summary>
    public override Result Add()
    {
      IActivityDefinition activity = Activity;
      if (activity.ActivityDefinitionKey <= 1 && !string.IsNullOrEmpty(activity.ActivityCode))
      {
        string code = activity.ActivityCode;
        Result found = activity.Load();
        if (!found.IsSuccess || found.IsNoDataFound)
          return new Result(this, 1, ResultSeverity.Error, "No activity " + code + ".");
      }
      return base.Add();
    }
  }
}
