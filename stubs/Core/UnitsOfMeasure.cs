// Stand-in for the platform's units of measure configuration (Welririx.Core.Configuration and the
// ServerApplication namespace): the units of each kind (LENGTH, AREA, VOLUME, TIME, WEIGHT,
// VOLUMEPERTIME) with their display names, read from the store's UnitOfMeasure table.
using System.Linq;
using Welririx.Core.Data;

namespace Welririx.Core.Configuration
{
  public partial class UnitOfMeasure
  {
    /// <summary>The kind of unit, e.g. LENGTH.</summary>
    public string Type { get; set; }
    /// <summary>The unit's key in the configuration, e.g. FT.</summary>
    public string Name { get; set; }
    /// <summary>The unit's display name.</summary>
    public string UnitName { get; set; }

    internal static UnitOfMeasure Find(string type, string name)
    {
      StoreRow row = DataStore.Table("UnitOfMeasure").FirstOrDefault(r =>
        Converter.CastToString(DataStore.Get(r, "Type")) == type && Converter.CastToString(DataStore.Get(r, "Name")) == name);
      if (row == null) return null;
      return new UnitOfMeasure { Type = type, Name = name, UnitName = Converter.CastToString(DataStore.Get(row, "UnitName")) };
    }
  }
}

namespace Welririx.Core.ServerApplication
{
  using Welririx.Core.Configuration;

  public static partial class UnitsOfMeasureConfig
  {
    public static UnitOfMeasure GetLinearUnit(string name) { return UnitOfMeasure.Find("LENGTH", name); }
    public static UnitOfMeasure GetAreaUnit(string name) { return UnitOfMeasure.Find("AREA", name); }
    public static UnitOfMeasure GetVolumeUnit(string name) { return UnitOfMeasure.Find("VOLUME", name); }
    public static UnitOfMeasure GetTimeUnit(string name) { return UnitOfMeasure.Find("TIME", name); }
    public static UnitOfMeasure GetWeightUnit(string name) { return UnitOfMeasure.Find("WEIGHT", name); }
    public static UnitOfMeasure GetFlowUnit(string name) { return UnitOfMeasure.Find("VOLUMEPERTIME", name); }
  }
}
