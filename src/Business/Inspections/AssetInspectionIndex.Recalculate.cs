using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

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
    /// The index formulas are event-handler code, which is not evaluated here; what is applied
    /// again is each index's present range: a value recorded between the dates that lies outside
    /// LowRange..HighRange of its index is brought to the nearer end. All values are stored in
    /// one transaction.
    /// </summary>
    public Result RecalculateIndexes(int assetType, DateTime startDate, DateTime endDate)
    {
      List<StoreRow> rows = ValuesToRecalculate(assetType, startDate, endDate);
      Result result = BeginTransaction("RecalculateIndexes");
      foreach (StoreRow row in rows)
      {
        var history = new AssetIndexHistory { CurrentUser = CurrentUser };
        history.LoadFrom(row);
        IAssetInspectionIndex index = history.Index;
        if (index.HighRange <= index.LowRange)
          continue;
        double value = Math.Min(Math.Max(history.IndexValue, index.LowRange), index.HighRange);
        if (value != history.IndexValue)
        {
          history.IndexValue = value;
          result += history.UpdateIndex();
        }
      }
      result += result.IsSuccess ? CommitTransaction("RecalculateIndexes") : RollBackTransaction("RecalculateIndexes");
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
