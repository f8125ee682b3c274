using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A code of a code table that can be checked against its table (a log type).
  /// </summary>
  public partial interface ILoadableCode : IComponentCode
  {
    /// <summary>Success when the code is empty or in its table; NoDataFound otherwise.</summary>
    Result Load();
  }

  public partial class LoadableCode : ComponentCode, ILoadableCode
  {
    readonly string m_Table;

    public LoadableCode(string codeTable, Func<object> get, Action<object> set) : base(codeTable, get, set)
    {
      m_Table = codeTable;
    }

    public Result Load()
    {
      if (string.IsNullOrEmpty(Code))
        return Result.Success;
      return DataStore.Find(m_Table, "Code", Code) == null ? Result.NoDataFound : Result.Success;
    }
  }

  /// <summary>
  /// An entry of an asset's log: its type (code of AssetLogType), the period it covers, who wrote
  /// it and comments; a row of AssetLog.
  /// </summary>
  public partial interface IAssetLog : IComponent
  {
    int AssetLogKey { get; set; }
    IAsset AssetKey { get; }
    ILoadableCode LogType { get; }
    IEmployee LogBy { get; }
    DateTime LogFromDateTime { get; set; }
    DateTime LogToDateTime { get; set; }
    string Comments { get; set; }
    string AddedBy { get; set; }
    DateTime AddedDateTime { get; set; }
    string LastModifiedBy { get; set; }
    DateTime LastModifiedDateTime { get; set; }
  }

  public partial class AssetLog : DataComponent, IAssetLog
  {
    public AssetLog() : base("AssetLog", "AssetLogKey")
    {
      DataStore.RegisterReference("AssetLog", "AssetKey", "Asset");
      DataStore.RegisterReference("AssetLog", "LogBy", "Employee");
      DataStore.RegisterReference("AssetLog", "LogType", "AssetLogType");
      // A new entry holds the null default key, as the platform's new components do.
      AssetLogKey = NullDefault.IntDefault;
    }

    public int AssetLogKey { get { return KeyValue; } set { KeyValue = value; } }
    public IAsset AssetKey { get { return Ref<Asset>("AssetKey"); } }
    public ILoadableCode LogType { get { return new LoadableCode("AssetLogType", () => GetValue("LogType"), v => SetValue("LogType", v)); } }
    public IEmployee LogBy { get { return Ref<Employee>("LogBy"); } }
    public DateTime LogFromDateTime { get { return Get<DateTime>("LogFromDateTime"); } set { SetValue("LogFromDateTime", value); } }
    public DateTime LogToDateTime { get { return Get<DateTime>("LogToDateTime"); } set { SetValue("LogToDateTime", value); } }
    public string Comments { get { return Get<string>("Comments"); } set { SetValue("Comments", value); } }
    public string AddedBy { get { return Get<string>("AddedBy"); } set { SetValue("AddedBy", value); } }
    public DateTime AddedDateTime { get { return Get<DateTime>("AddedDateTime"); } set { SetValue("AddedDateTime", value); } }
    public string LastModifiedBy { get { return Get<string>("LastModifiedBy"); } set { SetValue("LastModifiedBy", value); } }
    public DateTime LastModifiedDateTime { get { return Get<DateTime>("LastModifiedDateTime"); } set { SetValue("LastModifiedDateTime", value); } }
  }

  /// <summary>The log entries of one asset (AssetKey), oldest first.</summary>
  public partial interface IAssetLogCollection : IComponentCollection
  {
    int AssetKey { get; set; }
  }

  public partial class AssetLogCollection : DataComponentCollection<AssetLog>, IAssetLogCollection
  {
    public int AssetKey { get; set; }

    public override Result Load()
    {
      int asset = AssetKey;
      Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "AssetKey")) == asset);
      Items.Sort((a, b) => a.LogFromDateTime.CompareTo(b.LogFromDateTime));
      return result;
    }
  }
}
