// The components of asset types the module configures (the AssetType table's Moniker) that hold
// nothing beyond the asset record itself.
namespace Welririx.AssetManagement.Water
{
  /// <summary>A water valve: an asset record of the valve type.</summary>
  public partial class WaterValve : Asset
  {
  }

  /// <summary>A water pump: an asset record of the pump type.</summary>
  public partial class WaterPump : Asset
  {
  }
}

namespace Welririx.AssetManagement.Street
{
  /// <summary>A street light: an asset record of the light type.</summary>
  public partial class StreetLight : Asset
  {
  }
}

namespace Welririx.AssetManagement.AgencyDefined
{
  /// <summary>
  /// An agency-defined simple asset: an asset record of the agency's type. Its picker names it
  /// "Welririx.AssetManagement.SimpleAgencyAsset".
  /// </summary>
  [Welririx.Core.MonikerResolution.ComponentMoniker("Welririx.AssetManagement.SimpleAgencyAsset")]
  public partial class SimpleAgencyAsset : Asset
  {
  }
}
