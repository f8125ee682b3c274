using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Search;

namespace Welririx.AssetManagement.Building
{
  /// <summary>
  /// The floors of the building handed in; the grid state goes back with the chosen floor's id
  /// as its key.
  /// </summary>
  public class BuildingFloorPopupApplet : PopupSearchApplet
  {
    public Result InitView(IBuilding building)
    {
      SaveStateValue("Building", building.AssetKey);
      return OpenPopup(PagePath + "/Building/BuildingFloorPopup.aspx");
    }

    protected override DBOperativeCollection HiddenFilters()
    {
      var filters = new DBOperativeCollection();
      filters.Add(new IDOperativeByCommonID("AssetManagement", "BuildingFloor.Building", GetStateValue("Building")));
      return filters;
    }
  }

  /// <summary>
  /// The rooms of the building handed in, on its floor when one was found (else all its rooms);
  /// the grid state goes back with the chosen room's id as its key.
  /// </summary>
  public class BuildingRoomPopupApplet : PopupSearchApplet
  {
    public Result InitView(IBuilding building)
    {
      SaveStateValue("Building", building.AssetKey);
      SaveStateValue("Floor", building.BuildingFloor.FloorDetailKey);
      return OpenPopup(PagePath + "/Building/BuildingRoomPopup.aspx");
    }

    protected override DBOperativeCollection HiddenFilters()
    {
      var filters = new DBOperativeCollection();
      filters.Add(new IDOperativeByCommonID("AssetManagement", "BuildingRoom.Building", GetStateValue("Building")));
      if (Converter.CastToInt(GetStateValue("Floor")) > 1)
        filters.Add(new IDOperativeByCommonID("AssetManagement", "BuildingRoom.BuildingFloor", GetStateValue("Floor")));
      return filters;
    }
  }
}
