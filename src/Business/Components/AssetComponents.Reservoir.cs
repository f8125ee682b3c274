// The reservoir components the asset controls name (AssetTypeMoniker of AssetControl_*Applet), each an
// asset record of its type, held in the Asset table.
namespace Welririx.AssetManagement.Reservoir
{
  public partial class Reservoir : Asset { }
  public partial class ReservoirEmbankment : Asset { }
  public partial class ReservoirInstrument : Asset { }
  public partial class ReservoirMiscellaneous : Asset { }
  public partial class ReservoirSpillway : Asset { }
  public partial class ReservoirStorageBasin : Asset { }
}
