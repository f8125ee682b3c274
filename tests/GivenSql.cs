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
      Assert.Contains("value LBL_LastNextFailure = Last failure " + new System.DateTime(2025, 9, 15).ToShortDateString() + ",", output);
      Assert.Contains("value LBL_NumUsageAreas = 2 usage area change(s)", output);
      Assert.Contains("value LBL_AssetGroups = In 1 asset group(s)", output);
      Assert.DoesNotContain("LBL_AssetRiskEvents", output);
    }

    [Fact]
    public void BrowserNodeCostsSumTheWorkOrderCostsBetweenTheDates()
    {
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

    [Fact]
    public void InstalledMeterSearchLeavesOutMetersOutForAnActivity()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetControl_GenericApplet WMTR-9% INSTALLED 42");
      Assert.Contains("grdSearch = 1 row(s)\n  [0] key=98 gcAssetKey=98 gcAssetID=WMTR-98", output.Replace("\r", ""));
      Assert.DoesNotContain("WMTR-99", output);
    }
  }
}
