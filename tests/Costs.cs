/*
 * Adds resource costs through the inspection cost window and through the water main inspection
 * update window, then checks the summary grid that the host prints. Run puts the OpenLabor lines
 * in front of each script, so every cost test starts with the labor type, hours and charge start
 * already filled in. The other tests call HostRun.Script directly because they open a different
 * window.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Costs
  {
    /// <summary>
    /// Choosing Labor in DropDownBoxCostType before the other fields loads the labor control, whose
    /// fields all carry the UserControlContainer1_ prefix.
    /// </summary>
    static readonly string[] OpenLabor =
    {
      "open Welririx.AssetManagement.INSPCostsAddApplet S 10 2 60 2",
      "set DropDownBoxCostType Labor",
      "set UserControlContainer1_editboxHoursWorked 4",
      "set UserControlContainer1_editboxChargeFrom 2026-03-02",
    };

    /// <summary>
    /// The shared static array is copied into a new list, so AddRange never changes OpenLabor for
    /// later tests.
    /// </summary>
    static string Run(params string[] lines)
    {
      var all = new System.Collections.Generic.List<string>(OpenLabor);
      all.AddRange(lines);
      return HostRun.Script(all.ToArray());
    }

    [Fact]
    public void AddLaborCostAndSummarize()
    {
      // Employee, pay type, rate and comments complete the labor entry. RuleAddResource adds it,
      // and LoadCurrentUsagesGrid refreshes the summary that is then shown.
      string output = Run(
        "set UserControlContainer1_editboxEmployee E100",
        "set UserControlContainer1_editboxPayType REG",
        "set UserControlContainer1_ebRate 35",
        "set UserControlContainer1_editboxComments \"Camera setup\"",
        "call RuleAddResource",
        "call LoadCurrentUsagesGrid",
        "show gridResourceUsage");
      Assert.Contains("view UserControlContainer1 /AssetManagementApplet/INSPCostNewLabor.ascx", output);
      // The usage of 4 hours and the charge start come from the OpenLabor lines, not from this
      // test's own lines.
      Assert.Contains("gcSummaryUsageType=Labor gcSummaryItemType= gcSummaryItem=E100 gcSummaryDescription=REG gcSummaryUsage=4 gcSummaryUnits=Hours gcSummaryChargeFrom=2026-03-02", output);
      // The row must end with the comments and ordinal L2, so it must be the last row printed.
      Assert.EndsWith("gcSummaryComments=Camera setup gcSummaryOrdinal=L2", output.Trim());
    }

    [Fact]
    public void ExpiredEmployeeAndChargeEndBeforeStartAreRefused()
    {
      // The first add is refused because employee E350 is expired. The second uses E100 but sets
      // the charge end one day before the charge start from OpenLabor, so it gets Error 3. Neither
      // attempt adds a row, so the grid ends empty.
      string output = Run(
        "set UserControlContainer1_editboxEmployee E350",
        "call RuleAddResource",
        "set UserControlContainer1_editboxEmployee E100",
        "set UserControlContainer1_editboxChargeTo 2026-03-01",
        "call RuleAddResource",
        "call LoadCurrentUsagesGrid",
        "show gridResourceUsage");
      Assert.Contains("message box (Error): Employee E350 is expired for the charged dates.", output);
      Assert.Contains("result: Error 3: The charge end is before the charge start.", output);
      Assert.EndsWith("gridResourceUsage = 0 row(s)", output.Trim());
    }

    [Fact]
    public void UpdateInspectionAndSummarizeItsCosts()
    {
      // The comments are saved first, then a labor cost is added. Both windows are closed and the
      // inspection is reopened, so the assertions see stored values rather than values still on
      // screen.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 2",
        "set uccServiceViewer_ebComments \"Roots cut\"",
        "call UpdateInspInfo",
        "call AddResourceUsage",
        "set DropDownBoxCostType Labor",
        "set UserControlContainer1_editboxHoursWorked 4",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "set UserControlContainer1_editboxEmployee E100",
        "set UserControlContainer1_ebRate 35",
        "call RuleAddResource",
        "close",
        "close",
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 2");
      Assert.Contains("record saved", output);
      Assert.Contains("gcSummaryUsageType=Labor gcSummaryItemType= gcSummaryItem=E100", output);
      // The cost of 140 is 4 hours times the rate of 35.
      Assert.Contains("gcSummaryUsage=4 gcSummaryUnits=Hours gcSummaryCost=140", output);
      // The output is cut just before the resource usage grid of the reopened window. The stored
      // comments must then be the last value printed before that grid.
      Assert.EndsWith("value uccServiceViewer_ebComments = Roots cut", output.Substring(0, output.IndexOf("value gResourceUsage", output.LastIndexOf("> open"))).Trim());
    }

    [Fact]
    public void DeletedInspectionLogEntryLeavesTheLog()
    {
      // The inspection log tab is opened, its first row is deleted, and the delete event is
      // raised.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 2",
        "call Rule_swpAssetInspectionLog@tpInspViewer tpAssetInspectionLog",
        "delete gAssetInspectionLogs 0",
        "call OnAssetInspectionLogDelete",
        "show gAssetInspectionLogs");
      // The listing printed before the delete shows entry 350, so the later empty grid proves that
      // entry was removed.
      Assert.Contains("[0] key=350 gcAssetInspectionLogType=NOTE gcAssetInspectionLogTypeDesc=Note", output);
      Assert.EndsWith("gAssetInspectionLogs = 0 row(s)", output.Trim());
    }
  }
}
