/*
 * Builds a present-condition table for one asset group and passes it to the gCondition grid.
 * InitView saves the group ID in applet state and opens the page. InitialLoad reads that state
 * back, so InitView has to run first. Each group item is taken in ComponentOrder, and its index
 * history is loaded and cut down to the newest reading for each index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement.AssetAnalysis
{
  /// <summary>
  /// The present condition report of an asset group: each asset of the group, in the group's
  /// order, with the latest value of each of its condition indexes.
  /// </summary>
  public class PresentConditionApplet : ChildVisualApplet
  {
    string AssetGroupID
    {
      get { return Converter.CastToString(GetStateValue("AssetGroupID")); }
      set { SaveStateValue("AssetGroupID", value); }
    }

    public Result InitView(string assetGroupID)
    {
      AssetGroupID = assetGroupID;
      return OpenWindow(PagePath + "/AssetAnalysis/PresentCondition.aspx", 600, 400);
    }

    /// <summary>
    /// All rows are collected in a DataTable and handed to the grid in one AddData call at the end.
    /// </summary>
    protected override Result InitialLoad()
    {
      Result result = Result.Success;
      SetControlValue("lblAssetGroup", AssetGroupID);
      var rows = new System.Data.DataTable();
      rows.Columns.Add("AssetID", typeof(string));
      rows.Columns.Add("Index", typeof(string));
      rows.Columns.Add("IndexValue", typeof(double));
      rows.Columns.Add("InspectionDate", typeof(DateTime));

      IAssetGroup group = (IAssetGroup)NewComponent("Welririx.AssetManagement.AssetGroup");
      group.AssetGroupID = AssetGroupID;
      result += group.LoadByID();
      // A failed or empty group load returns here, before any row is built or the grid is touched.
      if (!result.IsSuccess || result.IsNoDataFound)
        return result;
      foreach (IAssetGroupItem item in group.GroupAssets.Cast<IAssetGroupItem>().OrderBy(i => i.ComponentOrder))
      {
        AssetIndexHistoryCollection history = NewComponent<AssetIndexHistoryCollection>();
        history.Asset = item.Asset.AssetKey;
        result += history.Load();
        // Example: an index read on two inspections keeps only the later reading. If the dates are
        // equal, the stable sort keeps the one loaded first.
        List<AssetIndexHistory> latest = history.Cast<AssetIndexHistory>()
          .GroupBy(h => h.Index.InspectionIndexKey)
          .Select(g => g.OrderByDescending(h => h.InspectionDate).First()).ToList();
        // An asset with no history still gets one row, with an empty index and a null value and
        // date.
        if (latest.Count == 0)
          rows.Rows.Add(item.Asset.ID, "", DBNull.Value, DBNull.Value);
        foreach (AssetIndexHistory h in latest)
          rows.Rows.Add(item.Asset.ID, h.Index.InspectionIndex, h.IndexValue, h.InspectionDate);
      }
      Grid grid = (Grid)FindControl("gCondition");
      result += grid.State.AddData(rows);
      return result;
    }
  }
}
