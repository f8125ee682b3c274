using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>An asset's link to an address (a row of AssetAddress), with the asset's span for linear assets.</summary>
  public partial interface IAssetAddress : IComponent
  {
    IAsset Asset { get; }
    int AssetType { get; }
    double FeetFromEntity { get; }
    double FeetToEntity { get; }
  }

  public partial class AssetAddress : DataComponent, IAssetAddress
  {
    public AssetAddress() : base("AssetAddress", "AssetAddressKey") { }

    public IAsset Asset { get { return Ref<Asset>("Asset"); } }

    /// <summary>The type number of the linked asset.</summary>
    public int AssetType
    {
      get
      {
        IAsset asset = Asset;
        if (asset.LoadByKey().IsNoDataFound) return 0;
        return asset.AssetType.AssetType;
      }
    }

    public double FeetFromEntity { get { return Get<double>("FeetFromEntity"); } }
    public double FeetToEntity { get { return Get<double>("FeetToEntity"); } }
  }

  /// <summary>The assets linked to one address.</summary>
  public partial interface IAssetAddressCollection : IComponentCollection
  {
    int Address { get; set; }
  }

  public partial class AssetAddressCollection : DataComponentCollection<AssetAddress>, IAssetAddressCollection
  {
    public int Address { get; set; }

    public override Result Load()
    {
      int address = Address;
      LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Address")) == address);
      return Count == 0 ? Result.NoDataFound : Result.Success;
    }
  }

  public partial interface IAsset
  {
    /// <summary>The asset's id with the span of a linear asset, "ID (from - to)".</summary>
    string GetFormattedAssetID(double feetFrom, double feetTo);
  }

  public partial class Asset
  {
    public string GetFormattedAssetID(double feetFrom, double feetTo)
    {
      return GetFormattedAssetID() + " (" + feetFrom + " - " + feetTo + ")";
    }
  }
}
