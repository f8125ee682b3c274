/*
 * Checks that the asset picker on a scheduled maintenance viewer accepts another asset typed by
 * its ID. After a save and a reopen, the schedule must point at that asset's key, and no
 * validation message may appear.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class SchedulePickers
  {
    const string Schedule = "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet ";
    /// <summary>
    /// Prefix of the picker's nested box IDs. Appending a box name gives the full ID that the
    /// script sets.
    /// </summary>
    const string Picker = "AssetControl1_UCC_AssetControl1_SearchEdit_";

    [Fact]
    public void WaterMainSchedulePickerTakesAnotherMainTypedByItsID()
    {
      string output = HostRun.Script(
        Schedule + "170",
        "set " + Picker + "ebMainAsset1 WM-171",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        Schedule + "170",
        "show ebAssetKey");
      // Typing the main's ID must also fill the picker's second main box.
      Assert.Contains("value " + Picker + "ebMainAsset2 = WV-700", output);
      Assert.DoesNotContain("validation", output);
      // Only text after the last show is read, so the key comes from the reopened schedule and not
      // from the first window.
      Assert.Contains("ebAssetKey = 171", output.Substring(output.LastIndexOf("> show")));
    }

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
      // Typing the pump ID must set the picker's type code box, as this transcript line shows.
      Assert.Contains("set AssetControl1typecodeEB = \"17\"", output);
      Assert.DoesNotContain("validation", output);
      Assert.Contains("ebAssetKey = 504", output.Substring(output.LastIndexOf("> show")));
    }
  }
}
