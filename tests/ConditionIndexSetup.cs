/*
 * Drives the condition index setup window through host script lines and checks the grid text the
 * host prints. Each test calls HostRun.Script, which builds a new Program, so rows added or
 * deleted in one test are not seen by the next. The tests cover three paths: saving new and
 * changed rows, refusing a handler name that matches no handler, and recalculating indexes for a
 * date range.
 */
using System.Linq;
using Xunit;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Tests
{
  public class ConditionIndexSetup
  {
    [Fact]
    public void ConditionIndexSetupAddsUpdatesAndDeletesIndexes()
    {
      // A new SLOPE row is saved. Existing row 500 then has its high range lowered to 8. Deleting
      // grid row 1 and calling DeleteCondIndex removes the new row, so only key 500 is left.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetConditionIndexSetupApplet 17",
        "call AddCondIndex",
        "set conditionIndexEditBox SLOPE",
        "set highRangeEditBox 100",
        "call SaveIndexButton",
        "call UpdateCondIndex@condIndexGrid 500",
        "set highRangeEditBox 8",
        "call SaveIndexButton",
        "delete condIndexGrid 1",
        "call DeleteCondIndex@condIndexGrid",
        "show");
      // This check searches the whole output, so it can match the listing printed before the
      // delete, while the new row still existed.
      Assert.Contains("[1] key=501 gcIndex=SLOPE gcLow=0 gcHigh=100 gcCalcOrder=2", output);
      // Only the text after the last "> show" is taken, because earlier listings still contain the
      // row that was later deleted.
      string shown = output.Substring(output.LastIndexOf("> show"));
      Assert.Contains("condIndexGrid = 1 row(s)", shown);
      Assert.Contains("[0] key=500 gcIndex=COND gcLow=0 gcHigh=8", shown);
    }

    [Fact]
    public void IndexWithAnEventNameOfNoHandlerIsNotSaved()
    {
      // The event name is set to text that no handler carries, together with a new high range of
      // 9.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetConditionIndexSetupApplet 17",
        "call UpdateCondIndex@condIndexGrid 500",
        "set eventNameEditBox \"Structural scor\"",
        "set highRangeEditBox 9",
        "call SaveIndexButton",
        "close",
        "show");
      // The final row still has high range 10 and an empty handler, so the refused save stored
      // neither field.
      Assert.EndsWith("[0] key=500 gcIndex=COND gcLow=0 gcHigh=10 gcCalcOrder=1 gridEventHandler=", output.Trim());
    }

    [Fact]
    public void RecalculationRunsTheDatesValuesAtOnceAndQueuesManyOnTheDefaultServer()
    {
      // The first pass limits recalculation to the given date range. After ClosePrompt, the second
      // pass continues without a range.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetConditionIndexSetupApplet 17",
        "call OnRecalculateIndexes",
        "set SRDates \"2022-01-01|2022-12-31\"",
        "call RecalculateContinue",
        "call ClosePrompt",
        "call OnRecalculateIndexes",
        "call RecalculateContinue");
      // The three values of 2022 are recalculated at once; all seven of the type go to the batch server.
      Assert.Contains("message box: The condition indexes were recalculated.", output);
      // The job for the second pass is reported with the default server name and a Queued status.
      Assert.Contains("value ebServerName = BATCH-B", output);
      Assert.Contains("value ebStatus = Queued", output);
    }
  }
}
