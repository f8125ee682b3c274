using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>What stopped the meter readings and level of service jobs, through the host.</summary>
  public class MeterReadingsAndLevelOfServiceProjects
  {
    /// <summary>Meter 52's unit type has configuration 28: both readings lists show it on their compound pages.</summary>
    [Fact]
    public void CompoundMeterListsAReadingAddedOnItsCompoundGrid()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.WaterMeterReadingsApplet 52 true",
        "add uccReadingsGrid_grdReading gcReadingDate=2024-05-01 gcLowReading=120",
        "close",
        "open Welririx.AssetManagement.WMTRReadingsApplet 52 true");
      Assert.DoesNotContain("error box", output);
      string list = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("view uccReadingsGrid /AssetManagementApplet/CompoundMeterReadingsPage.ascx", list);
      Assert.Contains("gcReadingDate=2024-05-01 gcReadBy= gcSource= gcReason= gcHighReading=0 gcLowReading=120", list);
    }

    /// <summary>The list page is shared with the sewer readings, which have no estimate, cycle or notes.</summary>
    [Fact]
    public void WaterListShowsTheReadingsFlagsAndNotesAndTheSewerListStillOpens()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.WMTRReadingsApplet 50 true",
        "close",
        "open Welririx.AssetManagement.SMTRReadingsApplet 403 true");
      Assert.Contains("gcEstimate=False gcInitial=False gcFinal=False gcCycle=True gcReadyToBill=True gcCorrected=False gcFieldNotes=Read at the curb", output);
      Assert.DoesNotContain("error box", output);
      Assert.Contains("value uccReadingsGrid_gridReading = 2 row(s)", output.Substring(output.LastIndexOf("> open")));
    }

    [Fact]
    public void ReaderCodeEditorOffersNoCommandItHasNoMethodFor()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.MeterReaderCodePopUpApplet Water",
        "call OnAddMeterReaderCode",
        "call OnDeleteMeterReaderCode");
      Assert.EndsWith("result: Error 1: The window offers no command OnDeleteMeterReaderCode", output.Trim());
    }

    /// <summary>
    /// P-506 (HP50) of MAPLE-PUMPS: COND 3 on 2026-01-01, 90 days at 1 a year to 2026-04-01 = 2.75,
    /// below the goal of 6: one repair of 800 out of a budget of 1000.
    /// </summary>
    [Fact]
    public void ProjectOfATypedGroupAndPumpUnitTypeCalculatesOverTheGroupsAssets()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateLOSProjectApplet",
        "add gdAssets gcAssetType=Pump gcUnitType=HP50 gcAssetGroup=MAPLE-PUMPS gcLOSIndex=COND gcLOSGoal=6 gcBudget=1000 gcCost=800 gcDeterioration=1",
        "set ebProjectId MAPLE-NEW",
        "set ebCalculationDate 2026-04-01",
        "call SaveLOSProject",
        "call OpenLOSProject",
        "call CalculateLOSGoalAll");
      Assert.DoesNotContain("validation", output);
      Assert.Contains("gcUnitType=HP50 gcAssetGroup=MAPLE-PUMPS gcLOSGoal=6 gcRequiredBudget=800 gcBudgetedAmount=1000 gcBudgetDifference=200 gcNumAssetsEffected=1", output);
    }

    /// <summary>A unit type code is found in any case and stored in the table's; an unknown one is refused.</summary>
    [Fact]
    public void PumpRecordsUnitTypeIsCheckedAgainstTheUnitTypes()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LOSCalculatorApplet 503",
        "add gdAssets gcAssetType=Pump gcUnitType=hp75 gcAssetGroup=MAPLE-PUMPS gcLOSIndex=COND gcLOSGoal=5",
        "close",
        "open Welririx.AssetManagement.LOSCalculatorApplet 503",
        "add gdAssets gcAssetType=Pump gcUnitType=HP99 gcLOSIndex=COND");
      Assert.Contains("[2] key=511 gcAssetType=Pump gcUnitType=HP75 gcAssetGroup=MAPLE-PUMPS gcLOSIndex=COND gcLOSGoal=5", output);
      Assert.Contains("validation gdAssets!gcUnitType: The asset type has no unit type of this code.", output);
    }

    /// <summary>A stored record's group changed by its id in the calculator grid is stored as the new group.</summary>
    [Fact]
    public void CalculatorGridChangesARecordsGroupByItsID()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LOSCalculatorApplet 503",
        "change gdAssets 1 gcAssetGroup=BIRCH-PUMPS",
        "close",
        "open Welririx.AssetManagement.LOSCalculatorApplet 503");
      Assert.Contains("[1] key=504 gcAssetType=Pump gcUnitType=HP50 gcAssetGroup=BIRCH-PUMPS", output.Substring(output.LastIndexOf("> open")));
    }
  }
}
