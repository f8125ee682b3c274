/*
 * Tests the asset picker inside the scheduled maintenance viewer, opened for schedules whose
 * assets are of different kinds, through its fields, its popups and its lookups. Schedule and
 * Picker hold the shared open command and the picker's control prefix, and each test appends a
 * schedule key or a field suffix to them. A save runs as a fixed sequence: set picker fields, tick
 * CheckBox2, call DefaultUpdateRule, close, reopen the same schedule, and read the stored values.
 * Refused input is shown as a "validation" line naming the field.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class PickersLookup
  {
    /// <summary>
    /// The trailing space lets a schedule key be appended straight onto the command.
    /// </summary>
    const string Schedule = "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet ";
    /// <summary>
    /// This is the prefix of the picker's inner controls; a suffix such as ebID or ebFloor
    /// completes a control name.
    /// </summary>
    const string Picker = "AssetControl1_UCC_AssetControl1_SearchEdit_";

    [Fact]
    public void EachPickerKindOpensItsViewAndItsPopupFindsTheAsset()
    {
      // Schedule 140 is saved with parallel line B and reopened to show its asset key. Schedules
      // 139, 137 and 138 then each open their lookup popup, and two closes follow each before the
      // next open.
      string output = HostRun.Script(
        Schedule + "140",
        "set " + Picker + "ebParallelLineNumber B",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        Schedule + "140",
        "show ebAssetKey",
        "close",
        Schedule + "139",
        "call Rule_PopupSelected@" + Picker + "ebSegmentID",
        "close",
        "close",
        Schedule + "137",
        "call Rule_PopupSelected@" + Picker + "ebID",
        "close",
        "close",
        Schedule + "138",
        "call Rule_PopupSelected@" + Picker + "ebID");
      // The reopened schedule 140 must hold asset key 141 after line B was saved, and no schedule
      // may report "No view".
      Assert.Contains("ebAssetKey = 141", output);
      Assert.Contains("modal window /AssetManagementApplet/AssetControl/AssetControlLookup_StreetSegment.ascx", output);
      Assert.Contains("[0] key=139 gcAssetKey=139 gcAssetID=SS-139 gcAssetID2=SS-239", output);
      Assert.Contains("modal window /AssetManagementApplet/AssetControl/AssetControlLookup_Linear.ascx", output);
      Assert.Contains("[0] key=137 gcAssetKey=137 gcAssetID=RD-137", output);
      Assert.Contains("[0] key=138 gcAssetKey=138 gcAssetID=BLD-138", output);
      Assert.DoesNotContain("No view", output);
    }

    [Fact]
    public void WaterMainPickerTakesTheMainWithItsParallelLine()
    {
      // Setting line B on schedule 135 and saving must set the picker's type code to 10 and put
      // WV-700 in the second main field. The reopened schedule must end the log showing asset key
      // 136.
      string output = HostRun.Script(
        Schedule + "135",
        "set " + Picker + "ebParallelLineNumber B",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        Schedule + "135",
        "show ebAssetKey");
      Assert.Contains("set AssetControl1typecodeEB = \"10\"", output);
      Assert.Contains("value " + Picker + "ebMainAsset2 = WV-700", output);
      Assert.EndsWith("ebAssetKey = 136", output.Trim());
    }

    [Fact]
    public void ExpiredStatusOfThePopupListsOnlyExpiredAssets()
    {
      // The hydrant lookup lists once when it opens and again after Expired is chosen. The
      // substring starts at the last gdSearch listing, which must hold HY-601 alone.
      string output = HostRun.Script(
        Schedule + "401",
        "call Rule_PopupSelected@" + Picker + "ebID",
        "set SearchCombo_ddbStatus Expired",
        "call PerformSearch");
      string expired = output.Substring(output.LastIndexOf("value gdSearch"));
      Assert.Contains("value gdSearch = 1 row(s)", expired);
      Assert.Contains("gcAssetID=HY-601", expired);
    }
    [Fact]
    public void UnitTypePopupOfThePickerLookupNarrowsItsSearch()
    {
      // Picking row 1, DRY, from the unit type popup fills the lookup's unit type box. The search
      // then run with status All must list no row, which is checked only in the text after the
      // last PerformSearch.
      string output = HostRun.Script(
        Schedule + "401",
        "call Rule_PopupSelected@" + Picker + "ebID",
        "call OnUnitTypePopup@SearchEdit_ebUnitType",
        "select sGrid 1",
        "call SelectRecord",
        "set SearchCombo_ddbStatus All",
        "call PerformSearch");
      Assert.Contains("AssetControlLookup_SingleField.ascx \"Water Hydrant Lookup\"", output);
      Assert.Contains("[1] key=DRY gcValue=DRY", output);
      Assert.Contains("value SearchEdit_ebUnitType = DRY", output);
      Assert.DoesNotContain("  [0]", output.Substring(output.LastIndexOf("> call PerformSearch")));
    }
    [Fact]
    public void BuildingPickerTakesTheFloorAndRoomTypedOrPickedFromTheirPopups()
    {
      // F9 must be refused as no floor of building 138. F1 and R102 are then typed and saved.
      // After reopening, F2 and R201 are picked from the popups and saved by a further
      // DefaultUpdateRule before the last reopen.
      string output = HostRun.Script(
        Schedule + "138",
        "set " + Picker + "ebFloor F9",
        "call DefaultUpdateRule",
        "set " + Picker + "ebFloor F1",
        "set " + Picker + "ebRoom R102",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        Schedule + "138",
        "call Rule_PopupFloor@" + Picker + "ebFloor",
        "select sGrid 1",
        "call SelectRecord",
        "call Rule_PopupRoom@" + Picker + "ebRoom",
        "select sGrid 0",
        "call SelectRecord",
        "call DefaultUpdateRule",
        "close",
        Schedule + "138");
      Assert.Contains("validation " + Picker + "ebFloor: The floor ID is not a floor of the building.", output);
      // IndexOf finds the first close, which follows the typed save, so the typed values are read
      // from the text that follows it.
      string typed = output.Substring(output.IndexOf("> close"));
      Assert.Contains("value " + Picker + "ebFloor = F1", typed);
      Assert.Contains("value " + Picker + "ebRoom = R102", typed);
      Assert.Contains("[0] key=R201 RoomID=R201 FloorID=F2", output);
      string picked = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("value " + Picker + "ebFloor = F2", picked);
      Assert.Contains("value " + Picker + "ebRoom = R201", picked);
    }
    [Fact]
    public void RoadwayPickerTakesItsFromAndToDistancesWithinTheRoadway()
    {
      // A from distance of 900 against a to of 500 must be refused. Then 100 to 500 is saved, and
      // both distances must come back after the last open.
      string output = HostRun.Script(
        Schedule + "137",
        "set " + Picker + "ebRWFrom 900",
        "set " + Picker + "ebRWTo 500",
        "call DefaultUpdateRule",
        "set " + Picker + "ebRWFrom 100",
        "set " + Picker + "ebRWTo 500",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        Schedule + "137");
      Assert.Contains("validation " + Picker + "ebRWFrom: The from distance is greater than the to distance.", output);
      string saved = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("value " + Picker + "ebRWFrom = 100", saved);
      Assert.Contains("value " + Picker + "ebRWTo = 500", saved);
    }
}
}
