// Stand-in for the Work Management module's labor and vehicle cost records (Welririx.WorkManagement):
// the hours a labor charge gives over several days, and a vehicle cost row of the VehicleCost table.
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.WorkManagement
{
  public partial interface ILaborCost : IComponent
  {
    IComponentCode JobClassification { get; }
    /// <summary>The hours one day of a charge spread over days takes: hours times the day's share.</summary>
    Result CalculateHoursWorked(double hours, double days, double percentageHours, ref double hoursWorked);
  }

  public partial class LaborCost : DataComponent, ILaborCost
  {
    public LaborCost() : base("LaborCost", "CostKey") { }

    public IComponentCode JobClassification
    {
      get { return new ComponentCode("JobClassification", () => GetValue("JobClassification"), v => SetValue("JobClassification", v)); }
    }

    public Result CalculateHoursWorked(double hours, double days, double percentageHours, ref double hoursWorked)
    {
      return ResourceUsageUtils.CalculateUsagePercentage(hours, days, percentageHours, ref hoursWorked);
    }
  }

  /// <summary>The vehicle a cost row names, by its asset id.</summary>
  public partial interface ICostVehicle : IComponent
  {
    string ID { get; }
  }

  public partial class CostVehicle : DataComponent, ICostVehicle
  {
    public CostVehicle() : base("Asset", "AssetKey") { }
    public string ID { get { return Get<string>("ID"); } }
  }

  public partial interface IVehicleCost : IComponent
  {
    int CostKey { get; set; }
    ICostVehicle Vehicle { get; }
  }

  public partial class VehicleCost : DataComponent, IVehicleCost
  {
    public VehicleCost() : base("VehicleCost", "CostKey")
    {
      DataStore.RegisterReference("VehicleCost", "Vehicle", "Asset");
    }

    public int CostKey { get { return KeyValue; } set { KeyValue = value; } }
    public ICostVehicle Vehicle { get { return Ref<CostVehicle>("Vehicle"); } }
  }
}
