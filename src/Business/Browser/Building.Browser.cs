using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Building
{
  /// <summary>A floor of a building: a row of BuildingFloor with the building's asset key.</summary>
  public partial interface IBuildingFloor : IComponent
  {
    int FloorDetailKey { get; set; }
    string FloorID { get; set; }
    int Building { get; set; }
  }

  public partial class BuildingFloor : DataComponent, IBuildingFloor
  {
    public BuildingFloor() : base("BuildingFloor", "FloorDetailKey") { }

    public int FloorDetailKey { get { return KeyValue; } set { KeyValue = value; } }
    public string FloorID { get { return Get<string>("FloorID"); } set { SetValue("FloorID", value); } }
    public int Building { get { return Get<int>("Building"); } set { SetValue("Building", value); } }
  }

  /// <summary>The floors of one building.</summary>
  public partial interface IBuildingFloorCollection : IComponentCollection
  {
    int Building { get; set; }
  }

  public partial class BuildingFloorCollection : DataComponentCollection<BuildingFloor>, IBuildingFloorCollection
  {
    public int Building { get; set; }

    public override Result Load()
    {
      int building = Building;
      LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Building")) == building);
      return Count == 0 ? Result.NoDataFound : Result.Success;
    }
  }

  /// <summary>A room of a building, on one of its floors or on none (floor key 1 or less).</summary>
  public partial interface IBuildingRoom : IComponent
  {
    int RoomDetailKey { get; set; }
    string RoomID { get; set; }
    int Building { get; set; }
    IBuildingFloor Floor { get; }
  }

  public partial class BuildingRoom : DataComponent, IBuildingRoom
  {
    public BuildingRoom() : base("BuildingRoom", "RoomDetailKey") { }

    public int RoomDetailKey { get { return KeyValue; } set { KeyValue = value; } }
    public string RoomID { get { return Get<string>("RoomID"); } set { SetValue("RoomID", value); } }
    public int Building { get { return Get<int>("Building"); } set { SetValue("Building", value); } }
    public IBuildingFloor Floor { get { return Ref<BuildingFloor>("BuildingFloor"); } }
  }

  /// <summary>The rooms of one building on one floor (a floor key of 1: rooms with no floor), or on any floor when none is set.</summary>
  public partial interface IBuildingRoomCollection : IComponentCollection
  {
    int Building { get; set; }
    int Floor { get; set; }
  }

  public partial class BuildingRoomCollection : DataComponentCollection<BuildingRoom>, IBuildingRoomCollection
  {
    public int Building { get; set; }
    public int Floor { get; set; }

    public override Result Load()
    {
      int building = Building, floor = Floor;
      LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Building")) == building
        && (floor == 0 || (floor > 1 ? Converter.CastToInt(DataStore.Get(row, "BuildingFloor")) == floor : Converter.CastToInt(DataStore.Get(row, "BuildingFloor")) <= 1)));
      return Count == 0 ? Result.NoDataFound : Result.Success;
    }
  }
}
