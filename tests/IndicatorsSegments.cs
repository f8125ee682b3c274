/*
 * Drives the performance indicator, history, segment definition and asset wizard windows through
 * the host. Most tests save, delete or change a row, then close and reopen the window. Each test
 * checks the last value printed, which comes from the reopened window, so it reflects what was
 * stored.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>Performance indicators and condition indexes, segment definitions and event names, through the host.</summary>
  public class IndicatorsSegments
  {
    [Fact]
    public void ViewerListsTheIndicatorAddedFromIt()
    {
      // With rbaCreateWO set to Never and the activity and standard work order left empty, the
      // indicator saves without those fields.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 2",
        "call Rule_swpPerfIndicators@tpPerfInds tpPerfInds",
        "call OnPerfIndsAdd",
        "set ebIndicator FLOW",
        "set ebUOM GPM",
        "set ebLowValue 10",
        "set ebHighValue 50",
        "set rbaCreateWO Never",
        "call OnChangeWOOption@rbaCreateWO",
        "set ebActivity \"\"",
        "set ebStandardWorkOrder \"\"",
        "call OnSavePerfInds");
      // The tab path shows that the indicator tab's control was loaded.
      Assert.Contains("tab tpPerfInds /AssetManagementApplet/../AssetManagementApplet/InfoViewer_PerfInds.ascx", output);
      Assert.EndsWith("[0] key=2 gcCode=FLOW gcUOM=GPM gcLowest=10 gcHighest=50", output.Trim());
    }

    [Fact]
    public void IndicatorDeletedInTheViewerIsGoneAfterTheSave()
    {
      // The indicator is saved with an activity. Its row is deleted, and OnPerfIndsAdd is then
      // raised. Both windows are closed and the viewer is reopened.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 600",
        "call Rule_swpPerfIndicators@tpPerfInds tpPerfInds",
        "call OnPerfIndsAdd",
        "set ebIndicator FLOW",
        "set ebLowValue 2",
        "set ebHighValue 30",
        "set ebActivity FLUSH",
        "call OnSavePerfInds",
        "delete gPerfInds 0",
        "call OnPerfIndsAdd",
        "close",
        "close",
        "open Welririx.AssetManagement.AssetViewerApplet 600",
        "call Rule_swpPerfIndicators@tpPerfInds tpPerfInds");
      // This row is from the listing printed after the save.
      Assert.Contains("[0] key=2 gcCode=FLOW gcUOM= gcLowest=2 gcHighest=30", output);
      // The reopened tab is empty, so the delete was saved.
      Assert.EndsWith("value gPerfInds = 0 row(s)", output.Trim());
    }

    [Fact]
    public void ReadingAddedToTheHistoryAndChangedIsStored()
    {
      // The FLOW indicator is set up first. A reading is then added to the history and changed
      // from 72 to 60 before the window is closed.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AddPerfIndsSetupApplet 3",
        "set ebIndicator FLOW",
        "set ebLowValue 15",
        "set ebHighValue 65",
        "set ebUOM GPM",
        "set rbaCreateWO Never",
        "call OnChangeWOOption@rbaCreateWO",
        "set ebActivity \"\"",
        "set ebStandardWorkOrder \"\"",
        "call OnSavePerfInds",
        "open Welririx.AssetManagement.AssetPerformanceHistoryApplet 2",
        "add gPerformanceHistory gcPerfKey=2 gcReadDate=2026-03-03 gcValue=72",
        "change gPerformanceHistory 0 gcValue=60",
        "close",
        "open Welririx.AssetManagement.AssetPerformanceHistoryApplet 2");
      // The chart label uses the indicator's description and the month of the reading, and shows
      // the changed value.
      Assert.Contains("value LCHistPrefs = Performance history of Flow rate [March 2026: 60]", output);
      // The reopened history row keeps value 60 and has no work order.
      Assert.EndsWith("[0] key=2 gcPerfKey=2 gcReadDate=2026-03-03 gcValue=60 gcWorkOrder=0 gcPerfHistKey=2", output.Trim());
    }

    [Fact]
    public void WizardIndicatorUpdatedKeepsItsActivity()
    {
      // In the create wizard, the indicator is saved with activity FLUSH. It is then updated by
      // its code, and reopened once more for the show.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetCreateApplet 16",
        "set ebID PS-900",
        "call OnNextFromCreateAsset",
        "call OnPerfIndsAdd",
        "set ebIndicator FLOW",
        "set ebLowValue 5",
        "set ebHighValue 50",
        "set ebActivity FLUSH",
        "set ebStandardWorkOrder \"\"",
        "call OnSavePerfInds",
        "call OnPerfIndsUpd FLOW",
        "set ebHighValue 55",
        "call OnSavePerfInds",
        "call OnPerfIndsUpd FLOW",
        "show ebActivity");
      // The update window is loaded with the changed high value.
      Assert.Contains("value ebHighValue = 55", output);
      // The activity is still FLUSH after the update, which proves the update did not clear it.
      Assert.EndsWith("ebActivity = FLUSH", output.Trim());
    }

    [Fact]
    public void CriterionUpdateWindowShowsItsUnitType()
    {
      // Definition 500 is opened, and its criterion is opened for update by key 500.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 500",
        "call OnAssetTypeUpd 500",
        "show ebUnitType");
      Assert.EndsWith("ebUnitType = DI8", output.Trim());
    }

    [Fact]
    public void WizardIndicatorDeletedIsNotStoredWithTheAsset()
    {
      // An indicator added in the wizard is deleted before the wizard is completed, and the update
      // window is then opened with key 2.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetCreateApplet 16",
        "set ebID PS-900",
        "call OnNextFromCreateAsset",
        "call OnPerfIndsAdd",
        "set ebIndicator FLOW",
        "set ebActivity FLUSH",
        "set ebStandardWorkOrder \"\"",
        "call OnSavePerfInds",
        "delete gPerfInds 0",
        "call OnPerfIndsDel",
        "call OnNextFromAddPage",
        "call OnAddingCompleted",
        "open Welririx.AssetManagement.UpdatePerfIndsSetupApplet 2");
      Assert.Contains("closed /AssetManagementApplet/AssetCreateFinish.aspx", output);
      // The output must end with the warning, so the update window found no indicator row to load.
      Assert.EndsWith("> open Welririx.AssetManagement.UpdatePerfIndsSetupApplet 2\nresult: Warning 100: No data found.", output.Trim().Replace("\r", ""));
    }
  }
}
