using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class ReadingsLevelOfService
  {
    [Fact]
    public void SewerReadingRollsOverAndIsListed()
    {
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
    public void StormReadingIsRecordedAndEachListShowsIt()
    {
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
    public void ProblemCodeIsDeletedFromItsPopup()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.MeterProblemCodePopUpApplet Water",
        "delete sGrid 1",
        "call OnDeleteMeterProblemCode",
        "close",
        "open Welririx.AssetManagement.MeterProblemCodePopUpApplet Water");
      Assert.EndsWith("value sGrid = 1 row(s)\n  [0] key=PC1 Code=PC1 Description=Meter box flooded", output.Replace("\r", "").Trim());
    }
  }
}
