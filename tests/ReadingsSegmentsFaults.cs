/*
 * Drives applets through HostRun.Script and checks the transcript text it returns. The tests cover
 * meter readings whose usage is calculated after a refused save, segment definitions whose
 * criteria keep their keys across saves, and a popup that titles itself from its arguments.
 * Commands run in the order listed, so each one acts on whatever the earlier ones left open.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class ReadingsSegmentsFaults
  {
    /// <summary>A Calculate after a refused Save shows the usage without saving; the water reading viewer shows its cycle and corrected flags.</summary>
    [Fact]
    public void CalculateAfterRefusedSaveDoesNotSaveAndViewerShowsAllFlags()
    {
      // The SMTR and STMT readings are entered under keys 403 and 404 and listed again through
      // their readings applets. Those listings show whether either refused save stored a row.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageSMTRReadingApplet 403 0",
        "set ebReadingDateTime 2026-03-01",
        "call OnClickMeterReadingSave@btnSave",
        "set ebReading 30",
        "call OnClickCalculateUsage@lblCalculateUsage",
        "answer ok",
        "close",
        "open Welririx.AssetManagement.ManageSTMTReadingApplet 404 0",
        "set ebReadingDateTime 2026-03-01",
        "call OnClickMeterReadingSave@btnSave",
        "set ebReading 2300",
        "call OnClickCalculateUsage@lblCalculateUsage",
        "close",
        "open Welririx.AssetManagement.SMTRReadingsApplet 403 true",
        "close",
        "open Welririx.AssetManagement.STMTReadingsApplet 404 true",
        "close",
        "open Welririx.AssetManagement.WMTRReadingInfoViewerApplet 2");
      Assert.Contains("value ebUsage = 40", output);
      Assert.Contains("value ebUsage = 150", output);
      // Carriage returns are stripped so the multi-line expectation matches on any line ending.
      // Closing the STMT window must report Information and then close its page.
      Assert.Contains("> close\nresult: Information\nclosed /AssetManagementApplet/ManageSTMTReading.aspx", output.Replace("\r", ""));
      // No listed row may carry the reading date that was set before the refused save, which shows
      // that Calculate stored nothing.
      Assert.DoesNotContain("gcReadingDate=2026-03-01", output);
      // The water reading viewer opened last must show the cycle flag set and the corrected flag
      // clear, on consecutive lines.
      Assert.Contains("value cbIsCycle = True\nvalue cbIsCorrected = False", output.Replace("\r", ""));
    }

    [Fact]
    public void SavedSegmentDefinitionCriteriaKeepTheirKeys()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 500",
        "call OnSaveSegmentDefn",
        "call OnAssetTypeUpd 501",
        "set ebUnitType PVC6",
        "call OnSaveAssetType",
        "call OnSaveSegmentDefn",
        "close",
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 500");
      Assert.DoesNotContain("No data found", output);
      // Only text from the last open onward is checked, so rows printed before the reopen cannot
      // satisfy the asserts below.
      string reopened = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("[0] key=500 gcAssetType=Water Main gcUnitType=DI8", reopened);
      Assert.Contains("[1] key=501 gcAssetType=Water Valve gcUnitType=PVC6", reopened);
      // The absence of a third row shows that saving the definition twice did not duplicate a
      // criterion.
      Assert.DoesNotContain("[2]", reopened);
    }

    [Fact]
    public void AssetsByUnitTypePopupTitlesItselfWithTypeAndUnitType()
    {
      string output = HostRun.Script("open Welririx.AssetManagement.PopupByUnitTypeApplet STD 11");
      Assert.Contains("modal window /AssetManagementApplet/PopupByUnitType.ascx \"Water Hydrant Assets of Unit Type STD\"", output);
    }
  }
}
