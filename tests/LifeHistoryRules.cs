/*
 * Opens asset viewers and related windows to check the life history labels, assets that expire
 * today, the pruning of a group and the row count of a lookup. The expected label text is built in
 * the test with ToShortDateString and the current date, so it matches what the windows print under
 * the same culture on the day the test runs. ExpiredTodayThen starts a session by expiring the
 * given asset, so the later steps see it expiring today.
 */
using System;
using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class LifeHistoryRules
  {
    /// <summary>
    /// The trailing space lets an asset key be appended to form a full open command.
    /// </summary>
    const string Viewer = "open Welririx.AssetManagement.AssetViewerApplet ";
    /// <summary>
    /// Switches the viewer to its life history tab, which fills the LBL_ labels.
    /// </summary>
    const string LifeHistory = "call Rule_swpLifeHistory@TPViewer tpLifeHistory";

    /// <summary>Expires the asset at today (the expire window's default) in its viewer, then runs the lines.</summary>
    static string ExpiredTodayThen(string asset, params string[] lines)
    {
      // The expire window's date is left at its default; only the expiring employee is entered
      // before the confirm.
      return HostRun.Script(new[] { Viewer + asset, "call OnAssetExpire", "set ebExpiredBy E100", "call OnExpireConfirmOK" }.Concat(lines).ToArray());
    }

    /// <summary>
    /// The newest completed inspection first, a group schedule's inspection type by its name, an
    /// index's value by its curve formula, a hydrant's years from its record, a seed asset's type.
    /// </summary>
    [Fact]
    public void LifeHistoryOrdersNamesCurvesCountsAndAssociatesTypedAssets()
    {
      // Inspection 3 is completed first, so it becomes the newest completed inspection of asset
      // 60. Asset 93 then adds an associated asset by choosing row 2 of the picker, searched
      // across all statuses.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 3",
        "set uccServiceViewer_ebCompleted 2026-06-01",
        "call UpdateInspInfo",
        "close",
        Viewer + "60", LifeHistory,
        Viewer + "2", LifeHistory,
        Viewer + "300", LifeHistory,
        Viewer + "6", LifeHistory,
        Viewer + "93",
        "call Rule_swpAssocAssets@TPViewer tpAssocAssets",
        "call OnAssocAssetsAdd",
        "set ddbAssetStatus All",
        "call PerformSearch",
        "select gAssetPopup 2",
        "call Rule_SelectInGrid");
      Assert.Contains("value LBL_RecentInspections0 = VISUAL inspection on " + new DateTime(2026, 6, 1).ToShortDateString(), output);
      Assert.Contains("value LBL_LastInspection = Last inspection VISUAL on " + new DateTime(2026, 6, 1).ToShortDateString(), output);
      Assert.Contains("value LBL_NextScheduledInspection = Next inspection CCTV on " + new DateTime(2027, 1, 20).ToShortDateString(), output);
      // The curve lowers the value 55 by one point per year since the inspection, rounded to two
      // places; 730 days later it reads 55 - 2 = 53.
      double now = Math.Round(55 - (DateTime.Today - new DateTime(2026, 7, 14)).Days / 365.0, 2, MidpointRounding.AwayFromZero);
      Assert.Contains("value LBL_AssetIndex0 = OM was 55 on " + new DateTime(2026, 7, 14).ToShortDateString() + " by inspection; by its curve it is now " + now, output);
      string hydrant = output.Substring(output.IndexOf("> " + Viewer + "6"));
      // Integer division of days by 365 gives whole years of service; 5500 days gives 15.
      Assert.Contains("value LBL_FailureReport = 0 failure(s) in " + (DateTime.Now - new DateTime(2010, 5, 24)).Days / 365 + " year(s) of service", hydrant);
      Assert.Contains("[0] key=4 gcAssetType=Street Light gcFromType= gcFromID=SL-300", output);
    }

    /// <summary>The picker popup lists an asset expiring today as active, not as expired.</summary>
    [Fact]
    public void PickerPopupCountsAnAssetExpiringTodayAsActive()
    {
      string output = ExpiredTodayThen("6",
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 401",
        "call Rule_PopupSelected@AssetControl1_UCC_AssetControl1_SearchEdit_ebID",
        "set SearchCombo_ddbStatus Active",
        "call PerformSearch",
        "set SearchCombo_ddbStatus Expired",
        "call PerformSearch");
      // The text from the Active echo, minus the text from the Expired echo, leaves only the
      // output of the Active search.
      string active = output.Substring(output.IndexOf("> set SearchCombo_ddbStatus Active"));
      string expired = active.Substring(active.IndexOf("> set SearchCombo_ddbStatus Expired"));
      Assert.Contains("gcAssetID=HY-600", active.Substring(0, active.Length - expired.Length));
      Assert.Contains("gcAssetID=HY-601", expired);
      Assert.DoesNotContain("HY-600", expired);
    }

    /// <summary>Removing a group's expired assets keeps an asset expiring today.</summary>
    [Fact]
    public void GroupKeepsAnAssetExpiringTodayWhenExpiredAssetsAreRemoved()
    {
      string output = ExpiredTodayThen("500",
        "open Welririx.AssetManagement.AssetGroupViewerApplet 500",
        "call RemoveExpiredAssets",
        "show gridGroupAssets");
      string shown = output.Substring(output.LastIndexOf("> show gridGroupAssets"));
      Assert.Contains("gcAssetID=PS-510", shown);
      // P-510 is removed as expired, while PS-510 stays.
      Assert.DoesNotContain("P-510", shown);
    }

    /// <summary>The service request lookup lists each request number once.</summary>
    [Fact]
    public void ServiceRequestLookupListsEachRequestOnce()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageApplet 402 Welririx.AssetManagement.Asset true",
        "select uccReadingsGrid_gUsage 0",
        "call PopupServiceRequest@uccReadingsGrid_gUsage");
      Assert.Contains("value sGrid = 3 row(s)", output);
    }
  }
}
