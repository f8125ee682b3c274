// Stand-in for the Meter Management module's usage estimation (Welririx.MeterManagement.Water):
// the estimation setup (store table UsageEstimationSetup: SetupKey, MaxConsecutiveEstimates) and
// its default rule groups, which estimate a water meter's usage from the meter's stored readings
// (tables WaterMeter and WaterMeterReading), and the estimate history component.
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.MeterManagement.Water
{
  public partial interface IUsageEstimationSetupCollection : IComponentCollection
  {
    IUsageEstimationSetup this[int index] { get; }
  }

  public partial interface IUsageEstimationSetup : IComponent
  {
    Result ValidateConsecutiveEstimateReadings(int addressKey, int position, ref bool consecutiveFail);
  }

  public partial interface IUsageEstimationSetupBase
  {
    UsageEstimationRuleGroup DefaultSingleCycleRuleGroup { get; }
    UsageEstimationRuleGroup DefaultSingleNonCycleRuleGroup { get; }
  }

  public partial interface IUsageEstimateHistory : IComponent
  {
  }

  /// <summary>The readings of the water meter at an address and position, oldest first.</summary>
  static class MeterReadings
  {
    public static List<StoreRow> At(int addressKey, int position)
    {
      var meters = new HashSet<int>(DataStore.Table("WaterMeter")
        .Where(m => Converter.CastToInt(DataStore.Get(m, "Address")) == addressKey && Converter.CastToInt(DataStore.Get(m, "Position")) == position)
        .Select(m => Converter.CastToInt(DataStore.Get(m, "AssetKey"))));
      return DataStore.Table("WaterMeterReading")
        .Where(r => meters.Contains(Converter.CastToInt(DataStore.Get(r, "WaterMeter"))))
        .OrderBy(Date).ToList();
    }

    public static DateTime Date(StoreRow r)
    {
      return (DateTime) Converter.ConvertToType(DataStore.Get(r, "ReadingDateTime"), typeof(DateTime));
    }

    public static bool Flag(StoreRow r, string column)
    {
      object v = DataStore.Get(r, column);
      return v is bool ? (bool) v : Converter.StringToBoolean(Converter.CastToString(v));
    }
  }

  public partial class UsageEstimationSetup : DataComponent, IUsageEstimationSetup, IUsageEstimationSetupBase
  {
    public UsageEstimationSetup() : base("UsageEstimationSetup", "SetupKey") { }

    /// <summary>How many estimated readings in a row a meter may have; 0 for no limit.</summary>
    public int MaxConsecutiveEstimates
    {
      get { return Converter.CastToInt(GetValue("MaxConsecutiveEstimates")); }
      set { SetValue("MaxConsecutiveEstimates", value); }
    }

    /// <summary>Fails when the meter's latest readings are already as many estimates in a row as allowed.</summary>
    public Result ValidateConsecutiveEstimateReadings(int addressKey, int position, ref bool consecutiveFail)
    {
      int max = MaxConsecutiveEstimates;
      List<StoreRow> readings = MeterReadings.At(addressKey, position);
      int run = 0;
      for (int i = readings.Count - 1; i >= 0 && MeterReadings.Flag(readings[i], "IsEstimate"); i--)
        run++;
      consecutiveFail = max > 0 && run >= max;
      return Result.Success;
    }

    public UsageEstimationRuleGroup DefaultSingleCycleRuleGroup { get { return new UsageEstimationRuleGroup(true); } }
    public UsageEstimationRuleGroup DefaultSingleNonCycleRuleGroup { get { return new UsageEstimationRuleGroup(false); } }
  }

  /// <summary>
  /// A group of estimation rules. The default ones estimate a register's usage as the average
  /// usage of the meter's earlier read (not estimated, not initial, not no-read) readings; the
  /// cycle group looks at cycle readings only.
  /// </summary>
  public partial class UsageEstimationRuleGroup
  {
    readonly bool m_Cycle;

    public UsageEstimationRuleGroup(bool cycle) { m_Cycle = cycle; }

    public Result EvaluateEstimatedUsage(bool highRegister, int addressKey, int position, IComponent reading,
      ref double estimatedUsage, ref bool applyDefaultReads, ref string warningMessage)
    {
      DateTime at = (DateTime) Converter.ConvertToType(reading.GetProperty("ReadingDateTime"), typeof(DateTime));
      string column = highRegister ? "HighUsage" : "Usage";
      List<double> usages = MeterReadings.At(addressKey, position)
        .Where(r => MeterReadings.Date(r) < at && !MeterReadings.Flag(r, "IsEstimate") && !MeterReadings.Flag(r, "IsInitial")
          && !MeterReadings.Flag(r, "IsNoRead") && (!m_Cycle || MeterReadings.Flag(r, "IsCycle")))
        .Select(r => Converter.CastToDouble(DataStore.Get(r, column))).ToList();
      applyDefaultReads = usages.Count == 0;
      estimatedUsage = usages.Count == 0 ? 0 : usages.Average();
      warningMessage = usages.Count == 0 ? "No earlier readings to estimate from." : "";
      return Result.Success;
    }
  }

  public partial class UsageEstimationSetupCollection : DataComponentCollection<UsageEstimationSetup>, IUsageEstimationSetupCollection
  {
    IUsageEstimationSetup IUsageEstimationSetupCollection.this[int index] { get { return this[index]; } }

    public override Result Load()
    {
      return LoadWhere(r => true);
    }
  }

  /// <summary>The record of the estimates made for a meter.</summary>
  public partial class UsageEstimateHistory : DataComponent, IUsageEstimateHistory
  {
    public UsageEstimateHistory() : base("UsageEstimateHistory", "HistoryKey") { }
  }
}
