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
  }
}
