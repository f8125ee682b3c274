// The components of the segment asset types the pickers serve (the AssetType table's Moniker)
// that hold nothing beyond the asset record itself.
namespace Welririx.AssetManagement.Street
{
  /// <summary>A street segment: an asset record of the segment type, between two ids.</summary>
  public partial class StreetSegment : Asset
  {
  }
}

namespace Welririx.AssetManagement.AgencyDefined
{
  /// <summary>
  /// An agency-defined segment asset: an asset record of the agency's type. Its picker names it
  /// "Welririx.AssetManagement.SegmentAgencyAsset".
  /// </summary>
  [Welririx.Core.MonikerResolution.ComponentMoniker("Welririx.AssetManagement.SegmentAgencyAsset")]
  public partial class SegmentAgencyAsset : Asset
  {
  }
}
