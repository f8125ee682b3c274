using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>Where along a roadway an asset of a group lies.</summary>
  public enum RoadwayFeatureTypeInAssetGroup
  {
    NotApplicable,
    Center,
    CenterLine
  }

  /// <summary>A group of assets (a row of AssetGroup), known by its id.</summary>
  public partial interface IAssetGroup : IComponent
  {
    int GroupKey { get; set; }
    string AssetGroupID { get; set; }
    string Description { get; set; }
  }

  public partial class AssetGroup : DataComponent, IAssetGroup
  {
    public AssetGroup() : base("AssetGroup", "GroupKey") { }

    public int GroupKey { get { return KeyValue; } set { KeyValue = value; } }
    public string AssetGroupID { get { return Get<string>("AssetGroupID"); } set { SetValue("AssetGroupID", value); } }
    public string Description { get { return Get<string>("Description"); } set { SetValue("Description", value); } }
  }

  /// <summary>
  /// An asset's membership of a group (a row of AssetGroupItem): its order in the group and, for
  /// roadways, the stretch it covers.
  /// </summary>
  public partial interface IAssetGroupItem : IComponent
  {
    int GroupItemKey { get; set; }
    IAssetGroup AssetGroup { get; }
    IAsset Asset { get; }
    int ComponentOrder { get; set; }
    double FeetFromEntity { get; set; }
    double FeetToEntity { get; set; }
    int RoadwayFeature { get; set; }
    RoadwayFeatureTypeInAssetGroup RoadwayFeatureType { get; set; }
    string RightOfWayPosition { get; set; }
  }

  public partial class AssetGroupItem : AssetDetail, IAssetGroupItem
  {
    public AssetGroupItem() : base("AssetGroupItem", "GroupItemKey") { }

    public int GroupItemKey { get { return KeyValue; } set { KeyValue = value; } }
    public IAssetGroup AssetGroup { get { return LoadedRef<AssetGroup>("AssetGroup"); } }
    public int ComponentOrder { get { return Get<int>("ComponentOrder"); } set { SetValue("ComponentOrder", value); } }
    public double FeetFromEntity { get { return Get<double>("FeetFromEntity"); } set { SetValue("FeetFromEntity", value); } }
    public double FeetToEntity { get { return Get<double>("FeetToEntity"); } set { SetValue("FeetToEntity", value); } }
    public int RoadwayFeature { get { return Get<int>("RoadwayFeature"); } set { SetValue("RoadwayFeature", value); } }
    public RoadwayFeatureTypeInAssetGroup RoadwayFeatureType
    {
      get { return (RoadwayFeatureTypeInAssetGroup) Get<int>("RoadwayFeatureType"); }
      set { SetValue("RoadwayFeatureType", (int) value); }
    }
    public string RightOfWayPosition { get { return Get<string>("RightOfWayPosition"); } set { SetValue("RightOfWayPosition", value); } }
  }

  /// <summary>The group memberships of one asset (Asset), or those a filter loads.</summary>
  public partial interface IAssetGroupItemCollection : IAssetDetails
  {
    /// <summary>The number of memberships the last load found.</summary>
    Result GetDatabaseCount(ref int count);
    /// <summary>A new membership of the asset, in the list; it is stored when it is added.</summary>
    IComponent NewChild();
  }

  public partial class AssetGroupItemCollection : AssetDetailCollection<AssetGroupItem>, IAssetGroupItemCollection
  {
    public Result GetDatabaseCount(ref int count)
    {
      count = Count;
      return Result.Success;
    }

    public IComponent NewChild()
    {
      var item = new AssetGroupItem { CurrentUser = CurrentUser };
      item.Asset.AssetKey = Asset;
      Items.Add(item);
      return item;
    }
  }

  public partial interface IAsset
  {
    /// <summary>The groups the asset belongs to.</summary>
    IAssetGroupItemCollection GroupAssets { get; }
  }

  public partial class Asset
  {
    public IAssetGroupItemCollection GroupAssets { get { return Details<AssetGroupItemCollection>(); } }
  }
}
