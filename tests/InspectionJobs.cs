using System.Linq;
using Xunit;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionJobs
  {
    /// <summary>A walk-over inspection of main WM-300 with one observation, stored as inspection 4.</summary>
    static readonly string[] Created =
    {
      "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 300",
      "set ServiceTree 800",
      "call Next0Button",
      "set ebInitiated 2026-12-05",
      "set ebCompleted 2026-12-06",
      "call Next1Button",
      "call NewItemOnGrid",
      "set ebObservation LEAK",
      "set ebSeverity MAJOR",
      "call OnSaveServiceInspObsAndClose",
      "call OnFinishButton"
    };

    static string Run(params string[] lines)
    {
      return HostRun.Script(Created.Concat(lines).ToArray());
    }

    [Fact]
    public void ADuplicatedInspectionHasEachObservationOnce()
    {
      string output = Run(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 4",
        "call OnDuplicateInspectionAndObs",
        "call Next1Button",
        "call OnFinishButton");
      Assert.EndsWith("value Grid1 = 1 row(s)", output.Substring(0, output.LastIndexOf("  [0] key=2 gridObs=LEAK")).Trim());
      Assert.Equal(2, DataStore.Table("ServiceInspectionObservation").Count);
    }

    [Fact]
    public void AJobClassCostIsSummarizedByItsJobClassWhenTheCostWindowCloses()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 2",
        "call AddResourceUsage",
        "set DropDownBoxCostType LaborJobClass",
        "call RuleDropdownSelect",
        "set UserControlContainer1_editboxJobClassification TECH",
        "set UserControlContainer1_editboxHoursWorked 2",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddResource",
        "close");
      Assert.Contains("gcSummaryUsageType=Labor gcSummaryItemType= gcSummaryItem=TECH", output.Substring(output.LastIndexOf("> close")));
    }
  }
}
