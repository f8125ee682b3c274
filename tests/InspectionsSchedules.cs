/*
 * Exercises the windows that edit schedules and inspections through host scripts: fields enabled
 * by asset type, values picked from lookups, bulk updates, saves of group and unit schedules, task
 * editors and schedule viewers. Each test chains its commands into one session, so a later step
 * sees what an earlier save wrote. Refused saves print "validation field: message" lines, and
 * several tests reopen a window by its record number to prove that a save persisted. Replace("\r",
 * "") lets expected strings use "\n" whatever line ending the transcript carries.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionsSchedules
  {
    [Fact]
    public void ChosenAssetTypeOpensTheUsageIntervalForUsageEquipmentOnly()
    {
      // Type 62 opens the usage interval, which then takes 500; switching to type 10 must disable
      // the field again.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateScheduledMaintenanceApplet",
        "set ebAssetType 62",
        "call OnAssetTypeSelect",
        "set ebReschedByUsageValue 500",
        "set ebAssetType 10",
        "call OnAssetTypeSelect");
      Assert.Contains("enable ebReschedByUsageValue", output);
      // Setting the usage value drew no refusal, which shows the field was writable after the
      // first selection.
      Assert.DoesNotContain("disabled or hidden", output);
      // Only the output of the second type selection is checked for the disable.
      Assert.Contains("disable ebReschedByUsageValue", output.Substring(output.LastIndexOf("> call OnAssetTypeSelect")));
    }

    [Fact]
    public void IndexChosenInItsLookupNarrowsTheIndexHistory()
    {
      // The index lookup opened from the history window hands the chosen row back into ebIndex
      // through SelectRecord, and the next search is filtered by it.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetIndexApplet 300 10 true",
        "call OnIndexPopup",
        "select sGrid 1",
        "call SelectRecord",
        "call OnSearch");
      Assert.Contains("value ebIndex = OM", output);
      Assert.Contains("value gdSearch = 1 row(s)", output);
      Assert.Contains("[0] key=301 gcIndexHistoryKey=301 gcDate=2026-07-14 gcIndex=OM", output);
    }

    [Fact]
    public void BulkUpdateCompletesTheSelectedInspections()
    {
      // Both inspections of WM-502 are selected. The bulk window's information tab is brought up
      // with SwapRule before its fields are set, and one save applies the initiator and the
      // completed date to every selected row.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainLookupServiceInspApplet",
        "set ebAssetID WM-502",
        "call PerformSearch",
        "select gLookupInsp 0 1",
        "call OnBulkUpdateInspections",
        "call SwapRule_Information@tpInspViewer tpInfo",
        "set ebInitBy JSMITH",
        "set completedDateEditBox 2026-10-01",
        "call OnSaveInspections");
      Assert.Contains("message box (Information): 2 inspection(s) updated.", output);
      // The refreshed grid shows the new completed date on both rows.
      Assert.Contains("[0] key=2 ServiceInspection.InspectionNumber=2 ServiceInspection.InspectionType.InspectionType=CCTV ServiceInspection.Asset.ID=WM-502 ServiceInspection.CompletedDateTime=2026-10-01", output);
      Assert.Contains("[1] key=3 ServiceInspection.InspectionNumber=3 ServiceInspection.InspectionType.InspectionType=VISUAL ServiceInspection.Asset.ID=WM-502 ServiceInspection.CompletedDateTime=2026-10-01", output);
    }

    [Fact]
    public void AnAssetsInspectionSchedulesAreListed()
    {
      // The window shows two grids for asset 60: its own inspection schedules, with interval 6 and
      // unit M, and the schedules of the groups it belongs to.
      string output = HostRun.Script("open Welririx.AssetManagement.AssetInspectionSchedulesApplet 60 10 true");
      Assert.Contains("[0] key=2 gcInspKey=2 gcInspType=CCTV gcScheduledDate=2026-11-15 gcInterval=6 gcIntervalUOM=M gcCompletedDate=2026-05-15 gcExpireDate=", output);
      Assert.Contains("[0] key=2 gcGroupInspSchedKey=2 gcAssetGroup=CEDAR-MAINS gcAssetType=Water Main gcGroupInspType=VISUAL", output);
    }

    [Fact]
    public void RescheduledCalendarItemKeepsItsDescription()
    {
      // Rescheduling moves item S_10_2 to another day for the same employee; its title and
      // description must come back unchanged, and it stays movable.
      string output = HostRun.Script(
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-03-01 2026-03-31 host",
        "reschedule S_10_2 host 2026-03-20");
      Assert.Contains("item S_10_2 2026-03-20 host \"Inspection\" \"CCTV inspection of a Water Main\" (can move)", output);
    }

    [Fact]
    public void AnOpenInspectionShowsNoCompletedDate()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetInspectionsApplet 60 10",
        "call OnInspectionSearch");
      // The last row printed is the open VISUAL inspection, and its gcCompletedDate is empty.
      Assert.EndsWith("[1] key=3 gcInspectionKey=3 gcInspectionType=VISUAL gcInspectionTypeInt=0 gcCompletedDate=", output.Trim());
    }

    [Fact]
    public void GroupScheduleIsSavedAndOpensAgain()
    {
      // A new group schedule with interval 2 is saved and shown in its after-save page. The
      // creator is then finished and reopened on schedule 401 to read the group back.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateGroupScheduledMaintenanceApplet",
        "set AssetGroupBox FLUSH-2026",
        "set ebActivity FLUSH",
        "set ebInterval 2",
        "set ddbSchedType W",
        "set ebNextSched 2026-12-07",
        "call OnSave",
        "call OnOpenViewer",
        "close",
        "call FinishRule",
        "open Welririx.AssetManagement.CreateGroupScheduledMaintenanceApplet 401",
        "show AssetGroupBox");
      Assert.Contains("view /AssetManagementApplet/ScheduledMaintenance/AfterSaveGroupSchedMaint.aspx", output);
      // The viewer's interval is searched only after OnOpenViewer, so the value must come from the
      // viewer and not from the entry field.
      Assert.Contains("value ebInterval = 2", output.Substring(output.IndexOf("> call OnOpenViewer")));
      // lblMSno shows the number the save assigned, which the reopen then uses.
      Assert.Contains("value lblMSno = 401", output);
      Assert.EndsWith("AssetGroupBox = FLUSH-2026", output.Trim());
    }

    [Fact]
    public void TasksShowTheSchedulesTheyWouldMatch()
    {
      // The task editor first hosts the unit task panel. ViewMatchingSchedules lists the schedules
      // that the activity, the days in advance and the starting date select; OK ends that task,
      // and the group task panel is then opened for ELM-MAINS.
      string output = HostRun.Script(
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.TaskUnitScheduleMaintenanceApplet",
        "set uccTask_ebActivity FLUSH",
        "set uccTask_ebDaysInAdvance 30",
        "set uccTask_ebStartingDate 2026-01-01",
        "call ViewMatchingSchedules",
        "call OnClickOK",
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.TaskGroupScheduledMaintenanceApplet",
        "set uccTask_AssetGroupBox ELM-MAINS",
        "set uccTask_ebStartingDate 2026-02-01",
        "call ViewGroupSchedMaintMatchingSchedules");
      // The unit task matches only schedule 400 of WM-100.
      Assert.Contains("value Grid1 = 1 row(s)\n  [0] key=400 gcScheduleNumber=400 gcAsset=Water Main gcUnitID=WM-100 gcActivity=FLUSH", output.Replace("\r", ""));
      // EndsWith ties the group match to the last command, so the unit grid printed earlier cannot
      // satisfy it.
      Assert.EndsWith("value Grid1 = 1 row(s)\n  [0] key=400 gcGroupScheduleNumber=400 gcAssetGroupID=ELM-MAINS gcActivity=FLUSH gcPriority=", output.Replace("\r", "").Trim());
    }

    [Fact]
    public void LookupAsTheFirstWindowFindsSchedulesByActivity()
    {
      // Opened without an asset type, the lookup must search across types and return schedule 400
      // without an error box.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LookupScheduledMaintenanceApplet",
        "set ebActivity FLUSH",
        "call PerformSearch");
      Assert.Contains("[0] key=400 UnitMaintenanceSchedule.UnitScheduleKey=400 COMPTYPE=10 COMPKEY=2 COMPDESC=WM-100 UNITID=AssetKey=2 ACTCODE=FLUSH RESCHEDBY=Scheduled Date", output);
      // The activity filter leaves out schedules with activity INSPECT.
      Assert.DoesNotContain("ACTCODE=INSPECT", output);
      Assert.DoesNotContain("error box", output);
    }

    [Fact]
    public void LookupOpenedForAnAssetTypeNarrowsByItsUnitType()
    {
      // With type 10 passed in, setting the unit type to DUCT narrows the result to schedule 170
      // alone.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LookupScheduledMaintenanceApplet 10",
        "set SearchEdit_ebUnitType DUCT",
        "call PerformSearch");
      Assert.Contains("value gdSearch = 1 row(s)", output);
      Assert.Contains("[0] key=170 UnitMaintenanceSchedule.UnitScheduleKey=170 COMPTYPE=10 COMPKEY=170 COMPDESC=WM-170", output);
      Assert.DoesNotContain("error box", output);
    }

    [Fact]
    public void WaterMainScheduleIsViewedAndSaved()
    {
      // Schedule 135 is read, its interval set to 6 with CheckBox2 on, saved without any
      // validation message, and read again in a fresh viewer.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 135",
        "show ddbResched",
        "set CheckBox2 true",
        "set ebInterval 6",
        "call DefaultUpdateRule",
        "close",
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 135",
        "show ebInterval");
      Assert.Contains("ddbResched = SchedulerDate", output);
      Assert.DoesNotContain("validation", output);
      Assert.EndsWith("ebInterval = 6", output.Trim());
    }

    [Fact]
    public void VehicleScheduleShowsItsUsageUnitAndSavesByCompletionOnly()
    {
      // Schedule 300 has a usage interval, so saving it with SchedulerDate is refused; the save
      // goes through only after CompletionDate is set again.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 300",
        "show ebUsageUOM",
        "show ebWOStatus",
        "show ddbResched",
        "set ddbResched SchedulerDate",
        "call DefaultUpdateRule",
        "set ddbResched CompletionDate",
        "set ebReschedByUsageValue 6000",
        "call DefaultUpdateRule",
        "close",
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 300",
        "show ebReschedByUsageValue");
      Assert.Contains("ebUsageUOM = MI", output);
      Assert.Contains("ebWOStatus = Closed", output);
      Assert.Contains("ddbResched = CompletionDate", output);
      // This message is the refusal of the first save.
      Assert.Contains("validation ddbResched: A schedule with a usage interval is rescheduled by its completion date.", output);
      // The reopened viewer reads the usage value 6000 written by the second save.
      Assert.EndsWith("ebReschedByUsageValue = 6000", output.Trim());
    }

    [Fact]
    public void ScheduleSavedAfterARefusedSaveMovesOnByOneInterval()
    {
      // The first save is refused because the cycle starts and ends on one day; the second, with a
      // later end, is accepted.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 401",
        "set CheckBox2 true",
        "set ebCycleFrom 2026-03-01",
        "set ebCycleTo 2026-03-01",
        "call DefaultUpdateRule",
        "set ebCycleTo 2026-04-01",
        "call DefaultUpdateRule",
        "close",
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 401",
        "show ebNextSched");
      Assert.Contains("validation ebCycleFrom: The cycle cannot start and end on the same day.", output);
      // The expected next date reflects a single advance, so the refused save must not have moved
      // it.
      Assert.EndsWith("ebNextSched = 2027-05-03", output.Trim());
    }

    [Fact]
    public void TasksShowTheirSavedDaysInAdvance()
    {
      // Saving two tasks assigns them the numbers 2 and 3, and reopening each by its number must
      // show the days in advance it was saved with.
      string output = HostRun.Script(
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.TaskGroupScheduledMaintenanceApplet",
        "set ebTaskName Group",
        "set uccTask_ebDaysInAdvance 45",
        "call OnSaveTask",
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.TaskUnitScheduleMaintenanceApplet",
        "set ebTaskName Unit",
        "set uccTask_ebDaysInAdvance 30",
        "call OnSaveTask",
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.TaskGroupScheduledMaintenanceApplet 2",
        "show uccTask_ebDaysInAdvance",
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.TaskUnitScheduleMaintenanceApplet 3",
        "show uccTask_ebDaysInAdvance");
      Assert.Contains("message box: Task 3 was saved.", output);
      // The first show, for group task 2, is followed directly by its value 45.
      Assert.Contains("> show uccTask_ebDaysInAdvance\nuccTask_ebDaysInAdvance = 45", output.Replace("\r", ""));
      // The last output is the value of unit task 3.
      Assert.EndsWith("uccTask_ebDaysInAdvance = 30", output.Trim());
    }
  }
}
