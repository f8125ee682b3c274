using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>An inspection index of an asset type: its name and description.</summary>
  public partial interface IAssetInspectionIndex : IComponent
  {
    int InspectionIndexKey { get; set; }
    string InspectionIndex { get; set; }
    string IndexDescription { get; set; }
    IAssetType AssetType { get; }
  }

  public partial interface IAssetInspectionIndexCollection : IComponentCollection
  {
    Result Load(DBOperativeCollection operatives);
  }

  public partial class AssetInspectionIndex : DataComponent, IAssetInspectionIndex
  {
    public AssetInspectionIndex() : base("AssetInspectionIndex", "InspectionIndexKey")
    {
    }

    public int InspectionIndexKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string InspectionIndex
    {
      get { return Get<string>("InspectionIndex"); }
      set { SetValue("InspectionIndex", value); }
    }

    public string IndexDescription
    {
      get { return Get<string>("IndexDescription"); }
      set { SetValue("IndexDescription", value); }
    }

    public IAssetType AssetType { get { return Ref<AssetType>("AssetType"); } }
  }

  public partial class AssetInspectionIndexCollection : DataComponentCollection<AssetInspectionIndex>, IAssetInspectionIndexCollection
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }
}
