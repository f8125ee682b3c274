// The rail components the asset controls name (AssetTypeMoniker of AssetControl_*Applet), each an
// asset record of its type, held in the Asset table.
namespace Welririx.AssetManagement.Railway
{
  public partial class RailAppurtenance : Asset { }
  public partial class RailBridge : Asset { }
  public partial class RailCrossing : Asset { }
  public partial class RailSegment : Asset { }
  public partial class RailSign : Asset { }
  public partial class RailSignal : Asset { }
  public partial class RailStation : Asset { }
  public partial class RailYard : Asset { }
}
