/*
 * Maps the floors and rooms of a building, each a DataComponent row that carries the building's
 * asset key as a plain int. The floor and room collections are filtered in memory by LoadWhere on
 * the Building key and, for rooms, on the floor key. Both keys come from properties that must be
 * set before Load. Both Load methods report NoDataFound when nothing matches and Success
 * otherwise.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Building
{
  /// <summary>A floor of a building: a row of BuildingFloor with the building's asset key, and what the browser's floor page shows of it.</summary>
  public partial interface IBuildingFloor : IComponent
  {
    int FloorDetailKey { get; set; }
    string FloorID { get; set; }
    int Building { get; set; }
    string Description { get; set; }
    double AreaSize { get; set; }
    string AreaUOM { get; set; }
    string BuildingUse { get; set; }
    string ConstructionType { get; set; }
  }

  public partial class BuildingFloor : DataComponent, IBuildingFloor
  {
    public BuildingFloor() : base("BuildingFloor", "FloorDetailKey") { }

    public int FloorDetailKey { get { return KeyValue; } set { KeyValue = value; } }
    public string FloorID { get { return Get<string>("FloorID"); } set { SetValue("FloorID", value); } }
    /// <summary>
    /// Building is the building asset's key stored as an int; no reference to the asset is built
    /// from it.
    /// </summary>
    public int Building { get { return Get<int>("Building"); } set { SetValue("Building", value); } }
    public string Description { get { return Get<string>("Description"); } set { SetValue("Description", value); } }
    public double AreaSize { get { return Get<double>("AreaSize"); } set { SetValue("AreaSize", value); } }
    public string AreaUOM { get { return Get<string>("AreaUOM"); } set { SetValue("AreaUOM", value); } }
    public string BuildingUse { get { return Get<string>("BuildingUse"); } set { SetValue("BuildingUse", value); } }
    public string ConstructionType { get { return Get<string>("ConstructionType"); } set { SetValue("ConstructionType", value); } }
  }

  /// <summary>The floors of one building.</summary>
  public partial interface IBuildingFloorCollection : IComponentCollection
  {
    int Building { get; set; }
  }

  public partial class BuildingFloorCollection : DataComponentCollection<BuildingFloor>, IBuildingFloorCollection
  {
    /// <summary>
    /// Building is a plain auto-property, not a column; it only feeds the filter in Load.
    /// </summary>
    public int Building { get; set; }

    public override Result Load()
    {
      // The key is copied to a local so the filter compares against the value Building had when
      // Load was called.
      int building = Building;
      LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Building")) == building);
      // The status comes from the count alone: if the building has no floor the result is
      // NoDataFound, and one or more floors give Success.
      return Count == 0 ? Result.NoDataFound : Result.Success;
    }
  }

  /// <summary>A room of a building, on one of its floors or on none (floor key 1 or less), and what the browser's room page shows of it.</summary>
  public partial interface IBuildingRoom : IComponent
  {
    int RoomDetailKey { get; set; }
    string RoomID { get; set; }
    int Building { get; set; }
    IBuildingFloor Floor { get; }
    string RoomType { get; set; }
    string BuildingUse { get; set; }
    string CeilingType { get; set; }
    double CeilingHeight { get; set; }
    double Depth { get; set; }
    double Width { get; set; }
    double AreaSize { get; set; }
    string AreaUOM { get; set; }
    string ConstructionType { get; set; }
    string FloorType { get; set; }
    int MaxOccupancy { get; set; }
    string Description { get; set; }
  }

  public partial class BuildingRoom : DataComponent, IBuildingRoom
  {
    public BuildingRoom() : base("BuildingRoom", "RoomDetailKey") { }

    public int RoomDetailKey { get { return KeyValue; } set { KeyValue = value; } }
    public string RoomID { get { return Get<string>("RoomID"); } set { SetValue("RoomID", value); } }
    public int Building { get { return Get<int>("Building"); } set { SetValue("Building", value); } }
    /// <summary>
    /// Floor comes from the BuildingFloor column, the same column the room collection filters on,
    /// while Building stays a bare int.
    /// </summary>
    public IBuildingFloor Floor { get { return Ref<BuildingFloor>("BuildingFloor"); } }
    public string RoomType { get { return Get<string>("RoomType"); } set { SetValue("RoomType", value); } }
    public string BuildingUse { get { return Get<string>("BuildingUse"); } set { SetValue("BuildingUse", value); } }
    public string CeilingType { get { return Get<string>("CeilingType"); } set { SetValue("CeilingType", value); } }
    public double CeilingHeight { get { return Get<double>("CeilingHeight"); } set { SetValue("CeilingHeight", value); } }
    public double Depth { get { return Get<double>("Depth"); } set { SetValue("Depth", value); } }
    public double Width { get { return Get<double>("Width"); } set { SetValue("Width", value); } }
    public double AreaSize { get { return Get<double>("AreaSize"); } set { SetValue("AreaSize", value); } }
    public string AreaUOM { get { return Get<string>("AreaUOM"); } set { SetValue("AreaUOM", value); } }
    public string ConstructionType { get { return Get<string>("ConstructionType"); } set { SetValue("ConstructionType", value); } }
    public string FloorType { get { return Get<string>("FloorType"); } set { SetValue("FloorType", value); } }
    public int MaxOccupancy { get { return Get<int>("MaxOccupancy"); } set { SetValue("MaxOccupancy", value); } }
    public string Description { get { return Get<string>("Description"); } set { SetValue("Description", value); } }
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
      // Both keys are copied to locals so that later changes to the properties do not reach the
      // filter.
      int building = Building, floor = Floor;
      // Floor 0 keeps every floor. Above 1, the row's BuildingFloor must equal it. At 1 or less,
      // the filter keeps rows whose BuildingFloor is 1 or less, which are the rooms with no floor.
      // For Building 12, Floor 0 gives all its rooms, Floor 5 gives those on floor 5, and Floor 1
      // gives those with floor key 0 or 1.
      LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Building")) == building
        && (floor == 0 || (floor > 1 ? Converter.CastToInt(DataStore.Get(row, "BuildingFloor")) == floor : Converter.CastToInt(DataStore.Get(row, "BuildingFloor")) <= 1)));
      // As with floors, the result is NoDataFound when no room matches.
      return Count == 0 ? Result.NoDataFound : Result.Success;
    }
  }
}
