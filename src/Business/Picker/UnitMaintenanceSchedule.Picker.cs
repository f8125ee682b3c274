using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The asset pickers set the asset they found on the schedule by its property path ("Asset"):
  /// the schedule then refers to that asset; a building picker sets its floor and room too.
  /// </summary>
  public partial class UnitMaintenanceSchedule : IComponent
  {
    /// <summary>The floor of the building asset the schedule is for, that a building picker sets.</summary>
    public Building.IBuildingFloor BuildingFloor { get { return Ref<Building.BuildingFloor>("BuildingFloor"); } }

    /// <summary>The room on that floor, that a building picker sets.</summary>
    public Building.IBuildingRoom BuildingRoom { get { return Ref<Building.BuildingRoom>("BuildingRoom"); } }

    /// <summary>The stretch of a linear asset (a roadway) the schedule is for, that a linear picker sets.</summary>
    public double LinearFromFeet { get { return Get<double>("LinearFromFeet"); } set { SetValue("LinearFromFeet", value); } }
    public double LinearFromMeters { get { return Get<double>("LinearFromMeters"); } set { SetValue("LinearFromMeters", value); } }
    public double LinearToFeet { get { return Get<double>("LinearToFeet"); } set { SetValue("LinearToFeet", value); } }
    public double LinearToMeters { get { return Get<double>("LinearToMeters"); } set { SetValue("LinearToMeters", value); } }

    Result IComponent.SetProperty(string path, object value)
    {
      IAsset asset = value as IAsset;
      if (path != "Asset" || asset == null)
        return SetProperty(path, value);
      Asset.AssetKey = asset.AssetKey;
      return Asset.LoadByKey();
    }
  }
}
