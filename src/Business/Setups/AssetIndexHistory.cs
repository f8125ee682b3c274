using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A condition index value an asset got on a date: the index (of the asset's type), the value
  /// and the inspection or work order it came from.
  /// </summary>
  public partial interface IAssetIndexHistory : IComponent
  {
    int IndexHistoryKey { get; set; }
    IAsset Asset { get; }
    /// <summary>The key of the condition index (AssetInspectionIndex).</summary>
    int Index { get; set; }
    double IndexValue { get; set; }
    DateTime InspectionDate { get; set; }
  }

  public partial class AssetIndexHistory : DataComponent, IAssetIndexHistory
  {
    public AssetIndexHistory() : base("AssetIndexHistory", "IndexHistoryKey")
    {
    }

    public int IndexHistoryKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IAsset Asset { get { return Ref<Asset>("Asset"); } }

    public int Index
    {
      get { return Get<int>("Index"); }
      set { SetValue("Index", value); }
    }

    public double IndexValue
    {
      get { return Get<double>("IndexValue"); }
      set { SetValue("IndexValue", value); }
    }

    public DateTime InspectionDate
    {
      get { return Get<DateTime>("InspectionDate"); }
      set { SetValue("InspectionDate", value); }
    }
  }

  /// <summary>Index history records, loaded by operatives (Load alone loads all).</summary>
  public partial class AssetIndexHistoryCollection : DataComponentCollection<AssetIndexHistory>
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }
}
