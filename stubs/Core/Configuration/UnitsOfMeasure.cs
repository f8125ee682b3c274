// Stand-in for the platform's configured units of measure (Welririx.Core.Configuration and the
// application's UnitsOfMeasureConfig): the units of each kind (LENGTH, AREA, VOLUME, TIME, WEIGHT,
// FLOW) come from the store's UnitOfMeasure table (Name|Kind|UnitName|FootMultiplier) instead of
// the site's configuration file.
using System;
using System.Linq;
using Welririx.Core.Data;

namespace Welririx.Core.Configuration
{
  /// <summary>A configured unit: its key name and the name it is shown with.</summary>
  public partial class UnitOfMeasure
  {
    public string Name { get; set; }
    public string UnitName { get; set; }
  }

  /// <summary>A length unit and how many feet one of it is.</summary>
  public partial class LinearUnit : UnitOfMeasure
  {
    public double FootMultiplier { get; set; }
  }
}

namespace Welririx.Core.ServerApplication
{
  /// <summary>The application's units of measure by kind and name; null for an unknown one.</summary>
  public static partial class UnitsOfMeasureConfig
  {
    public static Configuration.LinearUnit GetLinearUnit(string name)
    {
      StoreRow row = Find("LENGTH", name);
      return row == null ? null : new Configuration.LinearUnit
      {
        Name = name,
        UnitName = Text(row, "UnitName"),
        FootMultiplier = Converter.CastToDouble(DataStore.Get(row, "FootMultiplier"))
      };
    }

    public static Configuration.UnitOfMeasure GetAreaUnit(string name) { return Unit("AREA", name); }
    public static Configuration.UnitOfMeasure GetVolumeUnit(string name) { return Unit("VOLUME", name); }
    public static Configuration.UnitOfMeasure GetTimeUnit(string name) { return Unit("TIME", name); }
    public static Configuration.UnitOfMeasure GetWeightUnit(string name) { return Unit("WEIGHT", name); }
    public static Configuration.UnitOfMeasure GetFlowUnit(string name) { return Unit("FLOW", name); }

    static Configuration.UnitOfMeasure Unit(string kind, string name)
    {
      StoreRow row = Find(kind, name);
      return row == null ? null : new Configuration.UnitOfMeasure { Name = name, UnitName = Text(row, "UnitName") };
    }

    static StoreRow Find(string kind, string name)
    {
      if (string.IsNullOrEmpty(name)) return null;
      return DataStore.Table("UnitOfMeasure").FirstOrDefault(r =>
        string.Equals(Text(r, "Kind"), kind, StringComparison.OrdinalIgnoreCase)
        && string.Equals(Text(r, "Name"), name, StringComparison.OrdinalIgnoreCase));
    }

    static string Text(StoreRow row, string column) { return Converter.CastToString(DataStore.Get(row, column)); }
  }
}
