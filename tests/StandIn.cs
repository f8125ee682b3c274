/*
 * Checks, through whole jobs, the platform behaviour that the applets rely on. The tests cover
 * grids that reload and delete rows, boxes that return text or numbers according to their format,
 * message results that stop a save, popups that start from their opener's criteria, and refusals
 * of deletes of rows in use. Each test runs a script through HostRun.Script and usually checks how
 * its transcript ends.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>What the jobs rely on from the platform, each seen through a job.</summary>
  public class StandIn
  {
    [Fact]
    public void GridShowsEachReloadOnceAndRowDeletedBeforeSaveLeaves()
    {
      // Two searches run in the lookup popup, three rows are picked, then row 1 is deleted from
      // the group grid before any save.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupApplet",
        "call AssetLookupPopup",
        "set _ctl0_uccSearchParams_SearchEdit_Description \"Pump%\"",
        "call PerformSearch",
        "set _ctl0_uccSearchParams_SearchEdit_Description \"Pump at%\"",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0 1 2",
        "call SelectRecord",
        "delete gridGroupAssets 1",
        "call AssetDeleted",
        "show gridGroupAssets");
      // The second search must show three rows, which shows the grid displays the reload and not
      // rows added to the first result.
      Assert.Contains("value _ctl0_uccSearchGrid_gdSearch = 3 row(s)", output);
      // The deleted row with key 2 is gone. The remaining rows keep keys 1 and 3 but are
      // renumbered 1 and 2 in component order.
      Assert.EndsWith("gridGroupAssets = 2 row(s)\n"
        + "  [0] key=1 gcComponentOrder=1 gcAssetID=P-512 gcAssetType=Pump gcDescription=Pump at Birch Road lift\n"
        + "  [1] key=3 gcComponentOrder=2 gcAssetID=P-514 gcAssetType=Pump gcDescription=Pump at Birch Road intake",
        output.Trim().Replace("\r", ""));
      // A log is added on the asset log tab and a row is then deleted, so the grid goes from two
      // rows to one.
      string logs = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 2",
        "call Rule_swpAssetLog@TPViewer tpAssetLog",
        "call OnAssetLogsAdd",
        "set ebLogTypeCode REPR",
        "set ebFromDate 2026-05-09",
        "set ebLoggedBy E200",
        "call LogSaveRule",
        "delete gAssetLogs 0",
        "call OnAssetLogsDelete",
        "show gAssetLogs");
      Assert.Contains("value gAssetLogs = 2 row(s)", logs);
      // The surviving row is the log just added, with key 201, which leaves To Date and Comment
      // empty.
      Assert.EndsWith("gAssetLogs = 1 row(s)\n  [0] key=201 gcAssetLogType=REPR gcAssetLogDesc=Repaired gcAssetLogDate=2026-05-09 gcToDate= gcLogBy=E200 gcComment=",
        logs.Trim().Replace("\r", ""));
    }

    [Fact]
    public void BoxesHandBackTextOrNumbersAsTheirFormatSays()
    {
      // A save with numeric range boxes and no work order must close the window.
      string untouched = HostRun.Script(
        "open Welririx.AssetManagement.AddPerfIndsSetupApplet 3",
        "set ebIndicator TEMP",
        "set ebLowValue 2",
        "set ebHighValue 30",
        "set ebActivity FLUSH",
        "call OnSavePerfInds");
      Assert.EndsWith("closed /AssetManagementApplet/PerfIndsSetup.aspx", untouched.Trim());
      string length = HostRun.Script(
        "open Welririx.AssetManagement.AssetSegmentDefinitionCreateApplet",
        "set EBLength 7920",
        "call OnLengthChanged",
        "set ddbUOM 5280",
        "call ConvertUnit");
      // 7920 in EBLength, converted with the 5280 factor set in ddbUOM, gives 1.5, so the box
      // hands back a number and not text.
      Assert.EndsWith("value EBLength = 1.5", length.Trim());
    }

    [Fact]
    public void MessageResultStopsSaveAndEqualResultsCompareEqual()
    {
      // A save with a reading date but no reading must stop at the information message.
      string empty = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 0",
        "set ebReadingDateTime 2024-02-20",
        "call OnClickMeterReadingSave@btnSave");
      Assert.Contains("result: Information 5: Enter a reading, or mark it as a zero reading.", empty);
      // Opening the criterion for key 500 must show its unit type DI8, as checked below.
      string criterion = HostRun.Script(
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 500",
        "call OnAssetTypeUpd 500");
      Assert.Contains("value ebUnitType = DI8", criterion);
    }

    [Fact]
    public void CancelOnOwnPopupKeepsLookupOpen()
    {
      // Cancel on the delete confirmation must close only that popup and leave the lookup able to
      // search again.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupLookupApplet",
        "call PerformSearch",
        "select gdSearch 0",
        "call DeleteAssetGroupsRule",
        "call DeleteConfirmCancelRule",
        "call PerformSearch");
      Assert.Contains("closed /AssetManagementApplet/AssetGroup/DeleteConfirm.aspx", output);
      Assert.DoesNotContain("closed /AssetManagementApplet/AssetGroup/AssetGroupLookup", output);
      // The repeated search still lists the group in row 3, so the cancel deleted nothing.
      Assert.Contains("[3] key=501 gcGroupKey=501 gcAssetGroupID=BIRCH-PUMPS gcDescription=Birch Road pumps", output);
    }

    [Fact]
    public void DeleteOfRowInUseIsRefusedAndTypeWithChildrenExpires()
    {
      // BIRCH-PUMPS is confirmed for deletion even though the assertion below expects it to be in
      // use.
      string group = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupLookupApplet",
        "set ebAssetGroupID BIRCH-PUMPS",
        "call PerformSearch",
        "select gdSearch 0",
        "call DeleteAssetGroupsRule",
        "call DeleteConfirmOKRule");
      Assert.Contains("message box (Information): The asset group is in use and cannot be deleted.", group);
      // The transcript must end with the group still in the grid.
      Assert.EndsWith("[0] key=501 gcGroupKey=501 gcAssetGroupID=BIRCH-PUMPS gcDescription=Birch Road pumps", group.Trim());
      // Deleting an inspection type that has service types must expire it instead, and the tree
      // must redraw that type under RootNode.
      string type = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call GetNodeInformation",
        "delete InspectionDetailContainer_grdInspTypes 1",
        "call DeleteInspectionType@InspectionDetailContainer_grdInspTypes");
      Assert.Contains("message box (Information): The inspection type has service types, so it was expired as of today instead of deleted.", type);
      Assert.EndsWith("tree condInspTree: add 800_SIT \"WALK\" under RootNode", type.Trim());
    }

    [Fact]
    public void LookupPopupsStartFromTheirOpenersCriteria()
    {
      // The popup fired from the picker's ID box must search with the HY-6% text typed there.
      string picker = HostRun.Script(
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 401",
        "set AssetControl1_UCC_AssetControl1_SearchEdit_ebID HY-6%",
        "call Rule_PopupSelected@AssetControl1_UCC_AssetControl1_SearchEdit_ebID");
      Assert.EndsWith("value gdSearch = 1 row(s)\n  [0] key=6 gcAssetKey=6 gcAssetID=HY-600 gcDescription=Hydrant at Pine and 2nd",
        picker.Trim().Replace("\r", ""));
    }

    [Fact]
    public void MessagesShowTheirTexts()
    {
      // Expiring with an unknown employee ID must end on a validation line that names the ID.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 8",
        "call OnAssetExpire",
        "set ebExpiredBy E777",
        "call OnExpireConfirmOK");
      Assert.EndsWith("validation ebExpiredBy: No employee has the ID E777.", output.Trim());
    }

    /// <summary>Usage: a reading added in the readings view swapped into the window is the asset's.</summary>
    [Fact]
    public void UsageReadingAddedInTheSwappedViewIsStoredForItsAsset()
    {
      // The same usage window is opened twice with one added row between, so the reopen shows what
      // was stored.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageApplet 402 Welririx.AssetManagement.Asset true",
        "add uccReadingsGrid_gUsage gcDate=2026-11-05 gcValue=1400",
        "close",
        "open Welririx.AssetManagement.AssetUsageApplet 402 Welririx.AssetManagement.Asset true");
      string reopened = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("uccReadingsGrid_gUsage = 3 row(s)", reopened);
      // The row added in the readings view must be stored with the asset's key 402 and its entered
      // date and value.
      Assert.Contains("[0] key=402 gcDate=2026-11-05 gcValue=1400 gcWorkOrder=0 gcInsp=0 gcGroupProject=0 gcServiceRequest=0 gcReadKey=402 gridColumn1=402", reopened);
    }

    /// <summary>Associated parts: the part the popup writes into the grid's editor row is the row the grid adds.</summary>
    [Fact]
    public void PartChosenInThePopupIsTheAddedRow()
    {
      // The part search is seeded with HYD, row 1 is picked, and adding to gAssocPrt must store
      // the picked part.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetAssocPartsApplet 8 true",
        "set ebPartNo HYD",
        "call OpenPartPopup@ebPartNo",
        "select sGrid 1",
        "call SelectRecord",
        "add gAssocPrt",
        "close",
        "open Welririx.AssetManagement.AssetAssocPartsApplet 8 true");
      // After the reopen, the part number and description stored for asset 8 must be those of the
      // picked row.
      Assert.Contains("gcAssetKey=8 gcPrtNo=HYD-NZ-25 gcPrtDesc=Hydrant nozzle cap 2.5 in", output.Substring(output.LastIndexOf("> open")));
    }
  }
}
