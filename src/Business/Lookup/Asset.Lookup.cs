using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;
using Welririx.AssetManagement.Building;
using Welririx.Property;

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
    string ParallelLineNumber { get; set; }
    IAssetType UnitIDType { get; }
    IAsset UnitIDAsset { get; }
    IAssetType UnitID2Type { get; }
    IAsset UnitID2Asset { get; }
    /// <summary>The id as the asset is shown: "ID", or "ID - ID2" for an asset between two others.</summary>
    string GetFormattedAssetID();
    /// <summary>The address the asset is at.</summary>
    IAddress Address { get; }
    /// <summary>The floors of a building asset.</summary>
    IBuildingFloorCollection BuildingFloors { get; }
    /// <summary>The rooms of a building asset, on all its floors.</summary>
    IBuildingRoomCollection BuildingRooms { get; }
    /// <summary>Loads the asset of the ID and asset type held; NoDataFound when none or several match.</summary>
    Result LoadAssetByIDandType();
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

    public string ParallelLineNumber
    {
      get { return Get<string>("ParallelLineNumber"); }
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
  

    public IBuildingFloorCollection BuildingFloors
    {
      get
      {
        var floors = new BuildingFloorCollection { CurrentUser = CurrentUser, Building = AssetKey };
        floors.Load();
        return floors;
      }
    }

    public IBuildingRoomCollection BuildingRooms
    {
      get
      {
        var rooms = new BuildingRoomCollection { CurrentUser = CurrentUser, Building = AssetKey };
        rooms.LoadAllOfBuilding();
        return rooms;
      }
    }

    public Result LoadAssetByIDandType()
    {
      string id = ID;
      int type = AssetType.AssetType;
      var rows = DataStore.Table(TableName).Where(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "ID")), id, StringComparison.OrdinalIgnoreCase)
        && Converter.CastToInt(DataStore.Get(r, "AssetType")) == type).Take(2).ToList();
      if (rows.Count != 1)
        return Result.NoDataFound;
      LoadFrom(rows[0]);
      return Result.Success;
    }
  }
}
