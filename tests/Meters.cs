using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Meters
  {
    [Fact]
    public void MaintenanceSchedulesOfAnAssetAndItsGroups()
    {
      string output = HostRun.Script("open Welririx.AssetManagement.AssetMaintenanceScheduleApplet 2 10 true");
      Assert.Contains("[0] key=400 gcActivity=FLUSH gcScheduledDate=2026-01-15 gcInterval=30 gcIntervalUOM=D", output);
      Assert.Contains("gcGAssetGroup=ELM-MAINS gcGActivity=FLUSH gcGScheduledDate=2026-02-01 gcGType=PM gcGInterval=3 gcGIntervalUOM=M", output);
      Assert.DoesNotContain("gcActivity=INSPECT", output);
    }

    [Fact]
    public void UsageReadingsAndUsageAreasOfAnAsset()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageApplet 402 Welririx.AssetManagement.Asset true",
        "open Welririx.AssetManagement.AssetUsageAreaHistoryApplet 402 Welririx.AssetManagement.Asset true");
      Assert.Contains("uccReadingsGrid_gUsage = 2 row(s)", output);
      Assert.Contains("[0] key=401 uccReadingsGrid_gcDate=2026-02-10 uccReadingsGrid_gcValue=1200", output);
      Assert.Contains("[0] key=401 gcAreaHistoryKey=401 gcUsageArea=UA-SOUTH gcInstalled=2025-06-30", output);
      Assert.Contains("[1] key=400 gcAreaHistoryKey=400 gcUsageArea=UA-NORTH gcInstalled=2025-01-01 gcRemoved=2025-06-30", output);
    }

    [Fact]
    public void WaterAndSewerMeterReadingLists()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.WaterMeterReadingsApplet 50 true",
        "open Welririx.AssetManagement.SewerMeterReadingsApplet 403 true");
      Assert.Contains("[0] key=2 uccReadingsGrid_gcReadingKey=2 uccReadingsGrid_gcReadingDate=2024-01-01 uccReadingsGrid_gcReading=1200", output);
      Assert.Contains("[0] key=401 uccReadingsGrid_gcReadingKey=401 uccReadingsGrid_gcReadingDate=2026-02-01 uccReadingsGrid_gcReading=9990", output);
      Assert.Contains("[1] key=400 uccReadingsGrid_gcReadingKey=400", output);
    }

    [Fact]
    public void DeletedWaterReadingIsGone()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.WaterMeterReadingsApplet 50 true",
        "delete uccReadingsGrid_grdReading 0",
        "call OnDeleteMeterReading",
        "close",
        "open Welririx.AssetManagement.WaterMeterReadingsApplet 50 true");
      Assert.EndsWith("uccReadingsGrid_grdReading = 0 row(s)", output.Trim());
    }
  }
}
