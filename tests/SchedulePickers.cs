using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class SchedulePickers
  {
    const string Schedule = "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet ";
    const string Picker = "AssetControl1_UCC_AssetControl1_SearchEdit_";

    [Fact]
    public void PumpSchedulePickerTakesAnotherPumpByItsID()
    {
      string output = HostRun.Script(
        Schedule + "190",
        "set " + Picker + "ebID P-513",
        "call DefaultUpdateRule",
        "close",
        Schedule + "190",
        "show ebAssetKey");
      Assert.Contains("set AssetControl1typecodeEB = \"17\"", output);
      Assert.DoesNotContain("validation", output);
      Assert.Contains("ebAssetKey = 504", output.Substring(output.LastIndexOf("> show")));
    }
  }
}
