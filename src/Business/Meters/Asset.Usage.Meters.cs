using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  public partial interface IAsset
  {
    /// <summary>The usage area the asset is used in now.</summary>
    Welririx.AssetManagement.UsageArea.IUsageArea UsageArea { get; }
  }

  public partial class Asset
  {
    static readonly bool s_UsageAreaRegistered = RegisterUsageArea();

    static bool RegisterUsageArea()
    {
      DataStore.RegisterReference("Asset", "UsageArea", "Asset");
      return true;
    }

    /// <summary>The asset's total usage (hours, miles, ...), the highest reading recorded.</summary>
    public double TotalUsage
    {
      get { return Get<double>("TotalUsage"); }
      set { SetValue("TotalUsage", value); }
    }

    /// <summary>The unit the total usage is counted in (a unit of measure code).</summary>
    public IComponentCode TotalUsageUOM
    {
      get { return new ComponentCode("UnitOfMeasure", () => GetValue("TotalUsageUOM"), v => SetValue("TotalUsageUOM", v)); }
    }

    public Welririx.AssetManagement.UsageArea.IUsageArea UsageArea
    {
      get { return Ref<Welririx.AssetManagement.UsageArea.UsageArea>("UsageArea"); }
    }
  }
}
