using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Building
{
  /// <summary>
  /// A building asset as the asset controls find it: by its id, with its asset (whose floors and
  /// rooms the control checks) and a floor found by its id within the building.
  /// </summary>
  public partial interface IBuilding : IComponent
  {
    int AssetKey { get; set; }
    string ID { get; set; }
    IAsset Asset { get; }
    IBuildingFloor BuildingFloor { get; }
    /// <summary>Loads the building of the id held; NoDataFound (key 1) when there is none.</summary>
    new Result LoadByID();
  }

  /// <summary>A building: an asset of the building type (96) of the store's Asset table.</summary>
  public partial class Building : DataComponent, IBuilding
  {
    public const int TypeCode = 96;
    BuildingFloor m_Floor;

    public Building() : base("Asset", "AssetKey") { }

    public int AssetKey { get { return KeyValue; } set { KeyValue = value; } }

    public string ID
    {
      get { return Get<string>("ID"); }
      set { SetValue("ID", value); }
    }

    public IAsset Asset { get { return Ref<Welririx.AssetManagement.Asset>("AssetKey"); } }

    /// <summary>A floor of this building, to be found by its FloorID.</summary>
    public IBuildingFloor BuildingFloor
    {
      get
      {
        if (m_Floor == null)
          m_Floor = new BuildingFloor { CurrentUser = CurrentUser };
        m_Floor.Building = AssetKey;
        return m_Floor;
      }
    }

    public new Result LoadByID()
    {
      string id = ID;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        Converter.CastToInt(DataStore.Get(r, "AssetType")) == TypeCode
        && string.Equals(Converter.CastToString(DataStore.Get(r, "ID")), id, StringComparison.OrdinalIgnoreCase));
      if (row == null)
      {
        KeyValue = 1;
        return Result.NoDataFound;
      }
      LoadFrom(row);
      return Result.Success;
    }
  }

  public partial interface IBuildingFloor
  {
    /// <summary>Loads the floor of the FloorID held in the building held; NoDataFound when there is none.</summary>
    new Result LoadByID();
  }

  public partial class BuildingFloor
  {
    public new Result LoadByID()
    {
      string id = FloorID;
      int building = Building;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        Converter.CastToInt(DataStore.Get(r, "Building")) == building
        && string.Equals(Converter.CastToString(DataStore.Get(r, "FloorID")), id, StringComparison.OrdinalIgnoreCase));
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }

  public partial class BuildingRoomCollection
  {
    /// <summary>Loads all rooms of the building, on any floor.</summary>
    internal Result LoadAllOfBuilding()
    {
      int building = Building;
      LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Building")) == building);
      return Count == 0 ? Result.NoDataFound : Result.Success;
    }
  }
}
