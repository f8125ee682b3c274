// The park components the asset controls name (AssetTypeMoniker of AssetControl_*Applet), each an
// asset record of its type, held in the Asset table.
namespace Welririx.AssetManagement.Park
{
  public partial class Park : Asset { }
}
