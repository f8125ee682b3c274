// Stand-in for the Resources module's rated resources (Welririx.Resources): job classes, vehicle
// types, fleet and plant equipment types, tools and extra items, each with the rate it costs.
using Welririx.Core.Business;

namespace Welririx.Resources
{
  public partial class JobClassification : DataComponent
  {
    public JobClassification() : base("JobClassification", "JobClassificationKey") { }
    public decimal HourlyRate { get { return Get<decimal>("HourlyRate"); } }
  }

  public partial class VehicleType : DataComponent
  {
    public VehicleType() : base("VehicleType", "VehicleTypeKey") { }
    public decimal Rate { get { return Get<decimal>("Rate"); } }
  }

  public partial class FleetEquipmentType : DataComponent
  {
    public FleetEquipmentType() : base("FleetEquipmentType", "FleetEquipmentTypeKey") { }
    public decimal Rate { get { return Get<decimal>("Rate"); } }
  }

  public partial class PlantEquipmentType : DataComponent
  {
    public PlantEquipmentType() : base("PlantEquipmentType", "PlantEquipmentTypeKey") { }
    public decimal Rate { get { return Get<decimal>("Rate"); } }
  }

  public partial class Tool : DataComponent
  {
    public Tool() : base("Tool", "ToolKey") { }
    public decimal Rate { get { return Get<decimal>("Rate"); } }
  }

  public partial class ExtraItem : DataComponent
  {
    public ExtraItem() : base("ExtraItem", "ExtraItemKey") { }
    public decimal Rate { get { return Get<decimal>("Rate"); } }
  }
}
