/*
 * Keeps the performance indicators of an asset, each with an acceptable range, a unit, a work
 * order setting and a history of dated readings; Asset reaches them through PerformanceIndicators.
 * An indicator caches its activity and standard work order as objects built from stored columns
 * the first time they are read. OnLoaded drops these caches. StoreActivity writes them back to the
 * columns, and it runs before Add and Update and on the source of a copy. Readings are queried
 * again on each access and sorted by reading date.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
  /// <summary>Whether a reading out of range creates a work order: always, after asking, or never.</summary>
  public enum AlwaysConfirmNever
  {
    /// <summary>
    /// Stored as these ints in the CreateWorkOrder column, so renumbering changes what stored rows
    /// mean.
    /// </summary>
    Always = 0,
    Confirm = 1,
    Never = 2
  }

  /// <summary>
  /// A performance indicator of an asset: the indicator code, its acceptable range and unit, and
  /// the work order to create when a reading falls outside the range.
  /// </summary>
  public interface IAssetPerformanceIndicator : IComponent
  {
    int PerformanceKey { get; set; }
    IAsset Asset { get; }
    IComponentCode Code { get; }
    IComponentCode UnitOfMeasure { get; }
    double LowestValue { get; set; }
    double HighestValue { get; set; }
    AlwaysConfirmNever CreateWorkOrder { get; set; }
    IActivityDefinition Activity { get; }
    /// <summary>The standard work order of the work order to create, chosen by its name.</summary>
    IStandardWorkOrder StandardWorkOrder { get; }
    IHistoricalPerformanceIndicatorCollection HistoricalPerformanceIndicator { get; }
    Result CopyFrom(object source, bool withKey);
  }

  public interface IAssetPerformanceIndicatorCollection : IAssetDetails
  {
    Result Add(IAssetPerformanceIndicator indicator);
    Result Remove(IComponent item);
  }

  /// <summary>One reading of a performance indicator, with the work order it gave rise to.</summary>
  public interface IHistoricalPerformanceIndicator : IComponent
  {
    int PerformanceHistoryKey { get; set; }
    IAssetPerformanceIndicator PerformanceKey { get; }
    DateTime ReadingDate { get; set; }
    double Value { get; set; }
    IWorkOrder WorkOrder { get; }
  }

  public interface IHistoricalPerformanceIndicatorCollection : IComponentCollection
  {
  }

  public partial interface IAsset
  {
    IAssetPerformanceIndicatorCollection PerformanceIndicators { get; }
  }

  public partial class Asset
  {
    public IAssetPerformanceIndicatorCollection PerformanceIndicators
    {
      get { return Details<AssetPerformanceIndicatorCollection>(); }
    }
  }

  public class AssetPerformanceIndicator : DataComponent, IAssetPerformanceIndicator
  {
    private ActivityDefinition m_Activity;
    private StandardWorkOrder m_StandardWorkOrder;

    public AssetPerformanceIndicator() : base("AssetPerformanceIndicator", "PerformanceKey")
    {
    }

    public int PerformanceKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IAsset Asset
    {
      get { return Ref<Asset>("Asset"); }
    }

    public IComponentCode Code
    {
      // A new wrapper on each read that holds no value of its own; it reads and writes the Code
      // column through the two delegates, so a code set on it lands in the row at once.
      get { return new ComponentCode("PerformanceIndicator", () => GetValue("Code"), v => SetValue("Code", v)); }
    }

    public IComponentCode UnitOfMeasure
    {
      get { return new ComponentCode("PerformanceUnitOfMeasure", () => GetValue("UnitOfMeasure"), v => SetValue("UnitOfMeasure", v)); }
    }

    public double LowestValue
    {
      get { return Get<double>("LowestValue"); }
      set { SetValue("LowestValue", value); }
    }

    public double HighestValue
    {
      get { return Get<double>("HighestValue"); }
      set { SetValue("HighestValue", value); }
    }

    public AlwaysConfirmNever CreateWorkOrder
    {
      // The int is cast without a range check, so a stored value outside 0 to 2 comes back as an
      // unnamed enum value.
      get { return (AlwaysConfirmNever) Get<int>("CreateWorkOrder"); }
      set { SetValue("CreateWorkOrder", (int) value); }
    }

    /// <summary>The activity of the work order to create, held by its code.</summary>
    public IActivityDefinition Activity
    {
      get
      {
        // Built once from the stored code and kept; edits to its ActivityCode reach the column
        // only when StoreActivity runs.
        if (m_Activity == null)
        {
          m_Activity = new ActivityDefinition();
          m_Activity.CurrentUser = CurrentUser;
          m_Activity.ActivityCode = Get<string>("Activity");
        }
        return m_Activity;
      }
    }

    /// <summary>The standard work order, held by its key; a name typed or chosen is stored as its key.</summary>
    public IStandardWorkOrder StandardWorkOrder
    {
      get
      {
        if (m_StandardWorkOrder == null)
        {
          // Built once from the stored key and kept; like the activity, it reaches the column only
          // through StoreActivity.
          m_StandardWorkOrder = new StandardWorkOrder();
          m_StandardWorkOrder.CurrentUser = CurrentUser;
          m_StandardWorkOrder.StandardWorkOrderKey = Get<int>("StandardWorkOrder");
        }
        return m_StandardWorkOrder;
      }
    }

    /// <summary>The indicator's readings, oldest first.</summary>
    public IHistoricalPerformanceIndicatorCollection HistoricalPerformanceIndicator
    {
      get
      {
        // Not cached: each read builds a new collection and queries the store again, so keep the
        // result when using it more than once.
        var history = new HistoricalPerformanceIndicatorCollection();
        history.CurrentUser = CurrentUser;
        history.PerformanceKey = PerformanceKey;
        history.Load();
        return history;
      }
    }

    protected override void OnLoaded()
    {
      // Dropping the cached objects makes the next read rebuild them from the newly loaded columns
      // instead of showing the previous row's activity and work order.
      m_Activity = null;
      m_StandardWorkOrder = null;
    }

    /// <summary>Copies the values of another indicator; without the key it becomes a new one.</summary>
    public Result CopyFrom(object source, bool withKey)
    {
      // Example: this indicator has key 0 and the source has key 12; with withKey false the key
      // goes back to 0 after the copy, so Add stores a new row.
      int key = PerformanceKey;
      Result result = CopyFrom(source);
      if (!withKey)
        PerformanceKey = key;
      return result;
    }

    void StoreActivity()
    {
      // Only caches that were read get written back; untouched ones leave the stored columns as
      // loaded.
      if (m_Activity != null)
        SetValue("Activity", m_Activity.ActivityCode);
      if (m_StandardWorkOrder != null)
        SetValue("StandardWorkOrder", m_StandardWorkOrder.LoadByID().IsNoDataFound ? 0 : m_StandardWorkOrder.StandardWorkOrderKey);
    }

    /// <summary>Copies the values of another indicator, with the activity code and standard work order set on it.</summary>
    public override Result CopyFrom(object source)
    {
      AssetPerformanceIndicator other = source as AssetPerformanceIndicator;
      if (other != null)
        other.StoreActivity();
      return base.CopyFrom(source);
    }

    public override Result Add()
    {
      // Inserts directly, once the cached values are in the columns.
      StoreActivity();
      return Insert();
    }

    public override Result Update()
    {
      StoreActivity();
      return base.Update();
    }
  }

  public class AssetPerformanceIndicatorCollection : AssetDetailCollection<AssetPerformanceIndicator>, IAssetPerformanceIndicatorCollection
  {
    public Result Add(IAssetPerformanceIndicator indicator)
    {
      // The cast throws InvalidCastException for any implementation other than
      // AssetPerformanceIndicator.
      return AddItem((AssetPerformanceIndicator) indicator);
    }
  }

  public class HistoricalPerformanceIndicator : DataComponent, IHistoricalPerformanceIndicator
  {
    public HistoricalPerformanceIndicator() : base("HistoricalPerformanceIndicator", "PerformanceHistoryKey")
    {
      // Names the AssetPerformanceIndicator table as the one the PerformanceKey column refers to;
      // this runs on every construction.
      DataStore.RegisterReference("HistoricalPerformanceIndicator", "PerformanceKey", "AssetPerformanceIndicator");
    }

    public int PerformanceHistoryKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IAssetPerformanceIndicator PerformanceKey
    {
      get { return Ref<AssetPerformanceIndicator>("PerformanceKey"); }
    }

    public DateTime ReadingDate
    {
      get { return Get<DateTime>("ReadingDate"); }
      set { SetValue("ReadingDate", value); }
    }

    public double Value
    {
      get { return Get<double>("Value"); }
      set { SetValue("Value", value); }
    }

    public IWorkOrder WorkOrder
    {
      get { return Ref<WorkOrder>("WorkOrder"); }
    }
  }

  public class HistoricalPerformanceIndicatorCollection : DataComponentCollection<HistoricalPerformanceIndicator>, IHistoricalPerformanceIndicatorCollection
  {
    public int PerformanceKey { get; set; }

    public override Result Load()
    {
      int key = PerformanceKey;
      Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "PerformanceKey")) == key);
      // Sorted ascending by ReadingDate after filtering. List.Sort is not stable, so readings with
      // the same date may come in any order. An indicator with no readings gives an empty list and
      // LoadWhere's result, not NoDataFound.
      Items.Sort((a, b) => a.ReadingDate.CompareTo(b.ReadingDate));
      return result;
    }
  }
}
