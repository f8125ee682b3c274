using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// What the inspection screens take from an asset type: the components and applets that hold
  /// and show its inspections, and where its inspection access rights live.
  /// (AssetType, its key and IAsset.AssetType are the Lookup area's; declared here the same way.)
  /// </summary>
  public partial interface IAssetType
  {
    /// <summary>The class name of the component that holds the type's service inspections.</summary>
    string InspectionComponentMoniker { get; }
    /// <summary>The class name of the type's inspection type (code table) component.</summary>
    string InspectionTypeMoniker { get; }
    /// <summary>The applet that opens one of the type's service inspections.</summary>
    string InspectionAppletMoniker { get; }
    /// <summary>The access path under which the rights on the type's inspection types sit, ending in '/'.</summary>
    string GetInspectionAccessPath();
  }

  public partial class AssetType
  {
    public string InspectionComponentMoniker { get { return Get<string>("InspectionComponentMoniker"); } }
    public string InspectionTypeMoniker { get { return Get<string>("InspectionTypeMoniker"); } }
    public string InspectionAppletMoniker { get { return Get<string>("InspectionAppletMoniker"); } }

    /// <summary>
    /// "AssetManagement/Inspections/&lt;type code&gt;/": each inspection type's rights (View, Add,
    /// Update, Delete) sit under it by the inspection type's code.
    /// </summary>
    public string GetInspectionAccessPath()
    {
      return "AssetManagement/Inspections/" + KeyValue + "/";
    }
  }
}

namespace Welririx.AssetManagement
{
  using System.Linq;
  using Welririx.Core.Data;

  // Inspection creation and type setup: the applet that creates the type's inspections (table
  // InspectionCreateApplet, by asset type) and the access group of its inspection type rights.
  public partial interface IAssetType
  {
    string InspectionCreateAppletMoniker { get; }
    /// <summary>The key of the access group at GetInspectionAccessPath(); an error result when there is none.</summary>
    Result GetInspectionAccessGroup(ref int groupKey);
  }

  public partial class AssetType
  {
    public string InspectionCreateAppletMoniker
    {
      get
      {
        StoreRow row = DataStore.Find("InspectionCreateApplet", "AssetType", KeyValue);
        return row == null ? "" : Converter.CastToString(DataStore.Get(row, "AppletMoniker"));
      }
    }

    public Result GetInspectionAccessGroup(ref int groupKey)
    {
      Result result = Result.Success;
      groupKey = CurrentUser == null ? 0 : CurrentUser.GetGroupId(GetInspectionAccessPath(), ref result);
      return result;
    }
  }

  public static partial class BaseClassUtil
  {
    /// <summary>The applet that creates the type's inspections of the source; "" when it has none.</summary>
    public static string GetAssetCreateInspectionAppletMoniker(int assetType, string source)
    {
      return InspectionSetting(assetType, source, t => t.InspectionCreateAppletMoniker);
    }
  }
}
