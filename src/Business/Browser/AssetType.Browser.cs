using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A kind of asset (water main, hydrant, building, ...), a row of the AssetType table keyed by
  /// its number: its description, the component class of its assets and its family.
  /// </summary>
  public partial interface IAssetType : IComponent
  {
    int AssetType { get; set; }
    string Description { get; }
    string ComponentMoniker { get; }
    AssetFamily Family { get; }
    /// <summary>A type the product ships with, as against one an agency defined.</summary>
    bool IsSystemType();
  }

  /// <remarks>A class cannot have a member named as itself, so the class of the AssetType table is AssetTypeDefinition.</remarks>
  public partial class AssetTypeDefinition : DataComponent, IAssetType
  {
    public AssetTypeDefinition() : base("AssetType", "AssetType")
    {
    }

    public int AssetType
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string Description { get { return Get<string>("Description"); } }

    public string ComponentMoniker
    {
      get
      {
        string m = Get<string>("ComponentMoniker");
        return string.IsNullOrEmpty(m) ? "Welririx.AssetManagement.Asset" : m;
      }
    }

    public AssetFamily Family { get { return new AssetFamily(Get<string>("Family")); } }

    /// <summary>System types carry the SystemType flag in their row.</summary>
    public bool IsSystemType() { return Get<bool>("SystemType"); }

    public override string ToString() { return Description; }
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
