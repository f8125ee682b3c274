// The plant components the asset controls name (AssetTypeMoniker of AssetControl_*Applet), each an
// asset record of its type, held in the Asset table.
// A component named otherwise than its lookup views answers to their name (PrettyName), the table
// the lookup's Active/Expired filter reads.
namespace Welririx.AssetManagement.Plant
{
  public partial class FluidStorageUnit : Asset { public override string PrettyName { get { return "PlantFluidStorage"; } } }
  public partial class PlantFacility : Asset { }
  public partial class PlantMiscellaneous : Asset { }
}
