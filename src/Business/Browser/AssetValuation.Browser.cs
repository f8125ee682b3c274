using System;
using Welririx.Core.Business;

namespace Welririx.AssetManagement.AssetValuation
{
  /// <summary>What the asset browser reads of a valuation record: its key, asset and date.</summary>
  public partial interface IAssetValuation : IComponent
  {
    int ValuationKey { get; }
    IAsset Asset { get; }
    DateTime ValuationDate { get; }
  }
}
