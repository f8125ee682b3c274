/*
 * Tests faults found in severity searches, service contract costs, open and calendar listings of
 * inspections, and schedule assignees. Most tests send script lines through HostRun.Script. One
 * test builds a host Program over a StringWriter instead, so it can read keys from the output
 * halfway through and use them in later commands. After returns the text from the last echo of a
 * command onward, so a check sees only what that command and the ones after it printed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionScheduleFaults
  {
    static string After(string output, string line)
    {
      // The host echoes each command after "> ". LastIndexOf picks the last time the command ran,
      // and it returns -1 if the command never ran.
      return output.Substring(output.LastIndexOf("> " + line));
    }

    /// <summary>The severity search lists the chosen code's severities only; an observation edited
    /// to a severity code its definition lacks, on creation or in the update window, keeps none.</summary>
    [Fact]
    public void SeveritiesAreThoseOfTheCodeAndAnUnknownOneEditedInIsStoredBlank()
    {
      // A Program driven line by line, rather than HostRun.Script, lets the test read output
      // between batches.
      var output = new System.IO.StringWriter();
      var program = new Welririx.AssetManagement.Host.Program(HostRun.Root, new string[0], output);
      foreach (string line in new[] { "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 60", "set ServiceTree 800",
        "call Next0Button", "set ebInitiated 2026-10-01", "call Next1Button", "call NewItemOnGrid", "set ebObservation GONE",
        "call GetObsSeverity", "close", "set ebObservation LEAK", "set ebSeverity MAJOR", "call OnSaveServiceInspObsAndClose",
        "call NewItemOnGrid", "set ebObservation LEAK", "set ebSeverity MINOR", "call OnSaveServiceInspObsAndClose" })
        program.Execute(line);
      // GONE is a code with no definition, so its severity search lists no rows. Only the text up
      // to the close is searched.
      string search = output.ToString().Substring(output.ToString().IndexOf("> call GetObsSeverity"));
      Assert.Contains("value gSeverites = 0 row(s)", search.Substring(0, search.IndexOf("> close")));
      // Unsaved observations get keys of a counter the process shares: the grid's row names this one's.
      string key = Regex.Match(output.ToString(), @"key=(\d+) gridObs=LEAK gridDegree=MAJOR").Groups[1].Value;
      // Edits the unsaved MAJOR observation to HEAVYX, finishes the wizard and reopens the
      // inspection as 301 on its observation tab.
      foreach (string line in new[] { "call UpdateItemOnGrid " + key, "set ebSeverity HEAVYX", "call OnSaveServiceInspObsAndClose",
        "call OnFinishButton", "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 301",
        "call SwapRule_Observations@tpInspViewer ctl02" })
        program.Execute(line);
      // After the edit, the unsaved observation shows an empty severity.
      Assert.Contains("key=" + key + " gridObs=LEAK gridDegree= ", After(output.ToString(), "call UpdateItemOnGrid " + key));
      // The MINOR observation now has a stored key, read from the tab, and it is edited to
      // NODULAR.
      string stored = Regex.Match(After(output.ToString(), "call SwapRule_Observations@tpInspViewer ctl02"), @"key=(\d+) gridObs=LEAK gridDegree=MINOR").Groups[1].Value;
      foreach (string line in new[] { "call UpdateItemOnGrid " + stored, "set ebSeverity NODULAR", "call OnSaveServiceInspObsAndClose" })
        program.Execute(line);
      // After that last save, the grid shows both observations with empty severities.
      Assert.Equal(2, Regex.Matches(After(output.ToString(), "call OnSaveServiceInspObsAndClose"), "gridObs=LEAK gridDegree= ").Count);
      // No stored row keeps a severity key above 1.
      Assert.All(DataStore.Table("ServiceInspectionObservation"), o => Assert.True(Converter.CastToInt(DataStore.Get(o, "ObservationSeverity")) <= 1));
    }

    /// <summary>A contract line item typed by hand is found by the change rule of its boxes.</summary>
    [Fact]
    public void AContractLineItemTypedByHandIsCharged()
    {
      // The contract, contractor, section, subsection and reference are all typed in, and
      // OnChangeServiceContractInfo then looks up the line item.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.INSPCostsAddApplet S 10 2 60 2",
        "set DropDownBoxCostType ServiceContract",
        "call RuleDropdownSelect",
        "set UserControlContainer1_ebContract SC-360",
        "set UserControlContainer1_ebContractor C-360",
        "set UserControlContainer1_ebSection C",
        "set UserControlContainer1_ebSubsection 1",
        "set UserControlContainer1_ebReference R3",
        "call OnChangeServiceContractInfo",
        "set UserControlContainer1_ebUsage 3",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddResource");
      // The cost is charged with a total of 360 and no message box.
      Assert.Contains("[0] key=2 gcContract=SC-360 gcUsage=3 gcChargeFrom=2026-03-02 gcTotalCost=360", output);
      Assert.DoesNotContain("message box", output);
    }

    /// <summary>An inspection completed in its update window leaves the open list and the calendar;
    /// its completion date cleared, it is open again.</summary>
    [Fact]
    public void ACompletedInspectionLeavesTheOpenListAndCalendarUntilReopened()
    {
      // The same calendar command runs twice: once after completing inspection 300 and once after
      // clearing its completion date.
      const string Calendar = "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-07-01 2026-07-31 host";
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 300",
        "set uccServiceViewer_ebCompleted 2026-07-16",
        "call UpdateInspInfo",
        "close",
        Calendar,
        "todo Welririx.AssetManagement.OpenAssetInspectionsApplet",
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 300",
        "set uccServiceViewer_ebCompleted \"\"",
        "call UpdateInspInfo",
        "close",
        Calendar);
      // The check starts at the first calendar run. The open list printed there has no rows.
      string completed = output.Substring(output.IndexOf("> " + Calendar));
      Assert.Contains("value gdToDoList = 0 row(s)", completed);
      // Before the open list is printed, the first calendar run shows nothing on 2026-07-15.
      Assert.DoesNotContain("calendar 2026-07-15", completed.Substring(0, completed.IndexOf("> todo")));
      // Once reopened, the inspection shows again on 2026-07-15 in the second calendar run, which
      // ends the output.
      Assert.EndsWith("calendar 2026-07-15: 1 inspection(s)", output.Trim());
    }

    /// <summary>The assignee typed on a schedule is kept: it shows on reopening, and a task matches by it.</summary>
    [Fact]
    public void AScheduleKeepsItsAssigneeAndIsMatchedByIt()
    {
      // Assigns schedule 135 to E100 and saves it, then asks the schedule task for the schedules
      // that match a start date, 30 days ahead and that assignee.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 135",
        "set ebAssignTo E100",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.TaskUnitScheduleMaintenanceApplet",
        "set uccTask_ebStartingDate 2026-08-15",
        "set uccTask_ebDaysInAdvance 30",
        "set uccTask_ebAssignTo E100",
        "call ViewMatchingSchedules",
        "close",
        "close",
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 135");
      // The matching schedules are just schedule 135. Carriage returns are removed so the \n in
      // the expected text matches.
      Assert.Contains("value Grid1 = 1 row(s)\n  [0] key=135 gcScheduleNumber=135", output.Replace("\r", ""));
      // The schedule reopened at the end still shows E100.
      Assert.Contains("value ebAssignTo = E100", After(output, "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 135"));
    }
  }
}
