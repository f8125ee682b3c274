// The water components the asset controls name (AssetTypeMoniker of AssetControl_*Applet), each an
// asset record of its type, held in the Asset table.
// A component named otherwise than its lookup views answers to their name (PrettyName), the table
// the lookup's Active/Expired filter reads.
namespace Welririx.AssetManagement.Water
{
  public partial class WaterBackflowPreventer : Asset { }
  public partial class WaterMeterComponent : Asset { public override string PrettyName { get { return "WaterComponent"; } } }
  public partial class WaterMeterRegister : Asset { public override string PrettyName { get { return "WaterRegister"; } } }
  public partial class WaterMiscellaneous : Asset { }
  public partial class WaterNode : Asset { }
  public partial class WaterPumpStation : Asset { }
  public partial class WaterServiceLine : Asset { }
  public partial class WaterStorageUnit : Asset { }
  public partial class WaterTreatmentPlant : Asset { }
  public partial class WaterWell : Asset { }
}
