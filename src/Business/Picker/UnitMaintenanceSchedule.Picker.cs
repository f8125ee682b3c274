using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The asset pickers set the asset they found on the schedule by its property path ("Asset"):
  /// the schedule then refers to that asset.
  /// </summary>
  public partial class UnitMaintenanceSchedule : IComponent
  {
    Result IComponent.SetProperty(string path, object value)
    {
      IAsset asset = value as IAsset;
      if (path != "Asset" || asset == null)
        return SetProperty(path, value);
      Asset.AssetKey = asset.AssetKey;
      return Asset.LoadByKey();
    }
  }
}
