using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.UsageArea
{
  /// <summary>A usage area: an asset of the usage area type (109) that other assets are used in, found by its id.</summary>
  public interface IUsageArea : IComponent
  {
    int AssetKey { get; set; }
    string ID { get; set; }
    /// <summary>Loads the usage area of the id held; NoDataFound when there is none.</summary>
    new Result LoadByID();
  }

  public class UsageArea : DataComponent, IUsageArea
  {
    public const int TypeCode = 109;

    public UsageArea() : base("Asset", "AssetKey")
    {
    }

    public int AssetKey { get { return KeyValue; } set { KeyValue = value; } }

    public string ID
    {
      get { return Get<string>("ID") ?? ""; }
      set { SetValue("ID", value); }
    }

    public override Result LoadByID()
    {
      string id = ID;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        Converter.CastToInt(DataStore.Get(r, "AssetType")) == TypeCode
        && string.Equals(Converter.CastToString(DataStore.Get(r, "ID")), id, StringComparison.OrdinalIgnoreCase));
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}

namespace Welririx.AssetManagement
{
  using Welririx.AssetManagement.UsageArea;

  /// <summary>A time an asset was used in a usage area: installed, and removed when it left it.</summary>
  public interface IUsageAreaHistory : IComponent
  {
    int AreaHistoryKey { get; set; }
    IAsset Asset { get; }
    IUsageArea UsageArea { get; }
    DateTime InstalledDate { get; set; }
    /// <summary>NullDefault.DateTimeDefault while the asset is still in the area.</summary>
    DateTime RemovedDate { get; set; }
    string Comments { get; set; }
  }

  /// <summary>An asset's usage area history.</summary>
  public interface IUsageAreaHistoryCollection : IComponentCollection
  {
    /// <summary>The asset whose history Load reads.</summary>
    int Asset { get; set; }
  }

  public class UsageAreaHistory : AssetDetail, IUsageAreaHistory
  {
    static UsageAreaHistory()
    {
      DataStore.RegisterReference("UsageAreaHistory", "UsageArea", "Asset");
    }

    public UsageAreaHistory() : base("UsageAreaHistory", "AreaHistoryKey")
    {
    }

    public int AreaHistoryKey { get { return KeyValue; } set { KeyValue = value; } }

    public IUsageArea UsageArea { get { return Ref<UsageArea.UsageArea>("UsageArea"); } }

    DateTime DateOf(string column)
    {
      object v = GetValue(column);
      return v == null || Converter.CastToString(v).Length == 0 ? NullDefault.DateTimeDefault : Get<DateTime>(column);
    }

    void SetDate(string column, DateTime value)
    {
      SetValue(column, value == NullDefault.DateTimeDefault ? null : (object) value);
    }

    public DateTime InstalledDate { get { return DateOf("InstalledDate"); } set { SetDate("InstalledDate", value); } }
    public DateTime RemovedDate { get { return DateOf("RemovedDate"); } set { SetDate("RemovedDate", value); } }
    public string Comments { get { return Get<string>("Comments"); } set { SetValue("Comments", value); } }
  }

  public class UsageAreaHistoryCollection : DataComponentCollection<UsageAreaHistory>, IUsageAreaHistoryCollection
  {
    public int Asset { get; set; }

    /// <summary>Loads the asset's history, the latest installed first.</summary>
    public override Result Load()
    {
      int asset = Asset;
      Result result = LoadWhere(r => Converter.CastToInt(DataStore.Get(r, "Asset")) == asset);
      Items.Sort((a, b) => b.InstalledDate.CompareTo(a.InstalledDate));
      return result;
    }
  }
}
