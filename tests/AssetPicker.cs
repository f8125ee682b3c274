/*
 * Checks the asset picker of scheduled maintenance record 401 with an ID typed in, an ID chosen
 * through its lookup popup, and an unknown ID. Each test saves with DefaultUpdateRule, closes,
 * reopens the record and shows ebAssetKey, so the last line is the key that was stored.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class AssetPicker
  {
    const string Viewer = "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 401";
    const string Picker = "AssetControl1_UCC_AssetControl1_SearchEdit_ebID";

    [Fact]
    public void HydrantIdTypedInThePickerGivesTheScheduleItsAsset()
    {
      string output = HostRun.Script(
        Viewer,
        "set " + Picker + " HY-600",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        Viewer,
        "show ebAssetKey");
      // Both HY-200 and HY-600 are printed as picker values; the saved key 6 belongs to HY-600, as
      // the lookup row in the next test shows.
      Assert.Contains("value " + Picker + " = HY-200", output);
      Assert.Contains("value " + Picker + " = HY-600", output);
      Assert.EndsWith("ebAssetKey = 6", output.Trim());
    }

    [Fact]
    public void LookupPopupOfThePickerHandsTheChosenHydrantBack()
    {
      string output = HostRun.Script(
        Viewer,
        "set " + Picker + " HY-6%",
        "call Rule_PopupSelected@" + Picker,
        "select gdSearch 0",
        "call SelectRecord",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        Viewer,
        "show ebAssetKey");
      // Calling the popup rule opens the lookup control as a modal window, and the pattern HY-6%
      // lists key 6 as row 0.
      Assert.Contains("modal window /AssetManagementApplet/AssetControl/AssetControlLookup_SingleField.ascx", output);
      Assert.Contains("[0] key=6 gcAssetKey=6 gcAssetID=HY-600", output);
      Assert.Contains("value " + Picker + " = HY-600", output);
      Assert.EndsWith("ebAssetKey = 6", output.Trim());
    }

    [Fact]
    public void UnknownIdIsRefusedAndTheAssetStays()
    {
      string output = HostRun.Script(
        Viewer,
        "set " + Picker + " XX-9",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        Viewer,
        "show ebAssetKey");
      Assert.Contains("validation " + Picker + ": No asset of this type has this ID.", output);
      // After the refusal, the reopened record still has key 3.
      Assert.EndsWith("ebAssetKey = 3", output.Trim());
    }
  }
}
