using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// What the asset browser takes from an asset type: the family it belongs to.
  /// </summary>
  public partial interface IAssetType
  {
    AssetFamily Family { get; }
  }

  public partial class AssetType
  {
    public AssetFamily Family { get { return new AssetFamily(Get<string>("Family")); } }
  }

  /// <summary>The family an asset type belongs to, such as WATER or RAILWAY.</summary>
  public partial class AssetFamily
  {
    public AssetFamily(string id)
    {
      Id = id ?? "";
    }

    public string Id { get; private set; }
  }
}
