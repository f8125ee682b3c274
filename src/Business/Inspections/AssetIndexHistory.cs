using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A value of a condition index recorded for an asset on a date, from an inspection or a work
  /// order. One table holds the history of every asset type (each record names its asset).
  /// </summary>
  public partial class AssetIndexHistory : DataComponent
  {
    public AssetIndexHistory() : base("AssetIndexHistory", "IndexHistoryKey")
    {
      DataStore.RegisterReference("AssetIndexHistory", "Index", "AssetInspectionIndex");
    }

    public int IndexHistoryKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public DateTime InspectionDate
    {
      get { return Get<DateTime>("InspectionDate"); }
      set { SetValue("InspectionDate", value); }
    }

    /// <summary>The index; one set points the record at the index given.</summary>
    public IAssetInspectionIndex Index
    {
      get { return Ref<AssetInspectionIndex>("Index"); }
      set { Ref<AssetInspectionIndex>("Index").InspectionIndexKey = value == null ? 0 : value.InspectionIndexKey; }
    }

    public double IndexValue
    {
      get { return Get<double>("IndexValue"); }
      set { SetValue("IndexValue", value); }
    }

    /// <summary>The number of the inspection that gave the value.</summary>
    public int Inspection
    {
      get { return Get<int>("Inspection"); }
      set { SetValue("Inspection", value); }
    }

    /// <summary>
    /// The work order that gave the value; set as a work order or as its number (callers that
    /// record an inspection's value set 1, no work order).
    /// </summary>
    public object WorkOrder
    {
      get { return Ref<WorkOrder>("WorkOrder"); }
      set
      {
        var order = value as IWorkOrder;
        Ref<WorkOrder>("WorkOrder").WorkOrderNumber = order != null ? order.WorkOrderNumber : Converter.CastToInt(value);
      }
    }

    public string InspectionCategory
    {
      get { return Get<string>("InspectionCategory"); }
      set { SetValue("InspectionCategory", value); }
    }

    /// <summary>The asset; one set points the record at the asset given.</summary>
    public IAsset Asset
    {
      get { return Ref<Asset>("Asset"); }
      set { Ref<Asset>("Asset").AssetKey = value == null ? 0 : value.AssetKey; }
    }

    public Result AddIndexHistory()
    {
      return Insert();
    }

    public Result UpdateIndex()
    {
      return Update();
    }
  }

  public partial class AssetIndexHistoryCollection : DataComponentCollection<AssetIndexHistory>
  {
    /// <summary>Loads only the history of this asset, and of this inspection and category, when set.</summary>
    public int Asset { get; set; }

    public override Result Load()
    {
      int asset = Asset, inspection = Inspection;
      string category = InspectionCategory ?? "";
      return LoadWhere(row => (asset <= 0 || Converter.CastToInt(DataStore.Get(row, "Asset")) == asset)
        && (inspection <= 0 || Converter.CastToInt(DataStore.Get(row, "Inspection")) == inspection)
        && (category.Length == 0 || string.Equals(Converter.CastToString(DataStore.Get(row, "InspectionCategory")), category, StringComparison.OrdinalIgnoreCase)));
    }
  }

  public static partial class BaseClassUtil
  {
    /// <summary>
    /// The component class of the type's condition index history: the module's one history of
    /// all types, for a type that exists; "" for an unknown type.
    /// </summary>
    public static string GetIndexHistoryTableMoniker(int assetType)
    {
      StoreRow row = DataStore.Find("AssetType", "AssetType", assetType);
      return row == null ? "" : typeof(AssetIndexHistory).FullName;
    }
  }
}
