/*
 * Runs the module's own SQL against store rows through three windows: the viewer's life history
 * tab, the browser's cost node, and a generic installed meter search. For the meter search, the
 * test writes Meters42 to a temporary file and passes it to Program as an extra seed, so the
 * search has rows that the usual store lacks.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The module's own SQL text, run on the store's rows.</summary>
  public class GivenSql
  {
    [Fact]
    public void LifeHistoryCountsFailuresUsageAreasAndGroupsFromTheRows()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 97",
        "call Rule_swpLifeHistory@TPViewer tpLifeHistory");
      Assert.Contains("value LBL_FailureReport = 2 failure(s)", output);
      // The expected date is built with ToShortDateString, so it uses the same culture format as
      // the host's output.
      Assert.Contains("value LBL_LastNextFailure = Last failure " + new System.DateTime(2025, 9, 15).ToShortDateString() + ",", output);
      Assert.Contains("value LBL_NumUsageAreas = 2 usage area change(s)", output);
      Assert.Contains("value LBL_AssetGroups = In 1 asset group(s)", output);
      // The risk events label is never printed for this asset.
      Assert.DoesNotContain("LBL_AssetRiskEvents", output);
    }

    [Fact]
    public void BrowserNodeCostsSumTheWorkOrderCostsBetweenTheDates()
    {
      // The cost view is turned on with a date range before the tree is loaded. A tree node id is
      // then set, and GetDetailInfo fills the information panel for that node.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetMainBrowserApplet",
        "set ebDescription \"Pump six hundred\"",
        "set cbViewCosts true",
        "set SRCostDate_From 2025-01-01",
        "set SRCostDate_To 2025-12-31",
        "call LoadTree",
        "set InfoTree 17_600_1_Root",
        "call GetDetailInfo");
      Assert.Contains("value informationContainer_ebAssetCost = 125.5", output);
    }

    // Two installed meters of the water meter type (42) that the search filters on.
    const string Meters42 = @"table AssetType
AssetType|Description|Moniker|Class
42|Water Meter|Welririx.AssetManagement.Water.WaterMeter|System

table Asset
AssetKey|ID|UnitDesc|AssetType|Address|AddedDateTime
9898|WMTR-9898|Meter at the yard|42|1|2016-10-24
9899|WMTR-9899|Meter out for a flow test|42|1|2016-10-24

table WaterMeter
AssetKey|UnitType|Address|Position|OutForActivity
9898|R58|1|1|N
9899|R58|1|1|Y
";

    [Fact]
    public void InstalledMeterSearchLeavesOutMetersOutForAnActivity()
    {
      // The seed goes into a temporary file because Program takes extra seeds as file paths in its
      // argument array.
      string seed = System.IO.Path.GetTempFileName();
      System.IO.File.WriteAllText(seed, Meters42);
      var output = new System.IO.StringWriter();
      // Program is built directly here instead of through HostRun.Script, because the extra seed
      // file has to be passed in.
      new Welririx.AssetManagement.Host.Program(HostRun.Root, new[] { seed }, output)
        .Execute("open Welririx.AssetManagement.AssetControl_GenericApplet WMTR-9% INSTALLED 42");
      // The temporary file is deleted only after Execute has read it.
      System.IO.File.Delete(seed);
      // Only the searched type: the type 15 meters WMTR-98/99 of data/seed.txt are left out.
      Assert.Contains("grdSearch = 1 row(s)\n  [0] key=9898 gcAssetKey=9898 gcAssetID=WMTR-9898", output.ToString().Replace("\r", ""));
      Assert.DoesNotContain("WMTR-99", output.ToString());
    }
  }
}
