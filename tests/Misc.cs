/*
 * Drives the asset module's windows through HostRun.Script command lines (open, set, call, select)
 * and checks the text log it returns. A segment definition is created with a criterion and read
 * back in the viewer, one is opened by key, and one is saved again after a refused duplicate
 * criterion and a unit change. The LOS group project command is checked as refused, and a usage
 * task is saved and reopened with its fields. Most tests cut the log at the last "> open", so the
 * assertions read only the window opened last and not the one that wrote the record.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Misc
  {
    [Fact]
    public void SegmentDefinitionIsCreatedWithItsCriteriaAndViewed()
    {
      // The criterion add and save run before the fields are set. 502 is the key at which the
      // viewer is expected to find the new definition, so a change to the seeded keys breaks this
      // test.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetSegmentDefinitionCreateApplet",
        "call OnAssetTypeAdd",
        "call OnSaveAssetType",
        "set EBName MAINS-600",
        "set EBDescription Short mains",
        "set EBLength 600",
        "call OnSaveSegmentDefn",
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 502");
      Assert.Contains("message box: The segment definition was saved.", output);
      // LastIndexOf keeps only the text after the final open, so EBName and EBLength are read from
      // the viewer rather than from the create window where they were typed.
      string viewer = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("value EBName = MAINS-600", viewer);
      Assert.Contains("value EBLength = 600", viewer);
      // Behind the licence check the criteria page lists no type, so its unit type box stays hidden: the criterion has neither.
      Assert.Contains("gcAssetType= gcUnitType= gcFeatureType=None", viewer);
    }

    [Fact]
    public void SegmentDefinitionOpensInTheCreateWindowByItsKey()
    {
      // Opening with a key loads a stored definition into the create window. The test fails if an
      // error box appears or if the stored length of 1000 is not shown.
      string output = HostRun.Script("open Welririx.AssetManagement.AssetSegmentDefinitionCreateApplet 500");
      Assert.DoesNotContain("error box", output);
      Assert.Contains("value EBLength = 1000", output);
    }

    [Fact]
    public void SegmentDefinitionRefusesTheSameCriterionTwiceAndTheViewerSavesInFeet()
    {
      // The second add and save of the same criterion is the one refused, and cancel leaves the
      // criterion editor so that the length and unit can be saved. The stored length is the
      // entered value times the unit: 2 × 5280 = 10560.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 501",
        "call OnAssetTypeAdd",
        "call OnSaveAssetType",
        "call OnAssetTypeAdd",
        "call OnSaveAssetType",
        "call OnCancelAssetType",
        "set EBLength 2",
        "set ddbUOM 5280",
        "call OnSaveSegmentDefn",
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 501");
      Assert.Contains("validation ddbAssetType: The definition already has this asset type.", output);
      string reopened = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("value EBLength = 10560", reopened);
      // Only one criterion row, keyed 503, may be listed, and row [2] must be absent, so the
      // refused duplicate was not stored.
      Assert.Contains("[1] key=503 gcAssetType= ", reopened);
      Assert.DoesNotContain("[2]", reopened);
    }

    /// <summary>The group project of the LOS results is offered only with the Work Management licence, which the host never has: its link is hidden and the command refused.</summary>
    [Fact]
    public void LOSGroupProjectIsRefusedWithoutTheWorkManagementLicence()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LOSCalculatorApplet 510",
        "call CalculateLOSGoalAll",
        "select gdResults 0",
        "call CreateGroupProject");
      // The refused call is the script's last command, so its error must be the final line of the
      // log, and the page address must not appear anywhere.
      Assert.EndsWith("result: Error 1: The window offers no command CreateGroupProject", output.Trim());
      Assert.DoesNotContain("LOSGroupProject.aspx", output);
    }

    [Fact]
    public void AverageMonthlyUsageTaskKeepsItsConditionWithTheTask()
    {
      // The first open passes no task key and the task is saved as task 2. The second open passes
      // 2, and the three uccTask_ fields must come back with the values typed.
      string output = HostRun.Script(
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.AverageMonthlyUsageTaskApplet",
        "set uccTask_ebUnitType HP50",
        "set uccTask_ebformulaName Linear decline",
        "set uccTask_ebCommitInterval 25",
        "set ebTaskName Pump usage",
        "call OnSaveTask",
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.AverageMonthlyUsageTaskApplet 2");
      Assert.Contains("message box: Task 2 was saved.", output);
      string reopened = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("value uccTask_ebUnitType = HP50", reopened);
      Assert.Contains("value uccTask_ebformulaName = Linear decline", reopened);
      Assert.Contains("value uccTask_ebCommitInterval = 25", reopened);
    }
  }
}
