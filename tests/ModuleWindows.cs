/*
 * Checks the windows that the asset module opens from its own windows. These are group inspections
 * created from a group search, the meter reader code editor, the inspection schedule editor, the
 * picker's zoom and floor popup, the group schedule viewer and the present condition report. Each
 * test runs one HostRun.Script session and then matches expected lines in the log, such as message
 * boxes, validation messages, window addresses and grid rows written as "[n] key=...
 * column=value".
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The module's own windows that its other windows open.</summary>
  public class ModuleWindows
  {
    [Fact]
    public void GroupInspectionIsCreatedForEachAssetOfTheGroupAndViewedFromAnInspection()
    {
      // The first group found is selected and one inspection type is chosen. The message expects
      // one inspection per asset of the group, four in all, collected under group inspection 2.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupLookupApplet",
        "set ebAssetGroupID BIRCH-PUMPS",
        "call PerformSearch",
        "select gdSearch 0",
        "call CreateGroupInspectionRule",
        "set ddbInspectionType 3",
        "call OnCreate",
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 301",
        "call OpenGroupInspViewer");
      // Inspection 301 belongs to that group, so its group viewer must list all four, with P-511
      // as row 0.
      Assert.Contains("message box: 4 inspection(s) created in group inspection 2.", output);
      Assert.Contains("gInspections = 4 row(s)", output);
      Assert.Contains("[0] key=301 gcAsset=P-511 gcInspectionType=VISUAL", output);
    }

    [Fact]
    public void MeterReaderCodeEditorAddsRefusesADuplicateAndEditsCodes()
    {
      // RC1 is already in the Water table, so the first save is refused, and the same editor then
      // saves RC3 as a new row. RC2, at grid index 1, is edited through its key.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.MeterReaderCodePopUpApplet Water",
        "call OnAddMeterReaderCode",
        "set ebCode RC1",
        "call OnSave",
        "set ebCode RC3",
        "set ebDescription \"Radio read\"",
        "call OnSave",
        "select sGrid 1",
        "call OnEditMeterReaderCode RC2",
        "set ebDescription \"Customer card\"",
        "call OnSave");
      Assert.Contains("validation ebCode: The table already has this code.", output);
      Assert.Contains("[2] key=RC3 Code=RC3 Description=Radio read", output);
      Assert.Contains("[1] key=RC2 Code=RC2 Description=Customer card", output);
    }

    [Fact]
    public void InspectionScheduleEditorAddsAndUpdatesTheAssetsSchedules()
    {
      // The arguments 60 10 true are passed to the window as given. The first save, with no type,
      // must fail on the required field, and the second adds schedule 3. Updating schedule 2
      // changes only its interval, so its type, date and unit must stay as they were.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetInspectionSchedulesApplet 60 10 true",
        "call OnInspScheduleAdd",
        "call OnSave",
        "set ddbInspectionType 2",
        "set ebScheduledDate 2027-01-15",
        "set ebInterval 6",
        "set ddbIntervalUnit M",
        "call OnSave",
        "call OnInspScheduleUpd 2",
        "set ebInterval 12",
        "call OnSave");
      Assert.Contains("validation ddbInspectionType: A value is required.", output);
      Assert.Contains("key=2 gcInspKey=2 gcInspType=CCTV gcScheduledDate=2026-11-15 gcInterval=12 gcIntervalUOM=M", output);
      Assert.Contains("key=3 gcInspKey=3 gcInspType=CCTV gcScheduledDate=2027-01-15 gcInterval=6 gcIntervalUOM=M", output);
    }

    [Fact]
    public void PickersZoomOpenTheAssetInTheViewerOfItsType()
    {
      // Each schedule's picker zooms from a different field, the second main field for 135 and the
      // ID field for 137, and both open AssetViewer with the picked asset's ID. The two closes
      // come before the next schedule is opened.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 135",
        "call OnAssetInfoViewer@AssetControl1_UCC_AssetControl1_ebMainAsset2",
        "close",
        "close",
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 137",
        "call OnAssetInfoViewer@AssetControl1_UCC_AssetControl1_SearchEdit_ebID");
      Assert.Contains("window /AssetManagementApplet/AssetViewer.aspx", output);
      Assert.Contains("value ebAssetID = WM-135", output);
      Assert.Contains("value ebAssetID = RD-137", output);
    }

    [Fact]
    public void BuildingFloorPopupListsTheFloorsOfThePickersBuilding()
    {
      // The floor popup must list F1 and F2 for schedule 138's building, and choosing a row must
      // close the popup.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 138",
        "call Rule_PopupFloor@AssetControl1_UCC_AssetControl1_SearchEdit_ebFloor",
        "select sGrid 1",
        "call SelectRecord");
      Assert.Contains("sGrid = 2 row(s)\n  [0] key=F1 FloorID=F1\n  [1] key=F2 FloorID=F2", output);
      Assert.Contains("closed /AssetManagementApplet/Building/BuildingFloorPopup.aspx", output);
    }

    [Fact]
    public void GroupScheduleViewerShowsTheGroupsSchedule()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateGroupScheduledMaintenanceApplet 400",
        "call OnOpenViewer",
        "show ebInterval");
      // The viewer uses the same page as the window that creates the group schedule, so that
      // address must appear twice, once per window.
      Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(output, "window /AssetManagementApplet/ScheduledMaintenance/CreateGroupScheduledMaintenance.aspx").Count);
      // Cutting the log at the last OnOpenViewer call makes sure the group box value is read from
      // the viewer and not from the first window.
      Assert.Contains("value AssetGroupBox = ELM-MAINS", output.Substring(output.LastIndexOf("> call OnOpenViewer")));
      Assert.EndsWith("ebInterval = 3", output.Trim());
    }
  

    /// <summary>The group's present condition report shows each asset with the latest value of its index.</summary>
    [Fact]
    public void PresentConditionReportShowsEachAssetsLatestIndexValue()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupViewerApplet 501",
        "call PresentConditionReport");
      Assert.Contains("window /AssetManagementApplet/AssetAnalysis/PresentCondition.aspx", output);
      // Rows [2] and [3] fix each asset's expected date, so a row showing an earlier inspection of
      // the same asset fails here.
      Assert.Contains("[2] AssetID=P-513 Index=COND IndexValue=2 InspectionDate=2025-01-01", output);
      Assert.Contains("[3] AssetID=P-514 Index=COND IndexValue=1 InspectionDate=2026-03-01", output);
    }
}
}
