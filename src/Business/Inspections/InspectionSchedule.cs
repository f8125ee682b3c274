/*
 * Keeps inspection schedules for single assets and for asset groups, each field backed by the
 * column of its name. The asset schedule list loads the schedules of the asset set in Asset, or
 * only the active ones when ActiveOnly is set, and reports NoDataFound when none match. The group
 * schedule has the same timing fields, but it names a group and an asset type and has no last
 * completion.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// An inspection schedule of one asset: the inspection type (its key in the asset type's
  /// inspection type table), the next scheduled date, the repeat interval and its unit, the last
  /// completion and when the schedule expires.
  /// </summary>
  public partial interface IInspectionSchedule : IComponent
  {
    int InspectionScheduleKey { get; set; }
    IAsset Asset { get; }
    int InspectionType { get; set; }
    DateTime ScheduledDateTime { get; set; }
    /// <summary>
    /// TimeInterval is a count of the unit given as text in IntervalUnitOfMeasure.
    /// </summary>
    int TimeInterval { get; set; }
    string IntervalUnitOfMeasure { get; set; }
    DateTime LastCompletedDateTime { get; set; }
    DateTime ExpireDate { get; set; }
  }

  public partial interface IInspectionScheduleCollection : IComponentCollection
  {
    /// <summary>The asset whose schedules Load reads.</summary>
    int Asset { get; set; }
  }

  public partial class InspectionSchedule : DataComponent, IInspectionSchedule
  {
    public InspectionSchedule() : base("InspectionSchedule", "InspectionScheduleKey")
    {
    }

    /// <summary>
    /// The key is the row's KeyValue, not a column read through Get.
    /// </summary>
    public int InspectionScheduleKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>
    /// Resolves the Asset column as a reference to an Asset row.
    /// </summary>
    public IAsset Asset { get { return Ref<Asset>("Asset"); } }

    public int InspectionType
    {
      get { return Get<int>("InspectionType"); }
      set { SetValue("InspectionType", value); }
    }

    public DateTime ScheduledDateTime
    {
      get { return Get<DateTime>("ScheduledDateTime"); }
      set { SetValue("ScheduledDateTime", value); }
    }

    public int TimeInterval
    {
      get { return Get<int>("TimeInterval"); }
      set { SetValue("TimeInterval", value); }
    }

    public string IntervalUnitOfMeasure
    {
      get { return Get<string>("IntervalUnitOfMeasure"); }
      set { SetValue("IntervalUnitOfMeasure", value); }
    }

    public DateTime LastCompletedDateTime
    {
      get { return Get<DateTime>("LastCompletedDateTime"); }
      set { SetValue("LastCompletedDateTime", value); }
    }

    public DateTime ExpireDate
    {
      get { return Get<DateTime>("ExpireDate"); }
      set { SetValue("ExpireDate", value); }
    }
  }

  public partial class InspectionScheduleCollection : DataComponentCollection<InspectionSchedule>, IInspectionScheduleCollection
  {
    public int Asset { get; set; }

    /// <summary>The asset's schedules (only the unexpired ones when ActiveOnly); NoDataFound when it has none.</summary>
    public override Result Load()
    {
      // Asset and ActiveOnly are copied to locals so the filter uses their values at the time Load
      // is called.
      int asset = Asset;
      bool active = ActiveOnly;
      // The type is named in full because inside this class Asset means the int property. IsActive
      // is handed the raw row and is consulted only when active is true.
      Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Asset")) == asset && (!active || Welririx.AssetManagement.Asset.IsActive(row)));
      // An empty list becomes NoDataFound even when LoadWhere succeeded; otherwise LoadWhere's own
      // result is returned.
      return Count == 0 ? Result.NoDataFound : result;
    }
  }

  /// <summary>An inspection schedule of an asset group, for the group's assets of one type.</summary>
  public partial interface IGroupInspectionSchedule : IComponent
  {
    int GroupInspectionScheduleKey { get; set; }
    IAssetGroup AssetGroup { get; }
    IAssetType AssetType { get; }
    int InspectionType { get; set; }
    DateTime ScheduledDateTime { get; set; }
    int TimeInterval { get; set; }
    string IntervalUnitOfMeasure { get; set; }
    DateTime ExpireDate { get; set; }
  }

  public partial class GroupInspectionSchedule : IGroupInspectionSchedule
  {
    public int GroupInspectionScheduleKey
    {
      // As in the asset schedule, the key is KeyValue.
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>
    /// Both the group and the asset type are references resolved from their columns.
    /// </summary>
    public IAssetGroup AssetGroup { get { return Ref<AssetGroup>("AssetGroup"); } }
    public IAssetType AssetType { get { return Ref<AssetType>("AssetType"); } }

    /// <summary>
    /// Holds a key in the asset type's inspection type table, as in the asset schedule.
    /// </summary>
    public int InspectionType
    {
      get { return Get<int>("InspectionType"); }
      set { SetValue("InspectionType", value); }
    }

    public DateTime ScheduledDateTime
    {
      get { return Get<DateTime>("ScheduledDateTime"); }
      set { SetValue("ScheduledDateTime", value); }
    }

    public int TimeInterval
    {
      get { return Get<int>("TimeInterval"); }
      set { SetValue("TimeInterval", value); }
    }

    public string IntervalUnitOfMeasure
    {
      get { return Get<string>("IntervalUnitOfMeasure"); }
      set { SetValue("IntervalUnitOfMeasure", value); }
    }

    public DateTime ExpireDate
    {
      get { return Get<DateTime>("ExpireDate"); }
      set { SetValue("ExpireDate", value); }
    }
  }
}
