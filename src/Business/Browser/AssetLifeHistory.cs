using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
  /// <summary>One box of the info viewer's life history summary and its place in the order.</summary>
  public class AssetLHPreferenceItem
  {
    public AssetLHPreferenceItem(string id, int order)
    {
      ID = id;
      Order = order;
    }

    public string ID { get; private set; }
    public int Order { get; set; }
  }

  /// <summary>
  /// The boxes of the life history summary in their default order; the user's saved preferences
  /// then change the order of the boxes they name.
  /// </summary>
  public class AssetLHPreferenceConfig
  {
    static readonly string[] s_Boxes =
    {
      "AssetIndexes", "AssociatedParts", "Contacts", "Failures", "FuelUsage", "Inspections",
      "InspectionSchedules", "LocationHistory", "MaintenanceSchedules", "Usage", "UsageAreaHistory",
      "Valuations", "Warranties", "WorkOrders", "ServiceRequests", "UsePermits", "AssetGroups",
      "AssetRiskEvents"
    };

    public AssetLHPreferenceConfig()
    {
      Items = new List<AssetLHPreferenceItem>();
    }

    public List<AssetLHPreferenceItem> Items { get; private set; }

    public Result Load()
    {
      Items.Clear();
      for (int i = 0; i < s_Boxes.Length; i++)
        Items.Add(new AssetLHPreferenceItem(s_Boxes[i], i + 1));
      return Result.Success;
    }
  }

  /// <summary>A value an inspection index took for an asset, by an inspection or a work order.</summary>
  public interface IAssetIndexHistory : IComponent
  {
    int IndexHistoryKey { get; set; }
    IAssetInspectionIndex Index { get; }
    double IndexValue { get; set; }
    DateTime InspectionDate { get; set; }
    int Inspection { get; set; }
    IWorkOrder WorkOrder { get; }
    /// <summary>The prediction curve formula of the index, if it has one.</summary>
    string Curve { get; }
    /// <summary>The value the curve predicts for today, from the recorded value.</summary>
    double DeterioratedValue { get; }
  }

  public partial class AssetIndexHistory : IAssetIndexHistory
  {
    IWorkOrder IAssetIndexHistory.WorkOrder { get { return Ref<WorkOrder>("WorkOrder"); } }

    public string Curve
    {
      get
      {
        IEventHandler curve = Index.CurveFormular;
        return curve == null || curve.HandlerKey <= 1 ? "" : Converter.CastToString(curve.HandlerKey);
      }
    }

    /// <summary>
    /// The value the index's curve formula gives, run as the index's own handler is, over this
    /// record (its value and dates) and today's date (Today); the recorded value when it cannot run.
    /// </summary>
    public double DeterioratedValue
    {
      get
      {
        object value;
        var today = new Dictionary<string, object> { { "Today", ServerApplication.GetDateToday() } };
        Result result = ServerApplication.InvokeSpecificEvent(Index.CurveFormular.HandlerKey, CurrentUser, out value, this, today);
        return result.IsSuccess ? Converter.CastToDouble(value) : IndexValue;
      }
    }
  }

  public partial interface IAssetInspectionIndex
  {
    /// <summary>Whether the life history summary shows the index.</summary>
    bool ShowLifeHistory { get; set; }
  }

  public partial class AssetInspectionIndex
  {
    public bool ShowLifeHistory
    {
      get { return Get<bool>("ShowLifeHistory"); }
      set { SetValue("ShowLifeHistory", value); }
    }
  }

  public partial interface IAsset
  {
    /// <summary>The latest value of each index of the asset (all indexes, or only those the summary shows).</summary>
    Result GetCurrentIndexes(bool all, ref IAssetIndexHistory[] indexes);
  }

  public partial class Asset
  {
    public Result GetCurrentIndexes(bool all, ref IAssetIndexHistory[] indexes)
    {
      var history = new AssetIndexHistoryCollection { Asset = AssetKey, CurrentUser = CurrentUser };
      history.Load();
      indexes = history
        .Where(h => all || h.Index.ShowLifeHistory)
        .GroupBy(h => h.Index.InspectionIndexKey)
        .Select(g => (IAssetIndexHistory) g.OrderByDescending(h => h.InspectionDate).First())
        .ToArray();
      return Result.Success;
    }
  }
}
