using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The host's grid rows: the new row the user types into, and the rows the user deletes.</summary>
  public class HostGridRows
  {
    /// <summary>
    /// The asset type typed into the new row (gdAssets!gcAssetType) reaches the unit type and
    /// index popups, whose choices fill the new record, in the create window and in the calculator;
    /// a new-row cell of a hidden column is refused.
    /// </summary>
    [Fact]
    public void PopupsFillTheNewLOSRecordOfTheTypedAssetType()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateLOSProjectApplet",
        "set gdAssets!gcAssetType Pump",
        "call UnitTypePopup@gdAssets",
        "select sGrid 7",
        "call SelectRecord",
        "call InspectionIndexPopup@gdAssets",
        "select gdResults 0",
        "call DefaultSelectRule",
        "add gdAssets gcAssetGroup=MAPLE-PUMPS gcLOSGoal=6 gcBudget=1000 gcCost=800 gcDeterioration=1",
        "set ebProjectId MAPLE-NEW",
        "set ebCalculationDate 2026-04-01",
        "call SaveLOSProject",
        "call OpenLOSProject",
        "close",
        "open Welririx.AssetManagement.LOSCalculatorApplet 503",
        "set gdAssets!gcActivity FLUSH",
        "set gdAssets!gcAssetType Pump",
        "call UnitTypePopup@gdAssets",
        "select sGrid 8",
        "call SelectRecord",
        "call InspectionIndexPopup@gdAssets",
        "select gdResults 0",
        "call DefaultSelectRule",
        "add gdAssets gcAssetGroup=BIRCH-PUMPS gcLOSGoal=5",
        "close",
        "open Welririx.AssetManagement.LOSCalculatorApplet 503");
      Assert.Contains("[0] key=511 gcAssetType=Pump gcUnitType=HP50 gcAssetGroup=MAPLE-PUMPS gcLOSIndex=COND gcLOSGoal=6 gcBudget=1000 gcActivity= gcCost=800 gcDeterioration=1 gcLOSKey=511", output);
      Assert.Contains("result: Error 1: Control gdAssets!gcActivity is disabled or hidden", output);
      Assert.Contains("[2] key=512 gcAssetType=Pump gcUnitType=HP75 gcAssetGroup=BIRCH-PUMPS gcLOSIndex=COND gcLOSGoal=5", output.Substring(output.LastIndexOf("> open")));
    }

    /// <summary>
    /// A row deleted from a grid binding its collection directly (usage areas) is deleted
    /// when the window next posts; each request posts only the keys deleted since the last one, so
    /// two deletes in one window delete both condition indexes.
    /// </summary>
    [Fact]
    public void DeletedRowsAreDeletedOnceByTheRequestThatPostsThem()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageAreaHistoryApplet 402 Welririx.AssetManagement.Asset true",
        "delete gAreaHist 0",
        "call OnUsageAreaPopup@gAreaHist!gcUsageArea",
        "close",
        "close",
        "open Welririx.AssetManagement.AssetUsageAreaHistoryApplet 402 Welririx.AssetManagement.Asset true",
        "close",
        "open Welririx.AssetManagement.AssetConditionIndexSetupApplet 17",
        "call AddCondIndex",
        "set conditionIndexEditBox A1",
        "call SaveIndexButton",
        "call AddCondIndex",
        "set conditionIndexEditBox A2",
        "call SaveIndexButton",
        "delete condIndexGrid 1",
        "call DeleteCondIndex@condIndexGrid",
        "delete condIndexGrid 1",
        "call DeleteCondIndex@condIndexGrid",
        "close",
        "open Welririx.AssetManagement.AssetConditionIndexSetupApplet 17");
      string areas = output.Substring(output.IndexOf("> open", output.IndexOf("> close")));
      Assert.Contains("value gAreaHist = 1 row(s)\n  [0] key=400 gcAreaHistoryKey=400", areas.Replace("\r", ""));
      Assert.EndsWith("value condIndexGrid = 1 row(s)\n  [0] key=500 gcIndex=COND gcLow=0 gcHigh=10 gcCalcOrder=1 gridEventHandler=", output.Trim().Replace("\r", ""));
    }
  }
}
