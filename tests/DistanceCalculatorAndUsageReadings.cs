using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The roadway picker's distance calculator and the usage readings' stored choice.</summary>
  public class DistanceCalculatorAndUsageReadings
  {
    const string Picker = "AssetControl1_UCC_AssetControl1_SearchEdit_";

    /// <summary>The roadway picker's distance calculator: a distance past a marker of the roadway arrives in the picker's from box in feet.</summary>
    [Fact]
    public void DistanceCalculatorFillsThePickersFromBox()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet 137",
        "call OnPopupDistCalcStart@" + Picker + "ebRWFrom",
        "set ddbMarker 1400",
        "set ebDistance 250",
        "call OnCalculate");
      Assert.Contains("modal window /AssetManagementApplet/Roadway/DistanceCalculator.aspx", output);
      Assert.Contains("value " + Picker + "ebRWFrom = 1250", output);
    }

    /// <summary>Usage readings: the service request and work order chosen in their lookups are stored with the reading when the grid's row change posts it (reopened, the reading shows them).</summary>
    [Fact]
    public void UsageReadingKeepsTheChosenServiceRequestAndWorkOrder()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageApplet 402 Welririx.AssetManagement.Asset true",
        "select uccReadingsGrid_gUsage 0",
        "call PopupServiceRequest@uccReadingsGrid_gUsage",
        "select sGrid 1",
        "call SelectRecord",
        "call PopupWorkOrder@uccReadingsGrid_gUsage",
        "select sGrid 3",
        "call SelectRecord",
        "change uccReadingsGrid_gUsage 0",
        "close",
        "open Welririx.AssetManagement.AssetUsageApplet 402 Welririx.AssetManagement.Asset true");
      string reopened = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("[0] key=401 gcDate=2026-02-10 gcValue=1200 gcWorkOrder=603 gcInsp=0 gcGroupProject=0 gcServiceRequest=201", reopened);
    }
  }
}
