using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The roadway picker's distance calculator and the usage readings' stored choice.</summary>
  public class ModuleWindowsNext
  {
    const string Picker = "AssetControl1_UCC_AssetControl1_SearchEdit_";

    /// <summary>The roadway picker's distance calculator: a distance past a marker of the roadway arrives in the picker's from box in feet.</summary>
    [Fact]
    public void DistanceCalculatorFillsThePickersFromBox()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 137",
        "call OnPopupDistCalcStart@" + Picker + "ebRWFrom",
        "set ddbMarker 1400",
        "set ebDistance 250",
        "call OnCalculate");
      Assert.Contains("modal window /AssetManagementApplet/Roadway/DistanceCalculator.aspx", output);
      Assert.Contains("value " + Picker + "ebRWFrom = 1250", output);
    }
  }
}
