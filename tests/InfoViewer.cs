/*
 * Checks the asset info viewer through the host: new log entries, duplicating an asset, the
 * associated assets tab, the life history summary, the inspection info button, the linear viewer,
 * and how the create wizard keeps its associated assets. Several tests cut the output at a command
 * marker such as "> show" or "> call OnPrevFromStructural". This makes each assertion look only at
 * what that command printed.
 */
using System;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The asset info viewer: its tabs, the life history summary, log entries.</summary>
  public class InfoViewer
  {
    [Fact]
    public void NewLogEntryStartsTodayByTheSignedInUser()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 5",
        "call Rule_swpAssetLog@TPViewer tpAssetLog",
        "call OnAssetLogsAdd");
      // The expected date uses the same yyyy-MM-dd form that the host prints, and "host" is the
      // signed-in user.
      Assert.Contains("value ebFromDate = " + DateTime.Today.ToString("yyyy-MM-dd"), output);
      Assert.Contains("value ebLoggedBy = host", output);
    }

    [Fact]
    public void DuplicateStoresACopyUnderTheNewId()
    {
      // Duplicating opens the add page with an empty ID and the copied description. The copy is
      // saved under the new ID and opened again by key 602.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 6",
        "call OnDuplicateAsset",
        "set ebID HY-6C",
        "call OnNextFromAddPage",
        "call OnAddingCompleted",
        "open Welririx.AssetManagement.AssetViewerApplet 602");
      Assert.Contains("window /AssetManagementApplet/../AssetManagementApplet/AssetAddPage.aspx\nvalue ebID = \nvalue ebUnitDesc = Hydrant at Pine and 2nd", output.Replace("\r", ""));
      Assert.Contains("> open Welririx.AssetManagement.AssetViewerApplet 602\nresult: Information\nwindow /AssetManagementApplet/AssetViewer.aspx\nvalue ebAssetID = HY-6C\nvalue ebAssetDesc = Hydrant at Pine and 2nd\n", output.Replace("\r", ""));
    }

    [Fact]
    public void AssociatedAssetsTabListsAddsAndRemovesByTheTypesKeyProperty()
    {
      // The search uses status All and the pattern %gauge%. Row 1 of the search is selected and
      // added. Grid row 0 is then deleted and the tab is refreshed.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 93",
        "call Rule_swpAssocAssets@TPViewer tpAssocAssets",
        "call OnAssocAssetsAdd",
        "set ddbAssetStatus All",
        "set ebDescription %gauge%",
        "call PerformSearch",
        "select gAssetPopup 1",
        "call Rule_SelectInGrid",
        "delete gAssocAssets 0",
        "call OnAssocAssetsDel@gAssocAssets",
        "call Rule_swpAssocAssets@TPViewer tpAssocAssets");
      // Before the add, the tab lists only LG-94.
      Assert.Contains("gAssocAssets = 1 row(s)\n  [0] key=94 gcAssetType=Level Gauge gcFromType= gcFromID=LG-94", output.Replace("\r", ""));
      // After the refresh only LG-95 is left. This shows that removing LG-94 took out the right
      // row and kept the added one.
      Assert.EndsWith("gAssocAssets = 1 row(s)\n  [0] key=95 gcAssetType=Level Gauge gcFromType= gcFromID=LG-95 gcToType= gcToID= gcParLineNo= gcDescription=Spare level gauge gcExpired= gcQualifier= gcAssetsKey=95", output.Replace("\r", "").Trim());
    }

    [Fact]
    public void LogTabListsAddsAndDeletesTheAssetsEntries()
    {
      // A REPR entry is saved and the tab is refreshed. The new row is then deleted and the tab
      // refreshed again.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 5",
        "call Rule_swpAssetLog@TPViewer tpAssetLog",
        "call OnAssetLogsAdd",
        "set ebLogTypeCode REPR",
        "set HTMLComments1 \"Clamp fitted\"",
        "call LogSaveRule",
        "call Rule_swpAssetLog@TPViewer tpAssetLog",
        "delete gAssetLogs 0",
        "call OnAssetLogsDelete",
        "call Rule_swpAssetLog@TPViewer tpAssetLog");
      // The saved entry gets key 201.
      Assert.Contains("gAssetLogs = 1 row(s)\n  [0] key=201 gcAssetLogType=REPR gcAssetLogDesc=Repaired", output.Replace("\r", ""));
      Assert.EndsWith("gAssetLogs = 0 row(s)", output.Replace("\r", "").Trim());
    }

    [Fact]
    public void LifeHistoryOfAMainWithInspectionsIsBuiltAndAListClosesBackToIt()
    {
      // The life history is built for asset 200, the asset groups list is opened from it, and that
      // list is closed.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 200",
        "call Rule_swpLifeHistory@TPViewer tpLifeHistory",
        "call OnLHDetailButtonClick AssetGroups",
        "close");
      // The AssetIndexes text template is shown straight after the tab loads.
      Assert.Contains("tab tpLifeHistory /AssetManagementApplet/../AssetManagementApplet/InfoViewer_LifeHistory.ascx\ntext template AssetIndexes shown", output.Replace("\r", ""));
      Assert.Contains("value LBL_AssetGroups = In 0 asset group(s)", output);
      Assert.Contains("closed /AssetManagementApplet/LHAssetGroupsDetails.aspx", output);
      // No error may appear anywhere, including while the list closes.
      Assert.DoesNotContain("Error", output);
    }

    [Fact]
    public void LifeHistoryOfAHydrantIsBuiltAndAListClosesBackToItWithTheAssetShown()
    {
      // The same steps as for the main, but a show after the close checks that the viewer still
      // holds the hydrant.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 6",
        "call Rule_swpLifeHistory@TPViewer tpLifeHistory",
        "call OnLHDetailButtonClick AssetGroups",
        "close",
        "show ebAssetID");
      Assert.Contains("value LBL_RecentInspections = No completed inspections", output);
      Assert.Contains("closed /AssetManagementApplet/LHAssetGroupsDetails.aspx", output);
      // Only the text after the show command is checked, so this proves the value is still there
      // after the close.
      Assert.Contains("ebAssetID = HY-600", output.Substring(output.IndexOf("> show ebAssetID")));
      Assert.DoesNotContain("Error", output);
    }

    [Fact]
    public void LifeHistoryOfAHydrantAndARoadwayCountsTheYearsFromTheirInstalledDates()
    {
      // The years of service are whole days divided by 365, with the remainder dropped, so 800
      // days gives 2 years. The output is split at the second open, so each asset's label is
      // checked only against its own text.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 110",
        "call Rule_swpLifeHistory@TPViewer tpLifeHistory",
        "open Welririx.AssetManagement.AssetViewerApplet 137",
        "call Rule_swpLifeHistory@TPViewer tpLifeHistory");
      string roadway = output.Substring(output.IndexOf("> open Welririx.AssetManagement.AssetViewerApplet 137"));
      Assert.Contains("value LBL_FailureReport = 0 failure(s) in " + (DateTime.Now - new DateTime(2019, 5, 20)).Days / 365 + " year(s) of service", output.Substring(0, output.Length - roadway.Length));
      Assert.Contains("value LBL_RecentInspections = No completed inspections", roadway);
      Assert.Contains("value LBL_FailureReport = 0 failure(s) in " + (DateTime.Now - new DateTime(2011, 10, 3)).Days / 365 + " year(s) of service", roadway);
      Assert.DoesNotContain("Error", output);
    }

    [Fact]
    public void InspectionsInfoButtonShowsItsTypesOperatingProcedure()
    {
      // The info button opens a modal window with the inspection type's operating procedure.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 2",
        "call ClickInfoButton");
      Assert.Contains("modal window /AssetManagementApplet/../AssetManagementApplet/Inspections/AssetInspTypeInstruction.aspx \"Standard Operating Procedure\"", output);
      Assert.Contains("value htmlStdOpProc = Lower the camera at the upstream manhole", output);
    }

    [Fact]
    public void LinearViewerShowsAMainAndTheZoomItIsGivenAfterItsViewIsSwapped()
    {
      // RescaleViewer is called with 4 as the zoom, and the show then prints the pixels per unit.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLinearViewerApplet 253",
        "call RescaleViewer 120 4",
        "show uccLinearViewer_ebPixelsPerUnit");
      Assert.Contains("value ebAssetID = WM-253", output);
      // Only the output after the show is checked, so it proves the zoom is still 4 after the view
      // was swapped.
      Assert.Contains("uccLinearViewer_ebPixelsPerUnit = 4", output.Substring(output.IndexOf("> show")));
    }

    [Fact]
    public void WizardKeepsItsAssociatedAssetsLessTheRemovedOneWhenGoingBackAndForth()
    {
      // Search rows 0 and 1 are both added, then row 0 is deleted. Going forward one page and back
      // again reloads the add page.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetCreateApplet 60",
        "set ebID RES-9",
        "call OnAssocAssetsAdd",
        "set ddbAssetStatus All",
        "set ebDescription %gauge%",
        "call PerformSearch",
        "select gAssetPopup 0 1",
        "call Rule_SelectInGrid",
        "delete gAssocAssets 0",
        "call OnAssocAssetsDel@gAssocAssets",
        "call OnNextFromAddPage",
        "call OnPrevFromStructural");
      // The output is cut at the last back step, so the check only sees the grid as it was
      // reloaded.
      string back = output.Replace("\r", "").Substring(output.Replace("\r", "").LastIndexOf("> call OnPrevFromStructural"));
      Assert.Contains("value gAssocAssets = 1 row(s)\n  [0] key=95 gcAssetType=Level Gauge gcFromType= gcFromID=LG-95 ", back);
    }

    [Fact]
    public void WizardDropsEveryAssociatedAssetRemovedAtOnce()
    {
      // Row 0 is deleted twice before the single delete event, so both added rows are removed
      // together.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetCreateApplet 60",
        "set ebID RES-9",
        "call OnAssocAssetsAdd",
        "set ddbAssetStatus All",
        "set ebDescription %gauge%",
        "call PerformSearch",
        "select gAssetPopup 0 1",
        "call Rule_SelectInGrid",
        "delete gAssocAssets 0",
        "delete gAssocAssets 0",
        "call OnAssocAssetsDel@gAssocAssets",
        "call OnNextFromAddPage",
        "call OnPrevFromStructural");
      string back = output.Replace("\r", "").Substring(output.Replace("\r", "").LastIndexOf("> call OnPrevFromStructural"));
      // The reloaded grid is empty, so every removed row was dropped, not only the first.
      Assert.Contains("value gAssocAssets = 0 row(s)", back);
    }
  }
}
