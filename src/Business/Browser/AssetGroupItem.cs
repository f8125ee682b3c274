using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>What an asset's life history takes from its group memberships.</summary>
  public partial interface IAssetGroupItemCollection
  {
    /// <summary>The number of memberships the last load found.</summary>
    Result GetDatabaseCount(ref int count);
  }

  public partial class AssetGroupItemCollection
  {
    public Result GetDatabaseCount(ref int count)
    {
      count = Count;
      return Result.Success;
    }
  }
}
