using System;
using Welririx.Core;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The asset type helpers (the Lookup area's class): here, where an asset type keeps its
  /// inspections. The inspection source is given by its name or first letter ("S", "Service").
  /// </summary>
  public static partial class BaseClassUtil
  {
    /// <summary>The component class of the type's inspections of the source; "" when it has none.</summary>
    public static string GetAssetInspectionTableMoniker(int assetType, string source)
    {
      return InspectionSetting(assetType, source, t => t.InspectionComponentMoniker);
    }

    /// <summary>The component class of the type's inspection types of the source; "" when it has none.</summary>
    public static string GetAssetInspectionTypeTableMoniker(int assetType, string source)
    {
      return InspectionSetting(assetType, source, t => t.InspectionTypeMoniker);
    }

    /// <summary>The applet that opens one of the type's inspections of the source; "" when it has none.</summary>
    public static string GetAssetInspectionAppletMoniker(int assetType, string source)
    {
      return InspectionSetting(assetType, source, t => t.InspectionAppletMoniker);
    }

    static string InspectionSetting(int assetType, string source, Func<IAssetType, string> setting)
    {
      if (!AssetInspection.IsServiceSource(source))
        return "";
      var type = new AssetType();
      ((IAssetType) type).AssetType = assetType;
      Result result = type.LoadByKey();
      if (!result.IsSuccess || result.IsNoDataFound)
        return "";
      return setting(type) ?? "";
    }
  }
}
