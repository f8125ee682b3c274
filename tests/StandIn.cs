using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>What the jobs rely on from the platform, each seen through a job.</summary>
  public class StandIn
  {
    [Fact]
    public void NewSearchReplacesRowsAndRowDeletedBeforeSaveLeavesGroup()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupApplet",
        "call AssetLookupPopup",
        "set _ctl0_uccSearchParams_SearchEdit_Description \"Pump%\"",
        "call PerformSearch",
        "set _ctl0_uccSearchParams_SearchEdit_Description \"Pump at%\"",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0 1 2",
        "call SelectRecord",
        "delete gridGroupAssets 1",
        "call AssetDeleted",
        "show gridGroupAssets");
      Assert.Contains("value _ctl0_uccSearchGrid_gdSearch = 3 row(s)", output);
      Assert.EndsWith("gridGroupAssets = 2 row(s)\n"
        + "  [0] key=1 gcComponentOrder=1 gcAssetID=P-512 gcAssetType=Pump gcDescription=Pump at Birch Road lift\n"
        + "  [1] key=3 gcComponentOrder=2 gcAssetID=P-514 gcAssetType=Pump gcDescription=Pump at Birch Road intake",
        output.Trim().Replace("\r", ""));
    }
  }
}
