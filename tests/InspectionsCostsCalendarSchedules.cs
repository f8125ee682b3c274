using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionsCostsCalendarSchedules
  {
    /// <summary>A walk-over inspection of main 5 up to its first observation's code.</summary>
    static readonly string[] WalkObservation =
    {
      "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 5", "set ServiceTree 800", "call Next0Button",
      "set ebInitiated 2026-10-01", "call Next1Button", "call NewItemOnGrid", "set ebObservation LEAK",
    };

    static string After(string output, string line)
    {
      return output.Substring(output.LastIndexOf("> " + line));
    }

    /// <summary>An observation is added and edited on the creation step, and the inspection is finished.</summary>
    [Fact]
    public void ObservationIsEditedBeforeTheInspectionIsFinished()
    {
      var output = new System.IO.StringWriter();
      var program = new Welririx.AssetManagement.Host.Program(HostRun.Root, new string[0], output);
      foreach (string line in WalkObservation.Concat(new[] { "set ebSeverity MINOR", "call OnSaveServiceInspObsAndClose" }))
        program.Execute(line);
      // Unsaved observations get keys of a counter the process shares: the grid's row names this one's.
      string key = System.Text.RegularExpressions.Regex.Match(output.ToString(), @"\[0\] key=(\d+) gridObs=LEAK").Groups[1].Value;
      foreach (string line in new[] { "call UpdateItemOnGrid " + key, "set ebSeverity MAJOR", "set ebComments \"Now running\"",
        "call OnSaveServiceInspObsAndClose", "call OnFinishButton" })
        program.Execute(line);
      Assert.Contains("gridObs=LEAK gridDegree=MAJOR gridComment=Now running", After(output.ToString(), "call UpdateItemOnGrid " + key));
      Assert.Contains("view /AssetManagementApplet/../AssetManagementApplet/Inspections/AssetCreateServiceIndex.aspx", After(output.ToString(), "call OnFinishButton"));
    }

    /// <summary>A severity code the observation's definition lacks finds none; the inspection's save still succeeds.</summary>
    [Fact]
    public void SeverityCodeTheDefinitionLacksDoesNotFailTheSave()
    {
      string output = HostRun.Script(WalkObservation.Concat(new[] {
        "set ebSeverity NOSUCH",
        "call OnSaveServiceInspObsAndClose",
        "call OnFinishButton" }).ToArray());
      Assert.StartsWith("> call OnFinishButton\nresult: Information\n", After(output, "call OnFinishButton").Replace("\r", ""));
    }

    /// <summary>A usage group is chosen from its list, its members listed, and Add All charges them.</summary>
    [Fact]
    public void UsageGroupChosenAndAllItsMembersCharged()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.INSPCostsAddApplet S 10 2 60 2",
        "set DropDownBoxCostType UsageGroup",
        "call RuleDropdownSelect",
        "set UserControlContainer1_ddbUsageGroup 2510",
        "call RuleSelectUsageGroup",
        "set UserControlContainer1_ebUsage 2",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddAll");
      Assert.Contains("[1] key=VTRK-1 gcOrdinal=VTRK-1 gcUsageType=Vehicle gcID=TRK-1", After(output, "call RuleSelectUsageGroup"));
      string added = After(output, "call RuleAddAll");
      Assert.StartsWith("> call RuleAddAll\nresult: Information\n", added.Replace("\r", ""));
      Assert.Contains("gcSummaryUsageType=Vehicle gcSummaryItemType=PICKUP gcSummaryItem=TRK-1", added);
      Assert.Contains("gcSummaryUsageType=Labor gcSummaryItemType=TECH gcSummaryItem=E100", added);
    }

    /// <summary>The open list holds the host's open inspection, the supervisor list the one moved to the host's crew member.</summary>
    [Fact]
    public void OpenAndSupervisorListsFindTheirInspections()
    {
      string output = HostRun.Script(
        "todo Welririx.AssetManagement.OpenAssetInspectionsApplet",
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-05-01 2026-05-31 host",
        "reschedule S_10_3 E2510 2026-05-20",
        "todo Welririx.AssetManagement.OpenAssetInspectionsSupervisorApplet");
      Assert.Contains("[0] key=300 INSPKEY=300", output.Substring(0, output.IndexOf("> calendar")));
      string supervised = After(output, "todo Welririx.AssetManagement.OpenAssetInspectionsSupervisorApplet");
      Assert.Contains("[0] key=3 INSPKEY=3", supervised);
      Assert.Contains("AssetInspection.AssignedTo.EmployeeID=E2510", supervised);
    }

    /// <summary>An inspection moved on the assigned calendar (to its new day's midnight) is in that day's view.</summary>
    [Fact]
    public void RescheduledInspectionIsInItsNewDaysView()
    {
      string output = HostRun.Script(
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-05-01 2026-05-31 host",
        "reschedule S_10_3 host 2026-05-20",
        "day 2026-05-20");
      Assert.Contains("item S_10_3 2026-05-20 host", After(output, "day 2026-05-20"));
    }

    /// <summary>The standard work order typed on a schedule is kept, and shows on reopening.</summary>
    [Fact]
    public void ScheduleKeepsItsStandardWorkOrder()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateScheduledMaintenanceApplet 400",
        "set ebStandardWorkOrder \"Flush main\"",
        "set CheckBox2 true",
        "call OnSave",
        "close",
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 400");
      Assert.Contains("value ebStandardWorkOrder = Flush main", After(output, "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 400"));
    }
  }
}
