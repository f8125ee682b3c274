/*
 * Keeps an inspection's log entries as rows of the AssetInspectionLog table keyed by
 * AssetInspLogKey, with the inspection, author and log type resolved from their columns. The list
 * reads only the entries of the inspection set in AssetInspNum and then orders them by start time,
 * so AssetInspNum must be set before Load.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// An entry of an inspection's log: the inspection (its common record), the type (code of
  /// AssetInspectionLogType), the period, who wrote it and comments; a row of AssetInspectionLog.
  /// </summary>
  public partial interface IAssetInspectionLog : IComponent
  {
    int AssetInspLogKey { get; set; }
    IAssetInspection AssetInspNum { get; }
    ILoadableCode LogType { get; }
    IEmployee LogBy { get; }
    DateTime LogFromDateTime { get; set; }
    DateTime LogToDateTime { get; set; }
    string Comments { get; set; }
    string AddedBy { get; set; }
    new DateTime AddedDateTime { get; set; }
    string LastModifiedBy { get; set; }
    DateTime LastModifiedDateTime { get; set; }
  }

  public partial class AssetInspectionLog : DataComponent, IAssetInspectionLog
  {
    /// <summary>
    /// Maps the three reference columns to the tables they hold keys of; this runs on every
    /// construction.
    /// </summary>
    public AssetInspectionLog() : base("AssetInspectionLog", "AssetInspLogKey")
    {
      DataStore.RegisterReference("AssetInspectionLog", "AssetInspNum", "AssetInspection");
      DataStore.RegisterReference("AssetInspectionLog", "LogBy", "Employee");
      DataStore.RegisterReference("AssetInspectionLog", "LogType", "AssetInspectionLogType");
    }

    /// <summary>
    /// The key is the row's KeyValue, not a column read through Get.
    /// </summary>
    public int AssetInspLogKey { get { return KeyValue; } set { KeyValue = value; } }
    public IAssetInspection AssetInspNum { get { return Ref<AssetInspection>("AssetInspNum"); } }
    /// <summary>
    /// A new code wrapper on each read, over the LogType column and the AssetInspectionLogType
    /// table.
    /// </summary>
    public ILoadableCode LogType { get { return new LoadableCode("AssetInspectionLogType", () => GetValue("LogType"), v => SetValue("LogType", v)); } }
    public IEmployee LogBy { get { return Ref<Employee>("LogBy"); } }
    public DateTime LogFromDateTime { get { return Get<DateTime>("LogFromDateTime"); } set { SetValue("LogFromDateTime", value); } }
    public DateTime LogToDateTime { get { return Get<DateTime>("LogToDateTime"); } set { SetValue("LogToDateTime", value); } }
    /// <summary>
    /// Unlike the cost comments, this can return null.
    /// </summary>
    public string Comments { get { return Get<string>("Comments"); } set { SetValue("Comments", value); } }
    public string AddedBy { get { return Get<string>("AddedBy"); } set { SetValue("AddedBy", value); } }
    /// <summary>
    /// new hides the inherited AddedDateTime, so code holding the entry as its base type reaches
    /// the base member instead of this column.
    /// </summary>
    public new DateTime AddedDateTime { get { return Get<DateTime>("AddedDateTime"); } set { SetValue("AddedDateTime", value); } }
    public string LastModifiedBy { get { return Get<string>("LastModifiedBy"); } set { SetValue("LastModifiedBy", value); } }
    public DateTime LastModifiedDateTime { get { return Get<DateTime>("LastModifiedDateTime"); } set { SetValue("LastModifiedDateTime", value); } }
  }

  /// <summary>The log entries of one inspection (AssetInspNum, its common key), oldest first.</summary>
  public partial interface IAssetInspectionLogCollection : IComponentCollection
  {
    int AssetInspNum { get; set; }
  }

  public partial class AssetInspectionLogCollection : DataComponentCollection<AssetInspectionLog>, IAssetInspectionLogCollection
  {
    public int AssetInspNum { get; set; }

    public override Result Load()
    {
      // Copied into a local so the filter compares against the value AssetInspNum had when Load
      // was called.
      int inspection = AssetInspNum;
      Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "AssetInspNum")) == inspection);
      // Sorts whatever was loaded, even when result is not Success; List.Sort is not stable, so
      // entries with equal start times may come in any order.
      Items.Sort((a, b) => a.LogFromDateTime.CompareTo(b.LogFromDateTime));
      return result;
    }
  }
}
