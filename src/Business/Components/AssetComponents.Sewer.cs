// The sewer components the asset controls name (AssetTypeMoniker of AssetControl_*Applet), each an
// asset record of its type, held in the Asset table.
namespace Welririx.AssetManagement.Sewer
{
  public partial class SewerBackflowPreventer : Asset { }
  public partial class SewerLiftStation : Asset { }
  public partial class SewerManhole : Asset { }
  public partial class SewerMeterComponent : Asset { }
  public partial class SewerMeterRegister : Asset { }
  public partial class SewerMiscellaneous : Asset { }
  public partial class SewerNode : Asset { }
  public partial class SewerPump : Asset { }
  public partial class SewerServiceLine : Asset { }
  public partial class SewerTreatmentPlant : Asset { }
  public partial class SewerValve : Asset { }
}
