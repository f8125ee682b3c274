using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>What the browsers read of an asset: its type, ids, description and location fields.</summary>
  public partial interface IAsset
  {
    IAssetType AssetType { get; }
    string UnitDesc { get; set; }
    string Area { get; set; }
    string SubArea { get; set; }
    string District { get; set; }
    string Location { get; set; }
  }

  /// <summary>An asset as other modules hand it over.</summary>
  public partial interface IBaseAsset : IComponent
  {
    int AssetKey { get; set; }
  }

  public partial class Asset
  {
    /// <summary>The asset's type, by the key in its AssetType column.</summary>
    public IAssetType AssetType { get { return Ref<AssetTypeDefinition>("AssetType"); } }

    public string UnitDesc { get { return Get<string>("UnitDesc"); } set { SetValue("UnitDesc", value); } }
    public string Area { get { return Get<string>("Area"); } set { SetValue("Area", value); } }
    public string SubArea { get { return Get<string>("SubArea"); } set { SetValue("SubArea", value); } }
    public string District { get { return Get<string>("District"); } set { SetValue("District", value); } }
    public string Location { get { return Get<string>("Location"); } set { SetValue("Location", value); } }
  }

  /// <summary>Assets loaded by a filter, as the browser lists the children of a node.</summary>
  public partial interface IAssetCollection : IComponentCollection
  {
  }

  public partial class AssetCollection : DataComponentCollection<Asset>, IAssetCollection
  {
    /// <summary>With no filter, all assets.</summary>
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }
}
