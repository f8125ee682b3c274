/*
 * Checks that recalculating condition indexes runs each index's handler and stores the results.
 * Handlers attaches event names to index rows 2 and 3. RecalculateJuly runs a recalculation over a
 * fixed date range. Value reads the stored results straight from the AssetIndexHistory table.
 */
using System.Linq;
using Xunit;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Tests
{
  public class IndexCalculation
  {
    /// <summary>
    /// Rows 2 and 3 get the handlers "Leak score" and "Quarter structural". The existing comments
    /// show STRUCT feeding OM, so the calculation order matters.
    /// </summary>
    static readonly string[] Handlers =
    {
      "open Welririx.AssetManagement.AssetConditionIndexSetupApplet 10",
      "call UpdateCondIndex@condIndexGrid 2",
      "set eventNameEditBox \"Leak score\"",
      "call SaveIndexButton",
      "call UpdateCondIndex@condIndexGrid 3",
      "set eventNameEditBox \"Quarter structural\"",
      "call SaveIndexButton"
    };

    static readonly string[] RecalculateJuly =
    {
      "call OnRecalculateIndexes",
      "set SRDates \"2026-07-01|2026-07-31\"",
      "call RecalculateContinue"
    };

    [Fact]
    public void RecalculationStoresWhatEachIndexsHandlerGivesInCalculationOrder()
    {
      string output = HostRun.Script(Handlers.Concat(RecalculateJuly).ToArray());
      // Inspection 2 has no observations: STRUCT = 100 - 15 * 0, then OM = STRUCT / 4 + 0.
      Assert.Contains("message box: The condition indexes were recalculated.", output);
      // History rows 300 and 301 hold the STRUCT and OM results.
      Assert.Equal(new[] { 100.0, 25 }, new[] { 300, 301 }.Select(Value));
    }

    [Fact]
    public void ACreatedInspectionShowsTheIndexesItsHandlersCalculate()
    {
      // After the handlers are set, a service inspection is created with one observation, LEAK.
      // The index grid is shown when the inspection is finished.
      string output = HostRun.Script(Handlers.Concat(new[]
      {
        "close",
        "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 9",
        "set ServiceTree 800",
        "call Next0Button",
        "set ebInitiated 2026-09-14",
        "call Next1Button",
        "call NewItemOnGrid",
        "set ebObservation LEAK",
        "set ebSeverity MINOR",
        "call OnSaveServiceInspObsAndClose",
        "call OnFinishButton"
      }).ToArray());
      // One observation: STRUCT = 100 - 15 * 1, then OM = STRUCT / 4 + 1 (whole numbers).
      Assert.EndsWith("value GridIndexes = 2 row(s)\n  [0] key=704 gridIndexType=STRUCT gridRating=85\n  [1] key=705 gridIndexType=OM gridRating=22",
        output.Trim().Replace("\r", ""));
    }

    [Fact]
    public void AHandlerThatCannotBeEvaluatedIsShownAndNothingIsStored()
    {
      // Row 2's handler is changed to one whose formula names an identifier that is not known.
      string output = HostRun.Script(Handlers.Concat(new[]
      {
        "call UpdateCondIndex@condIndexGrid 2",
        "set eventNameEditBox \"Defect score\"",
        "call SaveIndexButton"
      }).Concat(RecalculateJuly).ToArray());
      Assert.Contains("result: Error 1: The formula \"100 - Defects\" cannot be evaluated: Unknown identifier 'Defects'", output);
      // Rows 300 and 301 keep the values they had before, so the failed formula stored nothing,
      // not even for the other index.
      Assert.Equal(new[] { 72.5, 55 }, new[] { 300, 301 }.Select(Value));
    }

    static double Value(int historyKey)
    {
      // The history row is found by its key, and its IndexValue is cast to double.
      return Converter.CastToDouble(DataStore.Get(DataStore.Find("AssetIndexHistory", "IndexHistoryKey", historyKey), "IndexValue"));
    }
  }
}
