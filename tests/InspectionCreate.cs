using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionCreate
  {
    [Fact]
    public void CreatesAServiceInspectionOfAWaterMainThroughItsSteps()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 60",
        "set ServiceTree 2",
        "call Next0Button",
        "set ebInitiated 2026-08-01",
        "set ebComments \"New CCTV run\"",
        "call OnFinishButton",
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 4");
      Assert.Contains("tree ServiceTree: add 2 \"CCTV\" under Root", output);
      Assert.Contains("view /AssetManagementApplet/Inspections/WaterMainCreateServiceInsp.aspx", output);
      Assert.Contains("value lbInspectionNo = 4", output);
      string viewer = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("value uccServiceViewer_ebInspectionType = CCTV", viewer);
      Assert.Contains("value uccServiceViewer_ebAssetID = WM-502", viewer);
      Assert.Contains("value uccServiceViewer_ebComments = New CCTV run", viewer);
    }

    [Fact]
    public void NoTypeChosenOrNoInitiatedDateIsRefusedAndNothingStored()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 60",
        "call Next0Button",
        "set ServiceTree 3",
        "call Next0Button",
        "set ebInitiated \"\"",
        "call OnFinishButton",
        "open Welririx.AssetManagement.Water.WaterMainLookupServiceInspApplet",
        "call PerformSearch");
      Assert.Contains("message box: Select an inspection type.", output);
      Assert.Contains("validation ebInitiated: A value is required.", output);
      string lookup = output.Substring(output.LastIndexOf("> call PerformSearch"));
      Assert.Contains("value gLookupInsp = 2 row(s)", lookup);
    }
  }
}
