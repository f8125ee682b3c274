// Stand-in for the Resource Manager module's schedules (Welririx.ResourcesManager.Scheduling), for
// the inspection update viewer: the resources booked for one inspection (its number and asset type).
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.ResourcesManager.Scheduling
{
  public partial interface IEmployeeScheduleCollection { int Inspection { get; set; } int AssetType { get; set; } }
  public partial interface IVehicleScheduleCollection { int Inspection { get; set; } int AssetType { get; set; } }
  public partial interface IFleetEquipmentScheduleCollection { int Inspection { get; set; } int AssetType { get; set; } }
  public partial interface IPlantEquipmentScheduleCollection { int Inspection { get; set; } int AssetType { get; set; } }

  public abstract partial class ResourceScheduleCollection<T>
  {
    /// <summary>The inspection (its number) whose schedules Load reads; 0 for all schedules.</summary>
    public int Inspection { get; set; }
    /// <summary>The asset type of that inspection.</summary>
    public int AssetType { get; set; }

    /// <summary>The schedules of the inspection of the asset type, or all when no inspection is set.</summary>
    protected Result LoadForInspection()
    {
      int inspection = Inspection;
      int assetType = AssetType;
      if (inspection <= 0)
        return LoadWhere(r => true);
      return LoadWhere(r => Converter.CastToInt(DataStore.Get(r, "Inspection")) == inspection
        && Converter.CastToInt(DataStore.Get(r, "AssetType")) == assetType);
    }
  }

  public partial class EmployeeScheduleCollection { public override Result Load() { return LoadForInspection(); } }
  public partial class VehicleScheduleCollection { public override Result Load() { return LoadForInspection(); } }
  public partial class FleetEquipmentScheduleCollection { public override Result Load() { return LoadForInspection(); } }
  public partial class PlantEquipmentScheduleCollection { public override Result Load() { return LoadForInspection(); } }
}
