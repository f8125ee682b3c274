// The street components the asset controls name (AssetTypeMoniker of AssetControl_*Applet), each an
// asset record of its type, held in the Asset table.
// A component named otherwise than its lookup views answers to their name (PrettyName), the table
// the lookup's Active/Expired filter reads.
namespace Welririx.AssetManagement.Street
{
  public partial class Bridge : Asset { public override string PrettyName { get { return "StreetBridge"; } } }
  public partial class Culvert : Asset { public override string PrettyName { get { return "StreetCulvert"; } } }
  public partial class Intersection : Asset { public override string PrettyName { get { return "StreetIntersection"; } } }
  public partial class Landscape : Asset { public override string PrettyName { get { return "StreetLandscape"; } } }
  public partial class Sidewalk : Asset { public override string PrettyName { get { return "StreetSidewalk"; } } }
  public partial class StreetAppurtenance : Asset { }
  public partial class StreetSign : Asset { }
  public partial class StreetSignal : Asset { }
  public partial class Support : Asset { public override string PrettyName { get { return "StreetSupport"; } } }
  public partial class Tree : Asset { public override string PrettyName { get { return "StreetTree"; } } }
}
