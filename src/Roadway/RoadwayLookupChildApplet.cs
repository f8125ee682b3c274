/*
 * Searches roadways for the asset lookup page. PerformSearch reads the id, description and status
 * fields from the page and loads the assets of asset type 100, with the status filter applied
 * through the load criteria. It then filters those by id and description in memory and replaces
 * the contents of the gdSearch grid with the matches.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>
  /// The roadway part of the asset lookup: it has no window of its own and searches the roadways
  /// by the roadway criteria of the lookup's page (id, description, status), filling the lookup's
  /// result grid.
  /// </summary>
  public class RoadwayLookupChildApplet : ChildVisualApplet
  {
    public Result InitView()
    {
      return Result.Success;
    }

    public Result InitView(bool populateDefaultParameters)
    {
      return Result.Success;
    }

    public Result PerformSearch()
    {
      string id = Converter.CastToString(GetControlValueContaining("SearchEdit_ebRWID"));
      string description = Converter.CastToString(GetControlValueContaining("SearchEdit_ebDescription"));
      string status = Converter.CastToString(GetControlValueContaining("SearchCombo_ddbStatus"));

      var criteria = new DBOperativeCollection();
      criteria.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetType", ComparisonOperator.Equal, 100));
      // "Active" keeps assets with no expire date and "Expired" keeps those with one. Any other
      // status value adds no expire-date criterion, so both kinds are returned.
      if (status == "Active")
        criteria.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ExpireDate", ComparisonOperator.IsNull, null));
      else if (status == "Expired")
        criteria.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ExpireDate", ComparisonOperator.IsNotNull, null));
      IAssetCollection roadways = (IAssetCollection)NewComponent("Welririx.AssetManagement.AssetCollection");
      Result result = roadways.Load(criteria);

      var rows = new System.Data.DataTable();
      rows.Columns.Add("gcAssetKey", typeof(int));
      rows.Columns.Add("gcAssetID", typeof(string));
      rows.Columns.Add("gcDescription", typeof(string));
      foreach (IAsset roadway in roadways)
      {
        // The id is matched as a case-insensitive prefix and the description as a case-insensitive
        // substring; for example, id "rw1" matches both "RW10" and "rw15".
        if (roadway.ID.StartsWith(id, StringComparison.OrdinalIgnoreCase)
          && roadway.UnitDesc.IndexOf(description, StringComparison.OrdinalIgnoreCase) >= 0)
          rows.Rows.Add(roadway.AssetKey, roadway.ID, roadway.UnitDesc);
      }
      // The grid is cleared before the new rows are added, so each search replaces the previous
      // results. The results of both grid calls are combined into the load's Result.
      GridState grid = (GridState)GetControlValueContaining("gdSearch");
      result += grid.ClearData();
      result += grid.AddData(rows);
      return result;
    }
  }
}
