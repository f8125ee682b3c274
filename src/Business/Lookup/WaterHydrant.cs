using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Resources;

namespace Welririx.AssetManagement.Water
{
  /// <summary>
  /// A water hydrant: a row of WaterHydrant keyed by its asset's key, whose column Asset refers
  /// to the asset record (id, type, expiry). The lookup searches hydrants through
  /// "WaterHydrant.Asset..." and expires or activates them through the asset's expiry.
  /// </summary>
  public partial interface IWaterHydrant : IComponent
  {
    int AssetKey { get; set; }
    IAsset Asset { get; }
    DateTime ExpireDate { get; set; }
    IEmployee ExpiredBy { get; }
  }

  public partial class WaterHydrant : DataComponent, IWaterHydrant
  {
    public WaterHydrant() : base("WaterHydrant", "AssetKey") { }

    public int AssetKey
    {
      get { return KeyValue; }
      set
      {
        KeyValue = value;
        SetValue("Asset", value);
      }
    }

    public IAsset Asset { get { return Ref<Welririx.AssetManagement.Asset>("Asset"); } }

    /// <summary>The asset the hydrant's asset is associated with (an info viewer links it through "ParentAsset.AssetKey").</summary>
    public IAsset ParentAsset { get { return Asset.ParentAsset; } }

    /// <summary>The expiry of the hydrant's asset.</summary>
    public DateTime ExpireDate
    {
      get { return Asset.ExpireDate; }
      set { Asset.ExpireDate = value; }
    }

    public IEmployee ExpiredBy { get { return Asset.ExpiredBy; } }

    /// <summary>The date the hydrant was put in service (its life history's years in service).</summary>
    public DateTime InstalledDate { get { return Get<DateTime>("InstalledDate"); } }

    /// <summary>Stores the hydrant and its asset (where the expiry is kept).</summary>
    public override Result Update()
    {
      Result result = Asset.Update();
      return result.IsSuccess ? base.Update() : result;
    }
  }
}
