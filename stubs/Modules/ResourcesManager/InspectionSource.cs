// Stand-in for the inspection source that the Resource Manager's schedules share with the asset
// module (Welririx.AssetManagement): where an inspection was made, as a service inspection or from
// mobile resources; stored by its first letter.
namespace Welririx.AssetManagement
{
  public enum AssetInspectionSource
  {
    Service = 'S',
    MobileResources = 'M',
    /// <summary>
    /// A service inspection made with its observations and sample units in the creation wizard:
    /// the same source as Service, as the wizard finds its common record by it.
    /// </summary>
    SampleUnit = Service,
    /// <summary>An inspection the module itself keeps: the same source as Service.</summary>
    ASSET_INSPECTION = Service
  }
}
