using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  // AssetInspectionSource (where an inspection was made) is shared with the Resource Manager's
  // schedules, so the stand-in of that module declares it.

  /// <summary>
  /// The common record of an inspection of any asset type: it points at the inspection that the
  /// asset type's own inspection table holds (by asset type, source and inspection number) and
  /// repeats what the open-inspection lists show (type, asset, dates, assignee).
  /// </summary>
  public partial interface IAssetInspection : IComponent
  {
    int CommonInspectionKey { get; set; }
    /// <summary>The key of the inspection in its asset type's inspection table.</summary>
    int InspectionNumber { get; set; }
    AssetInspectionSource Source { get; set; }
    IAssetType AssetType { get; set; }
    IAsset Asset { get; }
    string InspectionType { get; set; }
    DateTime ScheduledDateTime { get; set; }
    DateTime CompletedDateTime { get; set; }
    Result Load(DBOperativeCollection operatives);
  }

  public partial interface IAssetInspectionCollection : IComponentCollection
  {
    Result Load(DBOperativeCollection operatives);
  }

  public partial class AssetInspection : DataComponent, IAssetInspection
  {
    public AssetInspection() : base("AssetInspection", "CommonInspectionKey")
    {
    }

    /// <summary>True for a service inspection source given by name or first letter ("S", "service").</summary>
    public static bool IsServiceSource(string source)
    {
      return !string.IsNullOrEmpty(source) && char.ToUpperInvariant(source[0]) == (char) AssetInspectionSource.Service;
    }

    public int CommonInspectionKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public int InspectionNumber
    {
      get { return Get<int>("InspectionNumber"); }
      set { SetValue("InspectionNumber", value); }
    }

    public AssetInspectionSource Source
    {
      get
      {
        string s = Get<string>("Source");
        return string.IsNullOrEmpty(s) ? AssetInspectionSource.Service : (AssetInspectionSource) char.ToUpperInvariant(s[0]);
      }
      set { SetValue("Source", ((char) value).ToString()); }
    }

    /// <summary>The asset type; one set replaces the type the record refers to.</summary>
    public IAssetType AssetType
    {
      get { return Ref<AssetType>("AssetType"); }
      set
      {
        IAssetType type = Ref<AssetType>("AssetType");
        if (value == null || !type.CopyFrom(value).IsSuccess)
          type.AssetType = value == null ? 0 : value.AssetType;
      }
    }

    public IAsset Asset { get { return Ref<Asset>("Asset"); } }

    public string InspectionType
    {
      get { return Get<string>("InspectionType"); }
      set { SetValue("InspectionType", value); }
    }

    public DateTime ScheduledDateTime
    {
      get { return Get<DateTime>("ScheduledDateTime"); }
      set { SetValue("ScheduledDateTime", value); }
    }

    /// <summary>When the inspection was completed; none (the null default) is kept as no value, which
    /// the open-inspection lists and calendars look for.</summary>
    public DateTime CompletedDateTime
    {
      get { return Get<DateTime>("CompletedDateTime"); }
      set { SetValue("CompletedDateTime", value == NullDefault.DateTimeDefault ? null : (object) value); }
    }

    /// <summary>
    /// Loads the record by its asset type, source and inspection number when no common key is
    /// set, else by the key.
    /// </summary>
    public override Result Load()
    {
      if (CommonInspectionKey > 0)
        return LoadByKey();
      var ops = new DBOperativeCollection();
      ops.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.AssetType", ComparisonOperator.EqualTo, AssetType.AssetType));
      ops.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Source", ComparisonOperator.EqualTo, ((char) Source).ToString()));
      ops.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.InspectionNumber", ComparisonOperator.EqualTo, InspectionNumber));
      return Load(ops);
    }

    /// <summary>Loads the first record that matches the operatives; NoDataFound when none does.</summary>
    public Result Load(DBOperativeCollection operatives)
    {
      var rows = Query.Select(TableName, operatives);
      if (rows.Count == 0)
        return Result.NoDataFound;
      LoadFrom(rows[0]);
      return Result.Success;
    }
  }

  public partial class AssetInspectionCollection : DataComponentCollection<AssetInspection>, IAssetInspectionCollection
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }
}
