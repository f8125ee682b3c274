/*
 * Covers meter readings for sewer, water, storm and energy meters, the reader and problem code
 * popups, and the level of service calculator with its projects. Reading windows are opened with a
 * meter key and a reading key, where 0 starts a new reading. The new reading is then expected
 * under the next free key. Each reading test saves through the reading window and checks the row
 * written in a readings list of the same meter. Questions the window raises are answered by the
 * script's answer lines. The LOS tests check the goal and budget results, the effected assets, the
 * graph bars and the saved projects.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class ReadingsLevelOfService
  {
    [Fact]
    public void SewerReadingRollsOverAndIsListed()
    {
      // A reading of 30, lower than the one before, raises the rollover question with OK and
      // Cancel. Answering ok accepts it before the save, and the new reading is listed under key
      // 402.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageSMTRReadingApplet 403 0",
        "set ebReadingDateTime 2026-03-01",
        "set ebReading 30",
        "call OnClickCalculateUsage@lblCalculateUsage",
        "answer ok",
        "call OnClickMeterReadingSave@btnSave",
        "open Welririx.AssetManagement.SMTRReadingsApplet 403 true");
      Assert.Contains("message box (OkCancel; Yes -> OnRolloverConfirmationClose): The reading is lower than the previous one. Did the meter roll over?", output);
      // 4 dials: 10000 - 9990 + 30
      Assert.Contains("[0] key=402 gcReadingKey=402 gcReadingDate=2026-03-01 gcReadBy= gcSource= gcReason= gcReading=30 gcUsage=40 gcBillable=40", output);
    }

    [Fact]
    public void ChangedSewerReadingIsRecalculatedWhenSavedAfterAnotherClick()
    {
      // Reading 401 is edited to 9998 and marked final, and the click on the final box runs before
      // the save. The list must show usage 48, the value recalculated at that save.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageSMTRReadingApplet 403 401",
        "set ebReading 9998",
        "set cbIsFinal true",
        "call OnClickMeterReadingFinal@cbIsFinal",
        "call OnClickMeterReadingSave@btnSave",
        "open Welririx.AssetManagement.SMTRReadingsApplet 403 true");
      Assert.Contains("[0] key=401 gcReadingKey=401 gcReadingDate=2026-02-01 gcReadBy= gcSource= gcReason= gcReading=9998 gcUsage=48 gcBillable=48", output);
    }

    [Fact]
    public void SewerReadingAddedInTheListIsStoredForItsMeter()
    {
      // A row added straight into the list grid, with only a date and a reading, must be listed as
      // key 402 in the other readings window after close.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.SewerMeterReadingsApplet 403 true",
        "add uccReadingsGrid_grdReading gcReadingDate=2026-03-01 gcReading=30",
        "close",
        "open Welririx.AssetManagement.SMTRReadingsApplet 403 true");
      Assert.Contains("[0] key=402 gcReadingKey=402 gcReadingDate=2026-03-01 gcReadBy= gcSource= gcReason= gcReading=30", output);
    }

    [Fact]
    public void TickingFinalOnTheReadingWindowClearsInitial()
    {
      // With both boxes ticked, the final click must leave initial cleared, and the window must
      // offer that command.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 0",
        "set cbIsInitial true",
        "set cbIsFinal true",
        "call OnClickMeterReadingFinal@cbIsFinal",
        "show cbIsInitial");
      Assert.Contains("cbIsInitial = False", output);
      Assert.DoesNotContain("offers no command", output);
    }

    [Fact]
    public void StormReadingIsRecordedAndEachListShowsIt()
    {
      // The calculated usage of 150 must be shown before the save. Both lists of meter 404 must
      // show the reading, the second with a work order column that is 0.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageSTMTReadingApplet 404 0",
        "set ebReadingDateTime 2026-03-01",
        "set ebReading 2300",
        "call OnClickCalculateUsage@lblCalculateUsage",
        "call OnClickMeterReadingSave@btnSave",
        "open Welririx.AssetManagement.STMTReadingsApplet 404 true",
        "open Welririx.AssetManagement.StormMeterReadingsApplet 404 true");
      Assert.Contains("value ebUsage = 150", output);
      Assert.Contains("[0] key=402 gcReadingKey=402 gcReadingDate=2026-03-01 gcReadBy= gcSource= gcReason= gcReading=2300 gcUsage=150", output);
      Assert.Contains("[0] key=402 gcReadingKey=402 gcReadingDate=2026-03-01 gcReading=2300 gcWorkOrder=0", output);
    }

    [Fact]
    public void EnergyMeterListsItsReadingsOnTheCompoundPage()
    {
      string output = HostRun.Script("open Welririx.AssetManagement.WaterMeterReadingsApplet 52 true");
      // Carriage returns are removed so that the newline in the expected text matches whatever
      // line endings the log uses. The compound page must end the log with an empty grid.
      Assert.EndsWith("view uccReadingsGrid /AssetManagementApplet/CompoundWaterMeterReadingsPage.ascx\nvalue uccReadingsGrid_grdReading = 0 row(s)", output.Replace("\r", "").Trim());
    }

    [Fact]
    public void ReaderCodePopupListsAndDeletesTheCodesOfItsKind()
    {
      // Row 1 of the sewer codes, SV, is deleted, so the reopened popup keeps RC1 alone. Opened
      // from a storm reading window, the popup must list only ST and SP.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.MeterReaderCodePopUpApplet Sewer",
        "delete sGrid 1",
        "call OnDeleteMeterReaderCode",
        "close",
        "open Welririx.AssetManagement.MeterReaderCodePopUpApplet Sewer",
        "open Welririx.AssetManagement.ManageSTMTReadingApplet 404 0",
        "call OnOpenMeterReaderCode");
      Assert.Contains("[1] key=SV Code=SV Description=Sewer survey crew", output);
      Assert.Contains("value sGrid = 1 row(s)\n  [0] key=RC1 Code=RC1 Description=Route reader", output.Replace("\r", ""));
      Assert.EndsWith("[0] key=ST Code=ST Description=Storm crew\n  [1] key=SP Code=SP Description=Spare storm reader", output.Replace("\r", "").Trim());
    }

    [Fact]
    public void ProblemCodeIsDeletedFromItsPopup()
    {
      // Deleting row 1 of the water problem codes must leave PC1 as the only row.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.MeterProblemCodePopUpApplet Water",
        "delete sGrid 1",
        "call OnDeleteMeterProblemCode",
        "close",
        "open Welririx.AssetManagement.MeterProblemCodePopUpApplet Water");
      Assert.EndsWith("value sGrid = 1 row(s)\n  [0] key=PC1 Code=PC1 Description=Meter box flooded", output.Replace("\r", "").Trim());
    }

    [Fact]
    public void CalculatorRunsOverRecordsWithAndWithoutUnitTypes()
    {
      // The goal run and the budget run cover records with and without a unit type, and no
      // exception text may reach the log. On the first result row the difference is 2000 budgeted
      // − 800 required = 1200.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LOSCalculatorApplet 503",
        "call CalculateLOSGoalAll",
        "close",
        "call CalculateBudgetAll");
      Assert.DoesNotContain("Exception", output);
      // P-506: 3 - 90 days x 1 a year = 2.75, below the goal of 6; P-507: 8 - 59 / 365 = 7.84; HP50: a budget of 500 buys no repair at 800
      Assert.Contains("[0] key=503 gcLOSAssetKey=503 gcAssetType=Pump gcUnitType= gcAssetGroup=MAPLE-PUMPS gcLOSGoal=6 gcRequiredBudget=800 gcBudgetedAmount=2000 gcBudgetDifference=1200 gcNumAssetsEffected=1", output);
      Assert.Contains("gcUnitType= gcAssetGroup=MAPLE-PUMPS gcBudgetedAmount=2000 gcLOSGoal=6 gcExpectedLOS=10 gcCurrentLOS=5.29", output);
      // The expected LOS of 2.75342465753425 is 3 − 90/365 printed in full, while the current LOS
      // shows the same value rounded to 2.75.
      Assert.Contains("gcUnitType=HP50 gcAssetGroup=MAPLE-PUMPS gcBudgetedAmount=500 gcLOSGoal=6 gcExpectedLOS=2.75342465753425 gcCurrentLOS=2.75", output);
    }

    [Fact]
    public void EffectedAssetsAndGraphOfAResult()
    {
      // Result row 1 is P-506's, so its effected assets list P-506. In the present graph, with
      // bars one unit wide, its 2.75 falls into the 2 − 3 bar.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LOSCalculatorApplet 503",
        "call CalculateLOSGoalAll",
        "select gdResults 1",
        "call ViewEffectedAssets",
        "close",
        "call GraphLOS");
      Assert.Contains("[0] key=506 gcAssetKey=506 gcAssetID=P-506", output);
      Assert.Contains("value cPresent = Level of service on", output);
      Assert.Contains("[0 - 1: 0; 1 - 2: 0; 2 - 3: 1; 3 - 4: 0;", output);
    }

    /// <summary>The graph's bars reach the index's high range, so an asset brought up to it is counted.</summary>
    [Fact]
    public void GraphCountsAnAssetAtTheHighRange()
    {
      // Raising condition index 17's high range to 14, through the grid row keyed 500, changes the
      // projected graph. Its bars are two units wide, from 0 − 2 up to 14 − 16, and the asset
      // brought up to 14 must be counted in the last one.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetConditionIndexSetupApplet 17",
        "call UpdateCondIndex@condIndexGrid 500",
        "set highRangeEditBox 14",
        "call SaveIndexButton",
        "close",
        "open Welririx.AssetManagement.LOSCalculatorApplet 503",
        "call CalculateLOSGoalAll",
        "select gdResults 1",
        "call GraphLOS");
      Assert.Contains("value cProjected = Level of service after the work [0 - 2: 0;", output);
      Assert.Contains("14 - 16: 1;", output);
    }

    [Fact]
    public void LOSProjectFoundInTheLookupOpensInTheCalculatorWithItsRecordsGroup()
    {
      // Searching PUMPS finds project PUMPS-LOS. Record 502 then opens in the calculator and as
      // its asset group BIRCH-PUMPS, and neither command may be refused.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LookupLOSProjectApplet",
        "set ebProjectCode PUMPS",
        "call PerformSearch",
        "call OpenLOSProject 502",
        "call OpenAssetGroup 502");
      Assert.Contains("value ebProjectId = PUMPS-LOS", output);
      Assert.Contains("value ebAssetGroupID = BIRCH-PUMPS", output);
      Assert.DoesNotContain("offers no command", output);
    }

    [Fact]
    public void ChangingABilledReadingRecalculatesItsUsageAndKeepsItsBillableUsage()
    {
      // A reading of 1100, dated before reading 2, is saved first. Reading 2 is then changed to
      // 1225, and every question, the billed warning among them, is answered yes. Usage becomes
      // 1225 − 1100 = 125, while the billable usage of 30 is kept.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 0",
        "set ebReadingDateTime 2023-12-01",
        "set ebReading 1100",
        "call OnClickMeterReadingSave@btnSave",
        "answer yes",
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 2",
        "set ebReading 1225",
        "call OnClickCalculateUsage@lblCalculateUsage",
        "answer yes",
        "call OnClickMeterReadingSave@btnSave",
        "answer yes",
        "open Welririx.AssetManagement.WMTRReadingInfoViewerApplet 2");
      Assert.Contains("The reading has been billed. Change it anyway?", output);
      string viewer = output.Substring(output.IndexOf("> open Welririx.AssetManagement.WMTRReadingInfoViewerApplet 2"));
      Assert.Contains("value ebReading = 1225", viewer);
      Assert.Contains("value ebUsage = 125", viewer);
      Assert.Contains("value ebBillableUsage = 30", viewer);
    }

    [Fact]
    public void CreatedLOSProjectKeepsItsRecordsIndexWhenOpened()
    {
      // One record row with index COND is added before the project is saved, and OpenLOSProject
      // reopens it. The match stops at "gcLOSKey=", so the key's value does not take part.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateLOSProjectApplet",
        "add gdAssets gcAssetType=Pump gcLOSIndex=COND gcLOSGoal=6 gcBudget=900 gcCost=300 gcDeterioration=1",
        "set ebProjectId ASH-LOS",
        "set ebCalculationDate 2026-05-15",
        "call SaveLOSProject",
        "call OpenLOSProject");
      Assert.Contains("value ebProjectId = ASH-LOS", output);
      Assert.Contains("gcAssetType=Pump gcUnitType= gcAssetGroup= gcLOSIndex=COND gcLOSGoal=6 gcBudget=900 gcActivity= gcCost=300 gcDeterioration=1 gcLOSKey=", output);
    }
  
    /// <summary>The water readings list shows its audit column, bound to the reading's audit flag.</summary>
    [Fact]
    public void WaterReadingsListShowsItsReadingsWithTheAuditFlag()
    {
      // The list of meter 50 must open without an error box and show reading 2 with its audit flag
      // unset.
      string output = HostRun.Script("open Welririx.AssetManagement.WMTRReadingsApplet 50 true");
      Assert.DoesNotContain("error box", output);
      Assert.Contains("[0] key=2 gcReadingKey=2 gcReadingDate=2024-01-01", output);
      Assert.Contains("gcAudit=False", output);
    }
}
}
