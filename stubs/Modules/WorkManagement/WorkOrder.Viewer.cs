// Stand-in for the Work Management module's work orders (Welririx.WorkManagement), for the asset
// info viewer: an asset's most recently completed orders and its last completed one.
using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.WorkManagement
{
  public partial interface IWorkOrderCollection
  {
    /// <summary>Loads at most count of the asset's completed orders, the latest completed first; NoDataFound when none.</summary>
    Result GetRecentCompletedWorkOrders(IComponent asset, int count);
    /// <summary>The activity code and completion date of the asset's last completed order; an empty code when none.</summary>
    Result GetLastCompletedWO(int assetKey, out string activityCode, out DateTime completedDate);
  }

  public partial class WorkOrderCollection
  {
    public Result GetRecentCompletedWorkOrders(IComponent asset, int count)
    {
      Asset = asset == null ? 0 : Converter.CastToInt(asset.GetProperty("AssetKey"));
      Result result = Load();
      if (!result.IsSuccess)
        return result;
      var recent = Items.Where(w => w.CompletedDateTime > NullDefault.DateTimeDefault)
        .OrderByDescending(w => w.CompletedDateTime).Take(count).ToList();
      Items.Clear();
      Items.AddRange(recent);
      return Items.Count == 0 ? Result.NoDataFound : Result.Success;
    }

    public Result GetLastCompletedWO(int assetKey, out string activityCode, out DateTime completedDate)
    {
      activityCode = "";
      completedDate = NullDefault.DateTimeDefault;
      Asset = assetKey;
      Result result = Load();
      if (!result.IsSuccess)
        return result;
      WorkOrder last = Items.Where(w => w.CompletedDateTime > NullDefault.DateTimeDefault)
        .OrderByDescending(w => w.CompletedDateTime).FirstOrDefault();
      if (last != null)
      {
        activityCode = last.Activity.ActivityCode ?? "";
        completedDate = last.CompletedDateTime;
      }
      return Result.Success;
    }
  }
}
