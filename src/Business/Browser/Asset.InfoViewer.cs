using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Property;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
  /// <summary>What the info viewer reads of an asset: its detail lists and life history counts.</summary>
  public partial interface IAsset
  {
    /// <summary>What qualifies the address (e.g. "rear"), shown beside associated assets.</summary>
    string AddressQualifier { get; set; }
    IParcel Parcel { get; set; }
    IAssetAssocPartCollection AssociatedParts { get; }
    ILocationHistoryCollection LocationHistories { get; }
    IInspectionScheduleCollection ActiveInspectionSchedules { get; }
    IGroupInspectionScheduleCollection ActiveGroupInspectionSchedules { get; }
    IUnitMaintenanceScheduleCollection ActiveUnitMaintenanceSchedules { get; }
    IGroupScheduledMaintenanceCollection ActiveGroupMaintenanceSchedules { get; }
    IUsageReadingCollection UsageReadings { get; }
    AssetValuation.IAssetValuationCollection Valuations { get; }
  }

  public partial interface IBaseAsset
  {
    /// <summary>The asset record behind the component.</summary>
    IAsset Asset { get; }
    IAssetType AssetType { get; }
  }

  public partial class Asset : IBaseAsset
  {
    IAsset IBaseAsset.Asset { get { return this; } }

    string IAsset.ParallelLineNumber
    {
      get { return Converter.CastToString(GetValue("ParallelLineNumber")) ?? ""; }
      set { SetValue("ParallelLineNumber", value); }
    }

    public string AddressQualifier
    {
      get { return Get<string>("AddressQualifier") ?? ""; }
      set { SetValue("AddressQualifier", value); }
    }

    /// <summary>The parcel the asset stands on; none when no parcel key is stored.</summary>
    public IParcel Parcel
    {
      get { return Ref<Parcel>("Parcel"); }
      set { SetValue("Parcel", value == null ? null : (object) value.ParcelKey); }
    }

    public IAssetAssocPartCollection AssociatedParts { get { return Details<AssetAssocPartCollection>(); } }
    /// <summary>The asset's service inspections, as the life history counts the open ones.</summary>
    public IComponentCollection ServiceInspections { get { return Details<AssetServiceInspectionCollection>(); } }
    public ILocationHistoryCollection LocationHistories { get { return Details<LocationHistoryCollection>(); } }
    public IUsageReadingCollection UsageReadings
    {
      get
      {
        var readings = new UsageReadingCollection { CurrentUser = CurrentUser, Asset = AssetKey };
        readings.Load();
        return readings;
      }
    }
    public AssetValuation.IAssetValuationCollection Valuations { get { return Details<AssetValuation.AssetValuationCollection>(); } }

    /// <summary>The asset's inspection schedules that have not expired.</summary>
    public IInspectionScheduleCollection ActiveInspectionSchedules
    {
      get
      {
        var schedules = new InspectionScheduleCollection { Asset = AssetKey, ActiveOnly = true, CurrentUser = CurrentUser };
        schedules.Load();
        return schedules;
      }
    }

    /// <summary>The schedules, not expired, of the groups the asset belongs to.</summary>
    public IGroupInspectionScheduleCollection ActiveGroupInspectionSchedules
    {
      get
      {
        var schedules = new GroupInspectionScheduleCollection { CurrentUser = CurrentUser };
        schedules.LoadForGroups(GroupKeys());
        return schedules;
      }
    }

    public IUnitMaintenanceScheduleCollection ActiveUnitMaintenanceSchedules
    {
      get
      {
        var schedules = new UnitMaintenanceScheduleCollection { CurrentUser = CurrentUser };
        schedules.LoadActiveForAsset(AssetKey);
        return schedules;
      }
    }

    public IGroupScheduledMaintenanceCollection ActiveGroupMaintenanceSchedules
    {
      get
      {
        var schedules = new GroupScheduledMaintenanceCollection { CurrentUser = CurrentUser };
        schedules.LoadActiveForGroups(GroupKeys());
        return schedules;
      }
    }

    /// <summary>The keys of the groups the asset is a member of.</summary>
    internal List<int> GroupKeys()
    {
      return GroupKeysOf(AssetKey);
    }

    internal static List<int> GroupKeysOf(int asset)
    {
      return DataStore.Table("AssetGroupItem")
        .Where(r => Converter.CastToInt(DataStore.Get(r, "Asset")) == asset)
        .Select(r => Converter.CastToInt(DataStore.Get(r, "AssetGroup"))).Distinct().ToList();
    }

    internal static bool IsActive(StoreRow row)
    {
      object v = DataStore.Get(row, "ExpireDate");
      if (v == null || v is DBNull || Converter.CastToString(v) == "")
        return true;
      return ((DateTime) Converter.ConvertToType(v, typeof(DateTime))).Date >= DateTime.Today;
    }
  }

  /// <summary>A land parcel (property module) an asset may stand on.</summary>
  public interface IParcel : IComponent
  {
    int ParcelKey { get; set; }
    string ParcelID { get; set; }
  }

  public class Parcel : DataComponent, IParcel
  {
    public Parcel() : base("Parcel", "ParcelKey")
    {
    }

    public int ParcelKey { get { return KeyValue; } set { KeyValue = value; } }
    public string ParcelID { get { return Get<string>("ParcelID") ?? ""; } set { SetValue("ParcelID", value); } }
  }

  /// <summary>A part kept as associated with an asset.</summary>
  public interface IAssetAssocPartCollection : IAssetDetails
  {
  }

  public class AssetAssocPart : AssetDetail
  {
    public AssetAssocPart() : base("AssetAssocParts", "AssocPartKey")
    {
    }

    public int AssocPartKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>The inventory part's number, as the part popup hands it back.</summary>
    public string PartNumber
    {
      get { return Get<string>("PartNumber"); }
      set { SetValue("PartNumber", value); }
    }

    public string Description
    {
      get { return Get<string>("Description"); }
      set { SetValue("Description", value); }
    }
  }

  public class AssetAssocPartCollection : AssetDetailCollection<AssetAssocPart>, IAssetAssocPartCollection
  {
  }

  /// <summary>The common inspection records of an asset that come from its service inspections.</summary>
  public class AssetServiceInspectionCollection : AssetDetailCollection<AssetInspection>
  {
    public override Result Load()
    {
      int asset = Asset;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Asset")) == asset
        && AssetInspection.IsServiceSource(Converter.CastToString(DataStore.Get(row, "Source"))));
    }
  }


  /// <summary>What the info viewer adds to inspection schedules: their source and the next one.</summary>
  public partial interface IInspectionSchedule
  {
    string InspectionSource { get; set; }
  }

  public partial interface IInspectionScheduleCollection
  {
    /// <summary>The key of the asset's next (earliest) active inspection schedule; NoDataFound when none.</summary>
    Result GetNextScheduledInspection(ref int scheduleKey, int assetKey);
  }

  public partial class InspectionSchedule
  {
    public string InspectionSource { get { return Get<string>("InspectionSource") ?? ""; } set { SetValue("InspectionSource", value); } }
  }

  public partial class InspectionScheduleCollection
  {
    /// <summary>Loads only the schedules that have not expired.</summary>
    public bool ActiveOnly { get; set; }

    public Result GetNextScheduledInspection(ref int scheduleKey, int assetKey)
    {
      Asset = assetKey;
      ActiveOnly = true;
      Load();
      InspectionSchedule next = this.OrderBy(s => s.ScheduledDateTime).FirstOrDefault();
      if (next == null)
        return Result.NoDataFound;
      scheduleKey = next.InspectionScheduleKey;
      return Result.Success;
    }
  }

  public partial interface IGroupInspectionScheduleCollection
  {
    /// <summary>The earliest active schedule of the asset's groups: its date and inspection type's name; NoDataFound when none.</summary>
    Result GetNextGroupScheduledInspection(ref DateTime scheduled, ref string inspectionType, int assetKey);
  }

  public partial class GroupInspectionScheduleCollection
  {
    internal Result LoadForGroups(List<int> groups)
    {
      return LoadWhere(row => groups.Contains(Converter.CastToInt(DataStore.Get(row, "AssetGroup"))) && Welririx.AssetManagement.Asset.IsActive(row));
    }

    public Result GetNextGroupScheduledInspection(ref DateTime scheduled, ref string inspectionType, int assetKey)
    {
      LoadForGroups(Welririx.AssetManagement.Asset.GroupKeysOf(assetKey));
      GroupInspectionSchedule next = this.OrderBy(s => ScheduledOf(s)).FirstOrDefault();
      if (next == null)
        return Result.NoDataFound;
      scheduled = ScheduledOf(next);
      string moniker = BaseClassUtil.GetAssetInspectionTypeTableMoniker(next.AssetType.AssetType, "S");
      IComponent type = moniker.Length > 0 ? ServerApplication.NewComponent(moniker, CurrentUser) : null;
      if (type != null)
      {
        type.SetProperty("InspectionTypeKey", next.InspectionType);
        Result loaded = type.LoadByKey();
        if (loaded.IsSuccess && !loaded.IsNoDataFound)
          inspectionType = Converter.CastToString(type.GetProperty("InspectionType")) ?? "";
      }
      return Result.Success;
    }
  }

  public partial class GroupInspectionScheduleCollection
  {
    static DateTime ScheduledOf(GroupInspectionSchedule schedule)
    {
      object v = DataStore.Get(DataStore.Find(schedule.TableName, "GroupInspectionScheduleKey", schedule.PrimaryKey), "ScheduledDateTime");
      return v == null || v is DBNull ? NullDefault.DateTimeDefault : (DateTime) Converter.ConvertToType(v, typeof(DateTime));
    }
  }

  public partial interface IUnitMaintenanceScheduleCollection
  {
    /// <summary>The earliest active schedule of the asset: its date and activity code; NoDataFound when none.</summary>
    Result GetNextScheduledMaintenance(ref DateTime scheduled, ref string activityCode, int assetKey);
  }

  public partial class UnitMaintenanceScheduleCollection
  {
    internal Result LoadActiveForAsset(int asset)
    {
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Asset")) == asset && Welririx.AssetManagement.Asset.IsActive(row));
    }

    public Result GetNextScheduledMaintenance(ref DateTime scheduled, ref string activityCode, int assetKey)
    {
      LoadActiveForAsset(assetKey);
      UnitMaintenanceSchedule next = this.OrderBy(s => s.ScheduledDateTime).FirstOrDefault();
      if (next == null)
        return Result.NoDataFound;
      scheduled = next.ScheduledDateTime;
      activityCode = next.Activity.ActivityCode ?? "";
      return Result.Success;
    }
  }

  public partial interface IGroupScheduledMaintenanceCollection
  {
    /// <summary>The earliest active schedule of the asset's groups: its date and activity code; NoDataFound when none.</summary>
    Result GetNextGroupScheduledMaintenance(ref DateTime scheduled, ref string activityCode, int assetKey);
  }

  public partial class GroupScheduledMaintenanceCollection
  {
    internal Result LoadActiveForGroups(List<int> groups)
    {
      return LoadWhere(row => groups.Contains(Converter.CastToInt(DataStore.Get(row, "AssetGroup"))) && Welririx.AssetManagement.Asset.IsActive(row));
    }

    public Result GetNextGroupScheduledMaintenance(ref DateTime scheduled, ref string activityCode, int assetKey)
    {
      LoadActiveForGroups(Welririx.AssetManagement.Asset.GroupKeysOf(assetKey));
      GroupScheduledMaintenance next = this.OrderBy(s => s.ScheduledDateTime).FirstOrDefault();
      if (next == null)
        return Result.NoDataFound;
      scheduled = next.ScheduledDateTime;
      activityCode = next.Activity.ActivityCode ?? "";
      return Result.Success;
    }
  }

  /// <summary>Whether an equipment asset must be given a position at an address.</summary>
  public static class EquipmentAssetPositions
  {
    /// <summary>A position is required when the asset's type has positions set up at the address.</summary>
    public static Result IsPositionRequired(this IEquipmentAsset asset, IAddress address, ref bool required)
    {
      int type = Converter.CastToInt(asset.GetProperty("AssetType.AssetType"));
      int addressKey = address == null ? 0 : address.AddressKey;
      required = DataStore.Table("AssetLocation").Any(r => Converter.CastToInt(DataStore.Get(r, "AssetType")) == type
        && Converter.CastToInt(DataStore.Get(r, "Address")) == addressKey);
      return Result.Success;
    }
  }
}

namespace Welririx.AssetManagement.AssetValuation
{
  public partial interface IAssetValuation
  {
    /// <summary>The date the asset was (or is to be) disposed of.</summary>
    DateTime DisposalDate { get; set; }
  }

  public partial class AssetValuation
  {
    public DateTime DisposalDate { get { return Get<DateTime>("DisposalDate"); } set { SetValue("DisposalDate", value); } }
  }
}
