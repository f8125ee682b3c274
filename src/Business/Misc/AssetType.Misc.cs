using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  public partial interface IAssetTypeCollection
  {
    /// <summary>The type of the code in the list; NoDataFound (and null) when it is not there.</summary>
    Result FindByKey(int assetType, out IAssetType type);
    /// <summary>Takes the type of the code out of the list.</summary>
    Result RemoveByKey(int assetType);
    /// <summary>A new list of the types whose licence family has been purchased.</summary>
    IAssetTypeCollection GetPurchasedAssetTypesCollection();
  }

  public partial class AssetTypeCollection
  {
    public Result FindByKey(int assetType, out IAssetType type)
    {
      type = Items.FirstOrDefault(t => t.AssetTypeCode == assetType);
      return type == null ? Result.NoDataFound : Result.Success;
    }

    public Result RemoveByKey(int assetType)
    {
      return Items.RemoveAll(t => t.AssetTypeCode == assetType) > 0 ? Result.Success : Result.NoDataFound;
    }

    public IAssetTypeCollection GetPurchasedAssetTypesCollection()
    {
      var purchased = new AssetTypeCollection { CurrentUser = CurrentUser, ParentType = ParentType };
      purchased.Items.AddRange(Items.Where(t => t.HasPurchasedLicenseFamily()));
      return purchased;
    }
  }
}

namespace Welririx.AssetManagement
{
  public partial interface IBaseAsset
  {
    string ID { get; set; }
  }
}
