using System;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>An asset whose usage readings the average monthly usage run averages by month.</summary>
  public interface IAvgMonthlyUsageAsset : IAsset
  {
  }

  /// <summary>Assets keep usage readings (UsageReading), so each is one the run can average.</summary>
  public partial class Asset : IAvgMonthlyUsageAsset
  {
  }

  /// <summary>
  /// What an average monthly usage task runs over, kept as the task's condition (XML): the asset
  /// type and unit type of the assets, the formula (an event handler) that computes the average,
  /// how many assets to commit at a time, and the run it last started.
  /// </summary>
  [Serializable]
  public class AverageMonthlyUsageTaskCondition
  {
    public int AssetType { get; set; }
    public string UnitType { get; set; }
    public int FormulaEventHandlerKey { get; set; }
    public int CommitNumber { get; set; }
    public int AverageMonthlyUsageRunKey { get; set; }
    public bool IsProcessing { get; set; }
  }
}
