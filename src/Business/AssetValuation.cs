/*
 * Holds the dated valuations of an asset, each marked effective or not, as AssetDetail rows keyed
 * by ValuationKey. The types sit in their own AssetValuation namespace. Unlike contacts, tires and
 * warranties, they add no property to Asset here, and the interface and class are partial.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement.AssetValuation
{
  /// <summary>
  /// A valuation of an asset on a date; the effective ones count in the asset's life history.
  /// </summary>
  public partial interface IAssetValuation : IComponent
  {
    int ValuationKey { get; set; }
    IAsset Asset { get; }
    DateTime ValuationDate { get; set; }
    bool IsEffective { get; set; }
  }

  public interface IAssetValuationCollection : IAssetDetails
  {
  }

  public partial class AssetValuation : AssetDetail, IAssetValuation
  {
    public AssetValuation() : base("AssetValuation", "ValuationKey")
    {
    }

    public int ValuationKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public DateTime ValuationDate
    {
      get { return Get<DateTime>("ValuationDate"); }
      set { SetValue("ValuationDate", value); }
    }

    /// <summary>
    /// IsEffective is a plain stored flag; nothing here compares it with ValuationDate.
    /// </summary>
    public bool IsEffective
    {
      get { return Get<bool>("IsEffective"); }
      set { SetValue("IsEffective", value); }
    }
  }

  public class AssetValuationCollection : AssetDetailCollection<AssetValuation>, IAssetValuationCollection
  {
  }
}
