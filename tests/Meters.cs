using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Meters
  {
    [Fact]
    public void WaterReadingCalculatesUsageAndSaves()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 1",
        "set ebReadingDateTime 2024-02-01",
        "set ebReading 1250",
        "call OnClickCalculateUsage@lblCalculateUsage",
        "call OnClickMeterReadingSave@btnSave",
        "open Welririx.AssetManagement.WMTRReadingInfoViewerApplet 4");
      Assert.Contains("value ebPreviousReading = 1200", output);
      Assert.Contains("value ebUsage = 50", output);
      Assert.Contains("value lblDailyAverage = Daily average usage of 1 CCF for 31 days.", output);
      Assert.Contains("closed /AssetManagementApplet/ManageWMTRReading.aspx", output);
      Assert.Contains("value ebReading = 1250", output);
    }

    [Fact]
    public void LowerReadingRollsOverAndDuplicateDateIsRefused()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 1",
        "set ebReadingDateTime 2024-02-01",
        "set ebReading 1150",
        "call OnClickCalculateUsage@lblCalculateUsage",
        "call OnClickMeterReadingSave@btnSave",
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 1",
        "set ebReadingDateTime 2024-02-01",
        "set ebReading 1300",
        "call OnClickMeterReadingSave@btnSave");
      // 4 dials: 10000 - 1200 + 1150
      Assert.Contains("value ebUsage = 9950", output);
      Assert.Contains("The meter already has a reading at this date and time.", output);
    }

    [Fact]
    public void CompoundMeterUsesBothRegisters()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 51 1",
        "set ebReadingDateTime 2024-02-01",
        "set ebReading 520",
        "set ebHighReading 45",
        "call OnClickCalculateUsage@lblCalculateUsage");
      Assert.Contains("value ebUsage = 20", output);
      Assert.Contains("value ebHighUsage = 5", output);
      // 20 + 5 x 10 over 31 days
      Assert.Contains("Daily average usage of 2 CCF for 31 days.", output);
    }

    [Fact]
    public void CalculateWithoutReadingAsksForOne()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 1",
        "set ebReadingDateTime 2024-02-01",
        "call OnClickCalculateUsage@lblCalculateUsage");
      Assert.Contains("Enter a reading, or mark it as a zero reading.", output);
    }
  }
}
