using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>What the inspection update viewer takes from an asset type: the applet that creates its inspections.</summary>
  public partial interface IAssetType
  {
    /// <summary>The applet that creates one of the type's service inspections (a duplicate, from a copy).</summary>
    string InspectionCreateAppletMoniker { get; }
  }

  public partial class AssetType
  {
    public string InspectionCreateAppletMoniker { get { return Get<string>("InspectionCreateAppletMoniker"); } }
  }
}
