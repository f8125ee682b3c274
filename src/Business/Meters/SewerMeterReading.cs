using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement.Sewer
{
  public class SewerMeterUnitType : MeterUnitType
  {
    public SewerMeterUnitType() : base("SewerMeterUnitType")
    {
    }
  }

  public interface ISewerMeter : INetworkMeter
  {
  }

  /// <summary>A sewer meter: its unit type, by the asset's key.</summary>
  public class SewerMeter : NetworkMeter<SewerMeterUnitType>, ISewerMeter
  {
    public SewerMeter() : base("SewerMeter")
    {
    }
  }

  /// <summary>One reading of a sewer meter.</summary>
  public interface IMeterReading : INetworkMeterReading
  {
    ISewerMeter SewerMeter { get; }
  }

  public interface IMeterReadingCollection : IComponentCollection
  {
    /// <summary>The asset key of the meter whose readings the collection loads.</summary>
    int SewerMeter { get; set; }
  }

  public class MeterReading : NetworkMeterReading<SewerMeter>, IMeterReading
  {
    public MeterReading() : base("SewerMeterReading", "SewerMeter", "SewerMeter")
    {
    }

    public ISewerMeter SewerMeter { get { return Meter; } }
  }

  public class MeterReadingCollection : NetworkMeterReadingCollection<MeterReading>, IMeterReadingCollection
  {
    public MeterReadingCollection() : base("SewerMeter")
    {
    }

    public int SewerMeter { get; set; }

    protected override int MeterKey { get { return SewerMeter; } }
  }
}
