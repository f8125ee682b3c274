// The storm components the asset controls name (AssetTypeMoniker of AssetControl_*Applet), each an
// asset record of its type, held in the Asset table.
// A component named otherwise than its lookup views answers to their name (PrettyName), the table
// the lookup's Active/Expired filter reads.
namespace Welririx.AssetManagement.Storm
{
  public partial class StormBackflowPreventer : Asset { }
  public partial class StormInlet : Asset { }
  public partial class StormLevee : Asset { }
  public partial class StormLiftStation : Asset { }
  public partial class StormManhole : Asset { }
  public partial class StormMeterComponent : Asset { public override string PrettyName { get { return "StormComponent"; } } }
  public partial class StormMeterRegister : Asset { public override string PrettyName { get { return "StormRegister"; } } }
  public partial class StormMiscellaneous : Asset { }
  public partial class StormNode : Asset { }
  public partial class StormPump : Asset { }
  public partial class StormServiceLine : Asset { }
  public partial class StormStorageBasin : Asset { }
  public partial class StormValve : Asset { }
}
