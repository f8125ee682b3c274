using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Misc
  {
    [Fact]
    public void SegmentDefinitionIsCreatedWithItsCriteriaAndViewed()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetSegmentDefinitionCreateApplet",
        "call OnAssetTypeAdd",
        "set ddbAssetType 10",
        "set ebUnitType DI8",
        "call OnSaveAssetType",
        "call OnAssetTypeAdd",
        "set ddbAssetType 17",
        "call OnSaveAssetType",
        "set EBName MAINS-600",
        "set EBDescription Short mains",
        "set EBLength 600",
        "call OnSaveSegmentDefn",
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 502");
      Assert.Contains("message box: The segment definition was saved.", output);
      string viewer = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("value EBName = MAINS-600", viewer);
      Assert.Contains("value EBLength = 600", viewer);
      Assert.Contains("gcAssetType=Water Main gcUnitType=DI8 gcFeatureType=None", viewer);
      Assert.Contains("gcAssetType=Pump gcUnitType= gcFeatureType=None", viewer);
    }

    [Fact]
    public void SegmentDefinitionRefusesTheSameCriterionTwiceAndTheViewerSavesInFeet()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 501",
        "call OnAssetTypeAdd",
        "set ddbAssetType 10",
        "call OnSaveAssetType",
        "call OnAssetTypeAdd",
        "set ddbAssetType 10",
        "call OnSaveAssetType",
        "call OnCancelAssetType",
        "set EBLength 2",
        "set ddbUOM 5280",
        "call OnSaveSegmentDefn",
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 501");
      Assert.Contains("validation ddbAssetType: The definition already has this asset type.", output);
      string reopened = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("value EBLength = 10560", reopened);
      Assert.Contains("gcAssetType=Water Main", reopened);
      Assert.DoesNotContain("[2]", reopened);
    }

    [Fact]
    public void LOSGroupProjectGivesAWorkOrderForTheAffectedPump()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LOSCalculatorApplet 510",
        "call CalculateLOSGoalAll",
        "select gdResults 0",
        "call CreateGroupProject",
        "call SaveGroupProject",
        "open Welririx.AssetManagement.AssetWorkOrdersApplet 504",
        "call PerformSearch");
      Assert.Contains("value ebActivity = FLUSH", output);
      Assert.Contains("gcAssetID=P-513 gcAssetType=Pump", output);
      Assert.Contains("message box: Group project 2 was added.", output);
      Assert.Contains("gcActivity=FLUSH", output.Substring(output.LastIndexOf("> call PerformSearch")));
    }

    [Fact]
    public void LOSGroupProjectRefusesUnknownOrUnfitStandardWorkOrderAndUnknownActivity()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LOSCalculatorApplet 510",
        "call CalculateLOSGoalAll",
        "select gdResults 0",
        "call CreateGroupProject",
        "set ebStandardWorkOrder Nothing",
        "call SaveGroupProject",
        "set ebStandardWorkOrder Flush main",
        "set ebActivity INSPECT",
        "call SaveGroupProject",
        "call OnActvityDefnPopupClosed INSPECT",
        "set ebActivity NOPE",
        "call SaveGroupProject");
      Assert.Contains("validation ebStandardWorkOrder: There is no standard work order with this name.", output);
      Assert.Contains("validation ebStandardWorkOrder: The standard work order is not valid for the activity.", output);
      Assert.Contains("validation ebActivity: There is no activity with this code.", output);
      Assert.DoesNotContain("Group project", output);
    }

    [Fact]
    public void AverageMonthlyUsageTaskKeepsItsConditionWithTheTask()
    {
      string output = HostRun.Script(
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.AverageMonthlyUsageTaskApplet",
        "set uccTask_ddAssetType 17",
        "set uccTask_ebUnitType HP50",
        "set uccTask_ebformulaName Linear decline",
        "set uccTask_ebCommitInterval 25",
        "set ebTaskName Pump usage",
        "call OnSaveTask",
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.AverageMonthlyUsageTaskApplet 2");
      Assert.Contains("message box: Task 2 was saved.", output);
      string reopened = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("value uccTask_ddAssetType = 17", reopened);
      Assert.Contains("value uccTask_ebUnitType = HP50", reopened);
      Assert.Contains("value uccTask_ebformulaName = Linear decline", reopened);
      Assert.Contains("value uccTask_ebCommitInterval = 25", reopened);
    }
  }
}
