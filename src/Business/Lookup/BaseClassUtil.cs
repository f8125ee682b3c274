using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// Helpers between an asset type's code and the component class (moniker) that holds its
  /// assets, read from the asset types table: a moniker such as
  /// "Welririx.AssetManagement.Water.WaterMain" names the product family (Water) and the table
  /// (WaterMain).
  /// </summary>
  public static partial class BaseClassUtil
  {
    const string ModuleNamespace = "Welririx.AssetManagement.";

    /// <summary>The moniker of the component of an asset type; null for an unknown type.</summary>
    public static string GetAssetMonikerFromTypeCode(int typeCode)
    {
      StoreRow row = DataStore.Find("AssetType", "AssetType", typeCode);
      return row == null ? null : Converter.CastToString(DataStore.Get(row, "Moniker"));
    }

    /// <summary>The code of the asset type whose component has the moniker; 0 when none has.</summary>
    public static int GetTypeCodeFromAssetMoniker(string moniker)
    {
      if (string.IsNullOrEmpty(moniker))
        return 0;
      StoreRow row = DataStore.Table("AssetType").FirstOrDefault(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "Moniker")), moniker, StringComparison.OrdinalIgnoreCase));
      return row == null ? 0 : Converter.CastToInt(DataStore.Get(row, "AssetType"));
    }

    /// <summary>
    /// The product family of an asset table, e.g. "Water" for WaterMain: the namespace part of the
    /// moniker of the asset type whose component is named like the table; "" when none is.
    /// </summary>
    public static string GetProductFamilyFromTable(string tableName)
    {
      if (string.IsNullOrEmpty(tableName))
        return "";
      foreach (StoreRow row in DataStore.Table("AssetType"))
      {
        string moniker = Converter.CastToString(DataStore.Get(row, "Moniker"));
        int dot = moniker.LastIndexOf('.');
        if (dot < 0 || !string.Equals(moniker.Substring(dot + 1), tableName, StringComparison.OrdinalIgnoreCase))
          continue;
        string ns = moniker.Substring(0, dot);
        return ns.StartsWith(ModuleNamespace) ? ns.Substring(ModuleNamespace.Length) : "";
      }
      return "";
    }
  }
}
