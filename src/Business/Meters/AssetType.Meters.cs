using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>What the scheduled maintenance screens ask of an asset type: whether its assets keep a usage, its attributes, its unit types' class.</summary>
  public partial interface IAssetType
  {
    /// <summary>Whether the type's assets keep a usage (hours, miles, ...) that maintenance may be due by.</summary>
    bool DoesSupportUsage();
    /// <summary>Whether the type (an agency-defined one) has the attribute of the name.</summary>
    bool HasAttribute(string name);
    /// <summary>The class name of the component that holds the type's unit types.</summary>
    string UnitTypeComponentMoniker { get; }
  }

  public partial class AssetType
  {
    public bool DoesSupportUsage()
    {
      return Converter.StringToBoolean(Converter.CastToString(GetValue("SupportsUsage")));
    }

    /// <summary>The type's attributes are stored as a comma-separated list.</summary>
    public bool HasAttribute(string name)
    {
      return Converter.CastToString(GetValue("Attributes")).Split(',')
        .Any(a => string.Equals(a.Trim(), name, StringComparison.OrdinalIgnoreCase));
    }

    public string UnitTypeComponentMoniker
    {
      get { return Converter.CastToString(GetValue("UnitTypeMoniker")); }
    }
  }
}
