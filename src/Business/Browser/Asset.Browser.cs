using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>What the browsers read of an asset: its location fields.</summary>
  public partial interface IAsset
  {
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
    public string Area { get { return Get<string>("Area"); } set { SetValue("Area", value); } }
    public string SubArea { get { return Get<string>("SubArea"); } set { SetValue("SubArea", value); } }
    public string District { get { return Get<string>("District"); } set { SetValue("District", value); } }
    public string Location { get { return Get<string>("Location"); } set { SetValue("Location", value); } }
  }

  /// <summary>Assets loaded by a filter, as the browser lists the children of a node.</summary>
  public partial interface IAssetCollection : IComponentCollection
  {
    /// <summary>Loads only assets of this type, when set.</summary>
    int AssetType { get; set; }
    /// <summary>Loads only assets of this unit type, when set.</summary>
    string UnitType { get; set; }
  }

  public partial class AssetCollection : DataComponentCollection<Asset>, IAssetCollection
  {
    public int AssetType { get; set; }
    public string UnitType { get; set; }
    /// <summary>Loads only the assets associated with this parent asset (a type's KeyProperty), when set.</summary>
    public int ParentAsset { get; set; }

    /// <summary>The assets of the type, unit type, address and parent set; with no filter, all assets.</summary>
    public override Result Load()
    {
      int type = AssetType;
      string unit = UnitType;
      int address = Address;
      int parent = ParentAsset;
      return LoadWhere(row => (type <= 0 || Converter.CastToInt(DataStore.Get(row, "AssetType")) == type)
        && (string.IsNullOrEmpty(unit) || Converter.CastToString(DataStore.Get(row, "UnitType")).TrimEnd() == unit)
        && (address <= 0 || Converter.CastToInt(DataStore.Get(row, "Address")) == address)
        && (parent <= 0 || Converter.CastToInt(DataStore.Get(row, "ParentAsset")) == parent));
    }
  }
}
