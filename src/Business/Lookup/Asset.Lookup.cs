using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The members every asset has that the lookups and asset controls read: its type, ids,
  /// description, expiry and, for segment-like assets, the types and assets at its two ends.
  /// </summary>
  public partial interface IAsset
  {
    IAssetType AssetType { get; }
    string ID { get; set; }
    string ID2 { get; set; }
    string UnitType { get; set; }
    string UnitDesc { get; set; }
    DateTime ExpireDate { get; set; }
    IEmployee ExpiredBy { get; }
    int ParallelLineNumber { get; set; }
    IAssetType UnitIDType { get; }
    IAsset UnitIDAsset { get; }
    IAssetType UnitID2Type { get; }
    IAsset UnitID2Asset { get; }
    /// <summary>The id as the asset is shown: "ID", or "ID - ID2" for an asset between two others.</summary>
    string GetFormattedAssetID();
  }

  public partial class Asset
  {
    static Asset()
    {
      DataStore.RegisterReference("Asset", "UnitIDType", "AssetType");
      DataStore.RegisterReference("Asset", "UnitID2Type", "AssetType");
      DataStore.RegisterReference("Asset", "UnitIDAsset", "Asset");
      DataStore.RegisterReference("Asset", "UnitID2Asset", "Asset");
      DataStore.RegisterReference("Asset", "ExpiredBy", "Employee");
    }

    public IAssetType AssetType { get { return Ref<AssetType>("AssetType"); } }

    public string ID
    {
      get { return Get<string>("ID"); }
      set { SetValue("ID", value); }
    }

    public string ID2
    {
      get { return Get<string>("ID2"); }
      set { SetValue("ID2", value); }
    }

    public string UnitType
    {
      get { return Get<string>("UnitType"); }
      set { SetValue("UnitType", value); }
    }

    public string UnitDesc
    {
      get { return Get<string>("UnitDesc"); }
      set { SetValue("UnitDesc", value); }
    }

    /// <summary>The date the asset expired; NullDefault.DateTimeDefault while it is active.</summary>
    public DateTime ExpireDate
    {
      get
      {
        object v = GetValue("ExpireDate");
        return v == null || v is DBNull ? NullDefault.DateTimeDefault : (DateTime) Converter.ConvertToType(v, typeof(DateTime));
      }
      set { SetValue("ExpireDate", value == NullDefault.DateTimeDefault ? null : (object) value); }
    }

    public IEmployee ExpiredBy { get { return Ref<Employee>("ExpiredBy"); } }

    public int ParallelLineNumber
    {
      get { return Get<int>("ParallelLineNumber"); }
      set { SetValue("ParallelLineNumber", value); }
    }

    public IAssetType UnitIDType { get { return Ref<AssetType>("UnitIDType"); } }
    public IAsset UnitIDAsset { get { return Ref<Asset>("UnitIDAsset"); } }
    public IAssetType UnitID2Type { get { return Ref<AssetType>("UnitID2Type"); } }
    public IAsset UnitID2Asset { get { return Ref<Asset>("UnitID2Asset"); } }

    public string GetFormattedAssetID()
    {
      string id = ID ?? "";
      return string.IsNullOrEmpty(ID2) ? id : id + " - " + ID2;
    }
  }
}
