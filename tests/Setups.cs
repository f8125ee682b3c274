/*
 * Exercises setup and lookup applets: performance indicators, condition indexes, event
 * calculations, asset groups, LOS projects and segment definitions. Each test runs one command
 * script through HostRun.Script and checks its transcript for validation lines, grid row counts
 * and row fields. Several tests read only the text after a late command, so that rows printed
 * earlier cannot satisfy the check.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Setups
  {
    [Fact]
    public void PerformanceIndicatorAddRefusesDuplicateAndReopens()
    {
      // The second add repeats the indicator PRESS for the same asset. Its save must be refused,
      // and the close after it leaves the first saved row to be reopened in the update applet.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AddPerfIndsSetupApplet 2",
        "set ebStandardWorkOrder \"Flush main\"",
        "set ebActivity FLUSH",
        "set ebIndicator PRESS",
        "set ebLowValue 40",
        "set ebHighValue 120",
        "set ebUOM PSI",
        "call OnSavePerfInds",
        "open Welririx.AssetManagement.AddPerfIndsSetupApplet 2",
        "set ebStandardWorkOrder \"Flush main\"",
        "set ebActivity FLUSH",
        "set ebIndicator PRESS",
        "call OnSavePerfInds",
        "close",
        "open Welririx.AssetManagement.UpdatePerfIndsSetupApplet 2",
        "show");
      // The refusal is attached to the indicator box, which is the field that makes the row a
      // duplicate.
      Assert.Contains("validation ebIndicator: The asset already has this performance indicator.", output);
      Assert.Contains("ebIndicator = PRESS", output);
      Assert.Contains("ebHighValue = 120", output);
      Assert.Contains("ebActivity = FLUSH", output);
    }

    [Fact]
    public void PerformanceIndicatorRangeAndStandardWorkOrderAreChecked()
    {
      // Three saves, each with one fault: an activity that does not fit the work order, an unknown
      // work order, then a low value of 80 above a high value of 40.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AddPerfIndsSetupApplet 2",
        "set ebIndicator FLOW",
        "set ebActivity INSPECT",
        "set ebStandardWorkOrder \"Flush main\"",
        "call OnSavePerfInds",
        "set ebActivity FLUSH",
        "set ebStandardWorkOrder \"No such order\"",
        "call OnSavePerfInds",
        "set ebStandardWorkOrder \"Flush main\"",
        "set ebLowValue 80",
        "set ebHighValue 40",
        "call OnSavePerfInds");
      Assert.Contains("The standard work order is not valid for the activity.", output);
      Assert.Contains("There is no standard work order of this name.", output);
      Assert.Contains("validation ebHighValue: The high value must not be lower than the low value.", output);
      // No save may close the window, since every attempt has a fault.
      Assert.DoesNotContain("closed", output);
    }

    [Fact]
    public void ConditionIndexAddRefusesDuplicateAndBadRange()
    {
      // The first save has low 50 above high 10. The second has high 100 and an event name. The
      // third, in a new window, reuses the index name in lower case.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.UpdateConditionIndexApplet 2",
        "set conditionIndexEditBox Structural",
        "set lowRangeEditBox 50",
        "set highRangeEditBox 10",
        "call SaveIndexButton",
        "set highRangeEditBox 100",
        "set eventNameEditBox \"Structural score\"",
        "call SaveIndexButton",
        "open Welririx.AssetManagement.UpdateConditionIndexApplet 2",
        "set conditionIndexEditBox structural",
        "call SaveIndexButton",
        "close",
        "open Welririx.AssetManagement.UpdateConditionIndexApplet 501 2",
        "show");
      // The range refusal is reported on the low range box, although the message is about the high
      // range.
      Assert.Contains("validation lowRangeEditBox: The high range must be greater than the low range.", output);
      // The lower-case "structural" is refused as a duplicate of the saved "Structural", so this
      // name check does not depend on letter case.
      Assert.Contains("validation conditionIndexEditBox: The asset type already has a condition index of this name.", output);
      // Reopening with keys 501 and 2 shows the row saved by the second attempt.
      Assert.Contains("conditionIndexEditBox = Structural", output);
      Assert.Contains("eventNameEditBox = Structural score", output);
    }

    [Fact]
    public void EventNameCalculationAddEditAndPick()
    {
      // A calculation is added, renamed through EditCalculation, picked from the grid at row 1 and
      // then used by a new condition index.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.UpdateConditionIndexApplet 2",
        "call GetEventHandler",
        "call AddNewCalculation",
        "set ebName \"Hydraulic score\"",
        "set ebMethod HydraulicScore",
        "call OnSave",
        "call EditCalculation HydraulicScore",
        "set ebName \"Hydraulic rating\"",
        "call OnSave",
        "select calcGrid 1",
        "call SelectedCalculation",
        "set conditionIndexEditBox Hydraulic",
        "set highRangeEditBox 10",
        "call SaveIndexButton",
        "open Welririx.AssetManagement.UpdateConditionIndexApplet 501 2",
        "show eventNameEditBox");
      // The same grid row, key 883, shows the first name after the add and the renamed value after
      // the edit, so editing changes the row in place.
      Assert.Contains("[1] key=883 gridHandlerKey=883 gridHandlerName=Hydraulic score", output);
      Assert.Contains("[1] key=883 gridHandlerKey=883 gridHandlerName=Hydraulic rating", output);
      // The transcript must end with the renamed calculation as the index's event name, which
      // shows that the pick carried the edited name.
      Assert.EndsWith("eventNameEditBox = Hydraulic rating", output.Trim());
    }
  

    [Fact]
    public void AssetGroupViewerDetachesSelectedAndRemovesExpiredAssets()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupViewerApplet 500",
        "select gridGroupAssets 2",
        "call DetachAssets",
        "call RemoveExpiredAssets",
        "show gridGroupAssets");
      // Checks use only the final grid display, after both the detach and the removal of expired
      // assets have run.
      string shown = output.Substring(output.LastIndexOf("> show gridGroupAssets"));
      Assert.Contains("ebAssetGroupID = BIRCH", output);
      // One row remains: P-511 was detached, and P-510 leaves with the expired assets.
      Assert.Contains("gridGroupAssets = 1 row(s)", shown);
      Assert.Contains("gcAssetID=PS-510", shown);
      Assert.DoesNotContain("P-511", shown);
      Assert.DoesNotContain("P-510", shown);
    }

    [Fact]
    public void AssetGroupSaveRefusesEmptyGroupAndTakenId()
    {
      // The first save has an ID but no assets. The second uses "birch", which must clash with the
      // existing BIRCH group regardless of case.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupApplet",
        "set ebAssetGroupID PINE",
        "call SaveAssetGroupRule",
        "set ebAssetGroupID birch",
        "call SaveAssetGroupRule");
      Assert.Contains("validation gridGroupAssets: No asset has been added to the asset group.", output);
      Assert.Contains("validation ebAssetGroupID: birch already exists.", output);
      // Neither attempt may raise the saved event.
      Assert.DoesNotContain("CreateAssetGroupSaved", output);
    }

    [Fact]
    public void LOSProjectLookupFindsProjectsByCodeAndDeletesTheDeletedRow()
    {
      // The search row is deleted from the grid first and then through DeleteProject, and a fresh
      // search must confirm the removal.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LookupLOSProjectApplet",
        "set ebProjectCode BIRCH",
        "call PerformSearch",
        "delete gdSearch 0",
        "call DeleteProject 0",
        "call PerformSearch",
        "show gdSearch");
      string shown = output.Substring(output.LastIndexOf("> show gdSearch"));
      // The first search finds two projects for the BIRCH code, and the last search leaves one.
      Assert.Contains("gdSearch = 2 row(s)", output);
      Assert.Contains("gdSearch = 1 row(s)", shown);
      Assert.Contains("ProjectCode=BIRCH-LOS2", shown);
      Assert.DoesNotContain("key=500", shown);
    }

    [Fact]
    public void LOSCalculatorGivesGoalAndBudgetResultsForThePumps()
    {
      // Goal and budget results come from the same calculator window, one before the close and one
      // after it.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LOSCalculatorApplet 502",
        "call CalculateLOSGoalAll",
        "close",
        "call CalculateBudgetAll");
      // The expected goal row pairs a required budget of 1000 with a budgeted amount of 2500, a
      // difference of 1500.
      Assert.Contains("gcLOSGoal=6 gcRequiredBudget=1000 gcBudgetedAmount=2500 gcBudgetDifference=1500 gcNumAssetsEffected=1 gcAssetsRemainingBelowGoal=25 %", output);
      // With the same budget of 2500, the expected LOS is 9.12, against a current LOS of 5.12.
      Assert.Contains("gcBudgetedAmount=2500 gcLOSGoal=6 gcExpectedLOS=9.12", output);
      Assert.Contains("gcCurrentLOS=5.12", output);
    }

    [Fact]
    public void LOSProjectCreateRefusesTakenCodeAndOpensTheNewProject()
    {
      // The code PUMPS-LOS must be refused as taken. ELM-LOS is then saved with a calculation date
      // and opened.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateLOSProjectApplet",
        "set ebProjectId PUMPS-LOS",
        "call SaveLOSProject",
        "set ebProjectId ELM-LOS",
        "set ebCalculationDate 2026-09-01",
        "call SaveLOSProject",
        "call OpenLOSProject");
      Assert.Contains("validation ebProjectId: A project with this code already exists.", output);
      // The finish page must appear, and the opened project must show the entered code and date.
      Assert.Contains("view /AssetManagementApplet/LOSCalculator/CreateLOSProjectFinish.aspx", output);
      Assert.Contains("value ebProjectId = ELM-LOS", output);
      Assert.Contains("value ebCalculationDate = 2026-09-01", output);
    }

    [Fact]
    public void SegmentDefinitionLookupSearchesByNameAndDeletes()
    {
      // The first search is filtered by name, and the second, with an empty name, lists every
      // definition before row 1 is deleted.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetSegmentDefinitionLookupApplet",
        "set EBName MAINS",
        "call PerformSearch",
        "set EBName \"\"",
        "call PerformSearch",
        "delete gAssetSegmentDefn 1",
        "call OnDeleteSegmentDefn",
        "close",
        "open Welririx.AssetManagement.AssetSegmentDefinitionLookupApplet");
      string reopened = output.Substring(output.LastIndexOf("> open"));
      // The name search returns exactly one row, key 500.
      Assert.Contains("gAssetSegmentDefn = 1 row(s)\n  [0] key=500", output.Replace("\r", ""));
      Assert.Contains("gAssetSegmentDefn = 1 row(s)", reopened);
      // After the reopen, the deleted PUMPS definition must be gone and one row must remain.
      Assert.DoesNotContain("PUMPS", reopened);
    }

    [Fact]
    public void AssetGroupLookupSearchesAndDeletesTheSelectedGroup()
    {
      // The first delete runs with nothing selected, so it must be refused before a search is
      // made.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupLookupApplet",
        "call DeleteAssetGroupsRule",
        "set ebAssetGroupID FLUSH",
        "call PerformSearch",
        "select gdSearch 0",
        "call DeleteAssetGroupsRule",
        "call DeleteConfirmOKRule");
      string after = output.Substring(output.LastIndexOf("> call DeleteConfirmOKRule"));
      Assert.Contains("No item has been selected for this action.", output);
      Assert.Contains("gdSearch = 1 row(s)", output);
      // Only text after the confirming OK is read, and it must show an empty grid without the
      // deleted group.
      Assert.Contains("gdSearch = 0 row(s)", after);
      Assert.DoesNotContain("FLUSH-2026", after);
    }

    [Fact]
    public void AssetGroupLookupRefusesAGroupInspectionOfMixedTypes()
    {
      // Rows 0 and 2 are selected together, and the assertion expects their asset types to differ.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupLookupApplet",
        "call PerformSearch",
        "select gdSearch 0 2",
        "call CreateGroupInspectionRule");
      // The refusal arrives as an error result, and no group inspection page may open.
      Assert.Contains("result: Error 1: The assets are not all of the same asset type.", output);
      Assert.DoesNotContain("CreateGroupInspection.aspx", output);
    }
  }
}
