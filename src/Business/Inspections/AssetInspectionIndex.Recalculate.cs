using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The settings of a batch recalculation of an asset type's condition indexes, as the task
  /// keeps them (XML): the asset type and the dates of the values to recalculate (a default date
  /// leaves that end open).
  /// </summary>
  public class RecalculateIndexesBatchConfig
  {
    public int AssetType { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
  }

  public partial interface IAssetInspectionIndexCollection
  {
    /// <summary>
    /// Counts the index values of the asset type recorded between the dates; runInBatch tells
    /// whether there are more than are recalculated while the user waits.
    /// </summary>
    Result EvaluateNumberToRecalculate(ref bool runInBatch, int assetType, DateTime startDate, DateTime endDate);
    /// <summary>Recalculates the index values of the asset type recorded between the dates.</summary>
    Result RecalculateIndexes(int assetType, DateTime startDate, DateTime endDate);
  }

  public partial class AssetInspectionIndexCollection
  {
    /// <summary>More index values than this are recalculated by the batch server.</summary>
    public const int MaxValuesRecalculatedAtOnce = 5;

    public Result EvaluateNumberToRecalculate(ref bool runInBatch, int assetType, DateTime startDate, DateTime endDate)
    {
      runInBatch = ValuesToRecalculate(assetType, startDate, endDate).Count > MaxValuesRecalculatedAtOnce;
      return Result.Success;
    }

    /// <summary>
    /// Calculates again, over the inspection each value came from, the values of the asset type's
    /// indexes recorded between the dates: all indexes of the type in calculation order, each by
    /// its event handler; a recorded value takes what its index's handler gives. All values are
    /// stored in one transaction. A value whose inspection is not found is left as it is.
    /// </summary>
    public Result RecalculateIndexes(int assetType, DateTime startDate, DateTime endDate)
    {
      var indexes = new AssetInspectionIndexCollection { CurrentUser = CurrentUser, AssetType = assetType };
      indexes.Load();
      string moniker = BaseClassUtil.GetAssetInspectionTableMoniker(assetType, "S");
      Result result = BeginTransaction("RecalculateIndexes");
      foreach (var inspection in ValuesToRecalculate(assetType, startDate, endDate)
        .GroupBy(r => Converter.CastToInt(DataStore.Get(r, "Inspection"))).Where(g => g.Key > 1 && moniker.Length > 0))
      {
        IComponent insp = ServerApplication.NewComponent(moniker, CurrentUser);
        insp.PrimaryKey = inspection.Key;
        var values = new Dictionary<int, double>();
        Result loaded = insp.LoadByKey();
        if (loaded.IsNoDataFound)
          continue;
        result += loaded;
        result += indexes.Calculate(insp, values);
        if (result.HasFailed)
          break;
        foreach (StoreRow row in inspection)
        {
          var history = new AssetIndexHistory { CurrentUser = CurrentUser };
          history.LoadFrom(row);
          if (!values.ContainsKey(history.Index.InspectionIndexKey))
            continue;
          history.IndexValue = values[history.Index.InspectionIndexKey];
          result += history.UpdateIndex();
        }
      }
      result += result.IsSuccess ? CommitTransaction("RecalculateIndexes") : RollBackTransaction("RecalculateIndexes");
      return result;
    }

    /// <summary>
    /// Runs the event handler of each index of the list, in its order, over the inspection and the
    /// values of the indexes run before it (by index name); the values come back by index key. An
    /// index without a handler gets none.
    /// </summary>
    public Result Calculate(IComponent inspection, Dictionary<int, double> values)
    {
      var calculated = new Dictionary<string, object>();
      Result result = Result.Success;
      foreach (AssetInspectionIndex index in Items.Where(i => i.EventHandler.HandlerKey > 1))
      {
        object value;
        result += ServerApplication.InvokeSpecificEvent(index.EventHandler.HandlerKey, CurrentUser, out value, inspection, calculated);
        if (result.HasFailed)
          break;
        calculated[index.InspectionIndex] = value;
        values[index.InspectionIndexKey] = Converter.CastToDouble(value);
      }
      return result;
    }

    /// <summary>The recorded values of the asset type's indexes dated between the dates, whole days.</summary>
    static List<StoreRow> ValuesToRecalculate(int assetType, DateTime startDate, DateTime endDate)
    {
      var indexes = new HashSet<int>(DataStore.Table("AssetInspectionIndex")
        .Where(r => Converter.CastToInt(DataStore.Get(r, "AssetType")) == assetType)
        .Select(r => Converter.CastToInt(DataStore.Get(r, "InspectionIndexKey"))));
      return DataStore.Table("AssetIndexHistory").Where(r =>
      {
        if (!indexes.Contains(Converter.CastToInt(DataStore.Get(r, "Index"))))
          return false;
        DateTime date = Converter.ConvertToType<DateTime>(DataStore.Get(r, "InspectionDate")).Date;
        return (startDate == default(DateTime) || date >= startDate.Date)
          && (endDate == default(DateTime) || date <= endDate.Date);
      }).ToList();
    }
  }
}
