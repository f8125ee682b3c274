// Stand-in for the Work Management module's work orders (Welririx.WorkManagement), as an asset's
// detail lists read them: when an order was initiated and completed, its activity, whether it
// records a failure of the asset, and the orders of one asset.
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.WorkManagement
{
  public partial interface IWorkOrder
  {
    DateTime InitiatedDateTime { get; set; }
    DateTime CompletedDateTime { get; set; }
    bool IsAssetFailure { get; set; }
    IActivityDefinition Activity { get; }
  }

  public partial class WorkOrder
  {
    static WorkOrder()
    {
      DataStore.RegisterReference("WorkOrder", "Activity", "ActivityDefinition");
    }

    public DateTime InitiatedDateTime
    {
      get { return Get<DateTime>("InitiatedDateTime"); }
      set { SetValue("InitiatedDateTime", value); }
    }

    public DateTime CompletedDateTime
    {
      get { return Get<DateTime>("CompletedDateTime"); }
      set { SetValue("CompletedDateTime", value); }
    }

    public bool IsAssetFailure
    {
      get { return Get<bool>("IsAssetFailure"); }
      set { SetValue("IsAssetFailure", value); }
    }

    public IActivityDefinition Activity { get { return Ref<ActivityDefinition>("Activity"); } }
  }

  /// <summary>The work orders of one asset.</summary>
  public partial interface IWorkOrderCollection : IComponentCollection
  {
    int Asset { get; set; }
  }

  public partial class WorkOrderCollection : DataComponentCollection<WorkOrder>, IWorkOrderCollection
  {
    public int Asset { get; set; }

    /// <summary>The orders of the asset set, or else those the maintenance schedule set generated.</summary>
    public override Result Load()
    {
      int asset = Asset;
      int schedule = GeneratingMaintenanceSchedule;
      return LoadWhere(row => asset > 0
        ? Converter.CastToInt(DataStore.Get(row, "Asset")) == asset
        : Converter.CastToInt(DataStore.Get(row, "GeneratingMaintenanceSchedule")) == schedule);
    }
  }
}
