using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
  /// <summary>Where on a roadway a group item lies; other assets are not applicable.</summary>
  public enum RoadwayFeatureTypeInAssetGroup
  {
    NotApplicable = 0,
    CenterLine = 1,
    Center = 2
  }

  /// <summary>
  /// A named group of assets (its id must be unique) with its items in order.
  /// </summary>
  public partial interface IAssetGroup : IComponent
  {
    int GroupKey { get; set; }
    string AssetGroupID { get; set; }
    string Description { get; set; }
    IAssetGroupItemCollection GroupAssets { get; }
    /// <summary>When set, Add stores the group's items with it.</summary>
    bool ProcessCollectionsRecursively { get; set; }
    /// <summary>Looks the group id up: NoDataFound when no other group has it.</summary>
    Result Inquire();
    /// <summary>Deletes the stored items whose asset has expired (before today: one expiring today is active).</summary>
    Result RemoveExpiredAssets();
  }

  /// <summary>One asset of a group, with its order and, for a roadway, the span it covers.</summary>
  public partial interface IAssetGroupItem : IComponent
  {
    int GroupItemKey { get; set; }
    /// <summary>When set, a key set on the item loads its stored row.</summary>
    bool AutoLoad { get; set; }
    IAssetGroup AssetGroup { get; }
    IAsset Asset { get; }
    int ComponentOrder { get; set; }
    double FeetFromEntity { get; set; }
    double FeetToEntity { get; set; }
    int RoadwayFeature { get; set; }
    RoadwayFeatureTypeInAssetGroup RoadwayFeatureType { get; set; }
    string RightOfWayPosition { get; set; }
  }

  /// <summary>The items of a group, or the groups an asset is in, in order.</summary>
  public partial interface IAssetGroupItemCollection : IComponentCollection
  {
    /// <summary>The group whose items Load reads (when set).</summary>
    int AssetGroup { get; set; }
    /// <summary>The asset whose group items Load reads (when set).</summary>
    int Asset { get; set; }
    /// <summary>A new item of the collection's group, added to the list.</summary>
    IComponent NewChild();
    /// <summary>Stores every stored item's values (such as new orders).</summary>
    Result UpdateAll();
  }

  public partial interface IAsset
  {
    /// <summary>The group items that hold the asset.</summary>
    IAssetGroupItemCollection GroupAssets { get; }
  }

  public partial class Asset
  {
    public IAssetGroupItemCollection GroupAssets
    {
      get
      {
        var items = new AssetGroupItemCollection { CurrentUser = CurrentUser, Asset = AssetKey };
        items.Load();
        return items;
      }
    }
  }

  public partial class AssetGroup : DataComponent, IAssetGroup
  {
    private AssetGroupItemCollection m_Items;

    public AssetGroup() : base("AssetGroup", "GroupKey")
    {
    }

    public int GroupKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string AssetGroupID
    {
      get { return Get<string>("AssetGroupID"); }
      set { SetValue("AssetGroupID", value); }
    }

    public string Description
    {
      get { return Get<string>("Description"); }
      set { SetValue("Description", value); }
    }

    public bool ProcessCollectionsRecursively { get; set; }

    /// <summary>The items: the stored ones of a saved group, loaded when first asked for.</summary>
    public IAssetGroupItemCollection GroupAssets
    {
      get
      {
        if (m_Items == null)
        {
          m_Items = new AssetGroupItemCollection { CurrentUser = CurrentUser, Owner = this };
          if (GroupKey > 0)
          {
            m_Items.AssetGroup = GroupKey;
            m_Items.Load();
          }
        }
        return m_Items;
      }
    }

    protected override void OnLoaded()
    {
      m_Items = null;
    }

    public Result Inquire()
    {
      string id = AssetGroupID ?? "";
      int key = GroupKey;
      bool taken = DataStore.Table("AssetGroup").Any(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "AssetGroupID")), id, StringComparison.OrdinalIgnoreCase)
        && Converter.CastToInt(DataStore.Get(r, "GroupKey")) != key);
      return taken ? Result.Success : Result.NoDataFound;
    }

    /// <summary>Stores the group; with ProcessCollectionsRecursively its items under its new key too.</summary>
    public override Result Add()
    {
      List<AssetGroupItem> items = m_Items == null ? new List<AssetGroupItem>() : m_Items.ToList();
      Result result = Insert();
      if (result.IsSuccess && ProcessCollectionsRecursively)
      {
        foreach (AssetGroupItem item in items)
        {
          item.AssetGroup.GroupKey = GroupKey;
          result += item.Add();
          if (result.HasFailed) break;
        }
      }
      return result;
    }

    /// <summary>Deletes the group's stored items, then the group; a refused delete removes none of them.</summary>
    public override Result Delete()
    {
      var items = new AssetGroupItemCollection { CurrentUser = CurrentUser, AssetGroup = GroupKey };
      items.Load();
      Result result = BeginTransaction("DeleteAssetGroup");
      foreach (AssetGroupItem item in items)
        result += item.Delete();
      if (result.IsSuccess)
        result += base.Delete();
      result += result.IsSuccess ? CommitTransaction("DeleteAssetGroup") : RollBackTransaction("DeleteAssetGroup");
      m_Items = null;
      return result;
    }

    public Result RemoveExpiredAssets()
    {
      Result result = Result.Success;
      DateTime today = ServerApplication.GetDateToday();
      foreach (AssetGroupItem item in GroupAssets.Cast<AssetGroupItem>().ToList())
      {
        item.Asset.LoadByKey();
        DateTime expired = item.Asset.ExpireDate;
        if (item.GroupItemKey > 0 && expired != NullDefault.DateTimeDefault && expired < today)
        {
          result += item.Delete();
          m_Items.Remove(item);
        }
      }
      return result;
    }
  }

  public partial class AssetGroupItem : DataComponent, IAssetGroupItem
  {
    static AssetGroupItem()
    {
      DataStore.RegisterReference("AssetGroupItem", "AssetGroup", "AssetGroup");
      DataStore.RegisterReference("AssetGroupItem", "Asset", "Asset");
    }

    public AssetGroupItem() : base("AssetGroupItem", "GroupItemKey")
    {
      AutoLoad = true;
    }

    public bool AutoLoad { get; set; }

    public int GroupItemKey
    {
      get { return KeyValue; }
      set
      {
        KeyValue = value;
        if (AutoLoad && value > 0)
          LoadByKey();
      }
    }

    public IAssetGroup AssetGroup { get { return Ref<AssetGroup>("AssetGroup"); } }

    public IAsset Asset { get { return Ref<Asset>("Asset"); } }

    public int ComponentOrder
    {
      get { return Get<int>("ComponentOrder"); }
      set { SetValue("ComponentOrder", value); }
    }

    public double FeetFromEntity
    {
      get { return Get<double>("FeetFromEntity"); }
      set { SetValue("FeetFromEntity", value); }
    }

    public double FeetToEntity
    {
      get { return Get<double>("FeetToEntity"); }
      set { SetValue("FeetToEntity", value); }
    }

    public int RoadwayFeature
    {
      get { return Get<int>("RoadwayFeature"); }
      set { SetValue("RoadwayFeature", value); }
    }

    public RoadwayFeatureTypeInAssetGroup RoadwayFeatureType
    {
      get { return (RoadwayFeatureTypeInAssetGroup) Get<int>("RoadwayFeatureType"); }
      set { SetValue("RoadwayFeatureType", (int) value); }
    }

    public string RightOfWayPosition
    {
      get { return Get<string>("RightOfWayPosition"); }
      set { SetValue("RightOfWayPosition", value); }
    }

    /// <summary>The asset's id as the group's grids show it.</summary>
    public string AssetID
    {
      get { return Asset.LoadByKey().IsNoDataFound ? null : Asset.GetFormattedAssetID(); }
    }

    /// <summary>The asset type's name as the group's grids show it.</summary>
    public string AssetTypeDescription
    {
      get
      {
        Asset.LoadByKey();
        return Asset.AssetType.LoadByKey().IsNoDataFound ? null : Asset.AssetType.Description;
      }
    }

    /// <summary>The asset's description as the group's grids show it.</summary>
    public string AssetDescription
    {
      get
      {
        StoreRow row = DataStore.Find("Asset", "AssetKey", Asset.AssetKey);
        if (row == null) return null;
        return Converter.CastToString(DataStore.Get(row, "UnitDesc")) ?? Converter.CastToString(DataStore.Get(row, "Description"));
      }
    }
  }

  public partial class AssetGroupItemCollection : DataComponentCollection<AssetGroupItem>, IAssetGroupItemCollection
  {
    public int AssetGroup { get; set; }
    public int Asset { get; set; }

    /// <summary>The group whose items these are, when the group holds the list.</summary>
    internal AssetGroup Owner { get; set; }

    public override Result Load()
    {
      int group = AssetGroup;
      int asset = Asset;
      Result result = LoadWhere(row =>
        (group == 0 || Converter.CastToInt(DataStore.Get(row, "AssetGroup")) == group)
        && (asset == 0 || Converter.CastToInt(DataStore.Get(row, "Asset")) == asset));
      Items.Sort((a, b) => a.ComponentOrder.CompareTo(b.ComponentOrder));
      return Items.Count == 0 ? Result.NoDataFound : result;
    }

    public IComponent NewChild()
    {
      var item = new AssetGroupItem { CurrentUser = CurrentUser };
      item.AssetGroup.GroupKey = Owner != null ? Owner.GroupKey : AssetGroup;
      Items.Add(item);
      return item;
    }

    internal void Remove(AssetGroupItem item)
    {
      Items.Remove(item);
    }

    public Result UpdateAll()
    {
      Result result = Result.Success;
      foreach (AssetGroupItem item in Items.Where(i => i.GroupItemKey > 0))
        result += item.Update();
      return result;
    }
  }
}
