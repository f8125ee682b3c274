using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The module's own windows that its other windows open.</summary>
  public class ModuleWindows
  {
    [Fact]
    public void GroupInspectionIsCreatedForEachAssetOfTheGroupAndViewedFromAnInspection()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupLookupApplet",
        "set ebAssetGroupID BIRCH-PUMPS",
        "call PerformSearch",
        "select gdSearch 0",
        "call CreateGroupInspectionRule",
        "set ddbInspectionType 3",
        "call OnCreate",
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 4",
        "call OpenGroupInspViewer");
      Assert.Contains("message box: 4 inspection(s) created in group inspection 2.", output);
      Assert.Contains("gInspections = 4 row(s)", output);
      Assert.Contains("[0] key=4 gcAsset=P-511 gcInspectionType=VISUAL", output);
    }
  }
}
