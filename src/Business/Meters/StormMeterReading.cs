using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement.Storm
{
  public class StormMeterUnitType : MeterUnitType
  {
    public StormMeterUnitType() : base("StormMeterUnitType")
    {
    }
  }

  public interface IStormMeter : INetworkMeter
  {
  }

  /// <summary>A storm meter: its unit type, by the asset's key.</summary>
  public class StormMeter : NetworkMeter<StormMeterUnitType>, IStormMeter
  {
    public StormMeter() : base("StormMeter")
    {
    }
  }

  /// <summary>One reading of a storm meter.</summary>
  public interface IMeterReading : INetworkMeterReading
  {
    IStormMeter StormMeter { get; }
  }

  public interface IMeterReadingCollection : IComponentCollection
  {
    /// <summary>The asset key of the meter whose readings the collection loads.</summary>
    int StormMeter { get; set; }
  }

  public class MeterReading : NetworkMeterReading<StormMeter>, IMeterReading
  {
    public MeterReading() : base("StormMeterReading", "StormMeter", "StormMeter")
    {
    }

    public IStormMeter StormMeter { get { return Meter; } }
  }

  public class MeterReadingCollection : NetworkMeterReadingCollection<MeterReading>, IMeterReadingCollection
  {
    public MeterReadingCollection() : base("StormMeter")
    {
    }

    public int StormMeter { get; set; }

    protected override int MeterKey { get { return StormMeter; } }
  }
}
