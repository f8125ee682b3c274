// The industrial waste components the asset controls name (AssetTypeMoniker of AssetControl_*Applet), each an
// asset record of its type, held in the Asset table.
// A component named otherwise than its lookup views answers to their name (PrettyName), the table
// the lookup's Active/Expired filter reads.
namespace Welririx.AssetManagement.IndWaste
{
  public partial class IndWasteBackflowPreventer : Asset { public override string PrettyName { get { return "IndustrialWasteBackflowPreventer"; } } }
  public partial class IndWasteLiftStation : Asset { public override string PrettyName { get { return "IndustrialWasteLiftStation"; } } }
  public partial class IndWasteMain : Asset { public override string PrettyName { get { return "IndustrialWasteMain"; } } }
  public partial class IndWasteManhole : Asset { public override string PrettyName { get { return "IndustrialWasteManhole"; } } }
  public partial class IndWasteMiscellaneous : Asset { public override string PrettyName { get { return "IndustrialWasteMiscellaneous"; } } }
  public partial class IndWasteNode : Asset { public override string PrettyName { get { return "IndustrialWasteNode"; } } }
  public partial class IndWasteServiceLine : Asset { public override string PrettyName { get { return "IndustrialWasteServiceLine"; } } }
}
