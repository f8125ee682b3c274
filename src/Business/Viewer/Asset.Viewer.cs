using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  public partial interface IAssetBase
  {
    /// <summary>The base asset type: type 1, which every asset is.</summary>
    public static class AssetTypeBase
    {
      public const int Asset = 1;
    }
  }

  /// <summary>What every asset type has: the code of the base type all types share.</summary>
  public partial interface IAssetTypeBase : IComponent
  {
    public static class AssetTypeBase
    {
      public const int Asset = IAssetBase.AssetTypeBase.Asset;
    }
  }

  /// <summary>An asset of a type an agency defined: a shell over the record of its own table.</summary>
  public partial interface IAgencyDefinedAsset : IComponent
  {
    /// <summary>The record of the agency's table behind the shell.</summary>
    IComponent GetDefaultAsset();
  }

  /// <summary>What the info viewer reads and saves of an asset: when it was changed.</summary>
  public partial interface IAsset
  {
    /// <summary>When the asset's record was last stored; a save over a newer record is refused.</summary>
    new DateTime LastModifiedDateTime { get; set; }
  }

  public partial class Asset
  {
    public new DateTime LastModifiedDateTime
    {
      get { return base.LastModifiedDateTime; }
      set { SetValue("LastModifiedDateTime", value); }
    }

    /// <summary>
    /// Stores the asset over its record, stamped with the time; refused with ConcurrencyViolation
    /// when the record was stored again since this asset was loaded.
    /// </summary>
    public override Result Update()
    {
      StoreRow row = DataStore.Find(TableName, "AssetKey", AssetKey);
      if (row != null)
      {
        object stored = DataStore.Get(row, "LastModifiedDateTime");
        DateTime storedTime = stored == null || stored is DBNull || Converter.CastToString(stored) == "" ? DateTime.MinValue : (DateTime) Converter.ConvertToType(stored, typeof(DateTime));
        if (storedTime > LastModifiedDateTime)
          return new Result(this, (int) ComponentCodes.ConcurrencyViolation, ResultSeverity.Error, "The asset was changed by someone else since it was loaded.");
      }
      DateTime now = DateTime.Now;
      SetValue("LastModifiedDateTime", now > LastModifiedDateTime ? now : LastModifiedDateTime.AddTicks(1));
      return base.Update();
    }
  }

  /// <summary>The user's rights on asset types.</summary>
  public static class AccessHelper
  {
    /// <summary>The right (e.g. "EDIT") is held unless taken away under "AssetManagement/AssetType/&lt;type&gt;/&lt;right&gt;".</summary>
    public static bool HasAccess(IAccessUser user, int assetType, string right)
    {
      return user == null || user.HasAccess("AssetManagement", "AssetType", assetType.ToString(), right);
    }
  }

  /// <summary>What the info viewer reads of an asset's fuel fill-ups.</summary>
  public static class FuelUsageTotals
  {
    /// <summary>
    /// The units filled into the asset in the last 30 days and their unit of measure (of the
    /// latest fill-up); NoDataFound when there was none.
    /// </summary>
    public static Result GetFuelUsageInLast30Days(this IFuelUsageCollection fuelUsages, ref int units, ref string unit, int assetKey)
    {
      var fills = new FuelUsageCollection { CurrentUser = fuelUsages.CurrentUser, Asset = assetKey };
      Result result = fills.Load();
      if (!result.IsSuccess)
        return result;
      DateTime from = DateTime.Today.AddDays(-30);
      List<IFuelUsage> recent = fills.Cast<IFuelUsage>().Where(f => f.FilledDateTime >= from).OrderBy(f => f.FilledDateTime).ToList();
      if (recent.Count == 0)
        return Result.NoDataFound;
      units = (int) Math.Round(recent.Sum(f => f.Units));
      unit = recent.Last().UnitOfMeasure ?? "";
      return Result.Success;
    }
  }
}
