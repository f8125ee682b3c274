/*
 * Drives the host through inspection setup and update windows and checks the printed transcript: a
 * cancelled add-type popup, a popup the user closes over an open pane, and a log entry edited and
 * saved. HostRun.Script runs its lines in order, so each command acts on whatever window the
 * earlier ones left open.
 */
using System;
using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionPopupsAndLogEntries
  {
    /// <summary>Cancel on the add-type popup closes it without checking the required code.</summary>
    [Fact]
    public void CancelOnAddTypeDoesNotValidate()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call GetNodeInformation",
        "call OnAddInspectionType",
        "call CancelInspType");
      // CancelInspType runs before any code is typed. A validation line for inspType would mean
      // the cancel checked the empty required box.
      Assert.DoesNotContain("validation inspType", output);
      Assert.Contains("closed /AssetManagementApplet/../AssetManagementApplet/Inspections/AssetAddServiceInspType.aspx", output);
    }

    /// <summary>The user closing a popup a pane opened leaves the pane open: its next command reaches it.</summary>
    [Fact]
    public void ClosingAPanesPopupKeepsThePane()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call ExpandTreeNode",
        "set condInspTree 800_SIT",
        "call ExpandTreeNode",
        "set condInspTree Observation_800",
        "call GetNodeInformation",
        "call OnAddObservation",
        "close",
        "call OnAddObservation");
      Assert.DoesNotContain("has no method", output);
      // Counting the modal window lines tells the two OnAddObservation calls apart. A count of 2
      // means the pane still took the command after its popup was closed.
      Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("modal window") && l.Contains("AssetAddServiceInspTypeObs.aspx")));
    }
    /// <summary>A log entry opened from the log grid's row is changed and saved over itself.</summary>
    [Fact]
    public void ALogEntryIsEditedFromTheUpdateWindow()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 2",
        "call Rule_swpAssetInspectionLog@tpInspViewer tpAssetInspectionLog",
        "call OnAssetInspectionLogEdit 350",
        "set HTMLComments1 \"Camera stopped at joint 5\"",
        "call LogSaveRule");
      // The comment shown before the edit still reads joint 4, so this line comes from the stored
      // entry that the set command then replaces.
      Assert.Contains("value HTMLComments1 = Camera stopped at joint 4", output);
      // Only text after the last LogSaveRule echo is searched, so the count is that of the
      // reloaded grid. Key 350 on its single row shows the save wrote over the opened entry
      // instead of adding one.
      Assert.Contains("value gAssetInspectionLogs = 1 row(s)", output.Substring(output.LastIndexOf("> call LogSaveRule")));
      Assert.Contains("[0] key=350 gcAssetInspectionLogType=NOTE", output.Substring(output.LastIndexOf("> call LogSaveRule")));
      Assert.Contains("gcAssetInspectionLogComment=Camera stopped at joint 5", output);
    }
  }
}
