/*
 * Covers water meter readings from usage calculation to saving and listing, along with checks on
 * creating schedules, on reader codes and on the usage and maintenance grids of an asset. The
 * reading window is opened with a meter key and a second argument of 0. It takes a date and a
 * reading and computes usage against the previous reading before saving. Later windows reopen
 * saved records by key, or the test reads DataStore, to confirm what was written.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Meters
  {
    [Fact]
    public void WaterReadingCalculatesUsageAndSaves()
    {
      // Meter 50's previous reading is 1200, so 1250 gives usage 50. Over 31 days that is about
      // 1.6, and the label shows 1, so only the whole part is printed.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 0",
        "set ebReadingDateTime 2024-02-01",
        "set ebReading 1250",
        "call OnClickCalculateUsage@lblCalculateUsage",
        "call OnClickMeterReadingSave@btnSave",
        "open Welririx.AssetManagement.WMTRReadingInfoViewerApplet 4");
      Assert.Contains("value ebPreviousReading = 1200", output);
      Assert.Contains("value ebUsage = 50", output);
      Assert.Contains("value lblDailyAverage = Daily average usage of 1 CCF for 31 days.", output);
      // The save closes the reading page, and the new reading is then opened as record 4.
      Assert.Contains("closed /AssetManagementApplet/ManageWMTRReading.aspx", output);
      Assert.Contains("value ebReading = 1250", output);
    }

    [Fact]
    public void LowerReadingRollsOverAndDuplicateDateIsRefused()
    {
      // A reading below the previous one is treated as the dials wrapping past their maximum, not
      // as negative usage.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 0",
        "set ebReadingDateTime 2024-02-01",
        "set ebReading 1150",
        "call OnClickCalculateUsage@lblCalculateUsage",
        "call OnClickMeterReadingSave@btnSave",
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 0",
        "set ebReadingDateTime 2024-02-01",
        "set ebReading 1300",
        "call OnClickMeterReadingSave@btnSave");
      // 4 dials: 10000 - 1200 + 1150
      Assert.Contains("value ebUsage = 9950", output);
      // The second session enters a reading on the same date and is refused.
      Assert.Contains("The meter already has a reading at 02/01/2024", output);
    }

    [Fact]
    public void CompoundMeterUsesBothRegisters()
    {
      // Meter 51 has a low and a high register, and each gets its own usage.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 51 0",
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
      // Calculating with neither a reading nor a zero-reading mark stops with a prompt.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 0",
        "set ebReadingDateTime 2024-02-01",
        "call OnClickCalculateUsage@lblCalculateUsage");
      Assert.Contains("Enter a reading, or mark it as a zero reading.", output);
    }

    [Fact]
    public void UnitScheduleIsSaved()
    {
      // A unit schedule for asset 5 of type 10, with activity FLUSH and interval 7, is saved and
      // then opened in its viewer.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateScheduledMaintenanceApplet",
        "set ebAssetType 10",
        "set ebAsset 5",
        "set ebActivity FLUSH",
        "set ebInterval 7",
        "set ddbResched SchedulerDate",
        "set ebScheduledDate 2030-01-07",
        "call OnSave",
        "call OnOpenViewer");
      Assert.Contains("value lbMessage = has been saved.", output);
      Assert.Contains("window /AssetManagementApplet/ScheduledMaintenance/ScheduledMaintenanceInfoView.aspx", output);
      // The saved row is found in UnitMaintenanceSchedule by its asset and interval, not by its
      // key.
      Assert.Contains(Welririx.Core.Data.DataStore.Table("UnitMaintenanceSchedule"), r =>
        Welririx.Core.Converter.CastToInt(Welririx.Core.Data.DataStore.Get(r, "Asset")) == 5 && Welririx.Core.Converter.CastToInt(Welririx.Core.Data.DataStore.Get(r, "TimeInterval")) == 7);
    }

    [Fact]
    public void ScheduleNeedsAnIntervalAndUsageGoesByCompletion()
    {
      // The first save has no interval. The second adds a usage interval but keeps SchedulerDate,
      // which a usage interval does not allow, so neither save succeeds.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateScheduledMaintenanceApplet 31 597",
        "set ebActivity FLUSH",
        "call OnSave",
        "set ebReschedByUsageValue 100",
        "set ddbResched SchedulerDate",
        "call OnSave");
      Assert.Contains("validation ebInterval: Either time interval or usage schedule must be entered.", output);
      Assert.Contains("A schedule with a usage interval is rescheduled by its completion date.", output);
      Assert.DoesNotContain("has been saved", output);
    }

    [Fact]
    public void ReaderCodeInUseIsNotDeleted()
    {
      // The code in row 1 is used by readings, so its delete is refused; row 0 is deleted, leaving
      // RC1 as the only row.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.MeterReaderCodePopUpApplet Water",
        "delete sGrid 1",
        "call OnDeleteMeterReaderCode",
        "delete sGrid 0",
        "call OnDeleteMeterReaderCode",
        "show sGrid");
      Assert.Contains("Meter readings use this code; it cannot be deleted.", output);
      Assert.Contains("sGrid = 1 row(s)", output);
      Assert.Contains("[0] key=RC1 Code=RC1", output);
    }

    [Fact]
    public void MaintenanceSchedulesOfAnAssetAndItsGroups()
    {
      // Asset 2's own FLUSH schedule and the schedule of its group ELM-MAINS are listed, while the
      // INSPECT schedule is left out.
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
      // Readings are listed newest first.
      Assert.Contains("uccReadingsGrid_gUsage = 2 row(s)", output);
      Assert.Contains("[0] key=401 gcDate=2026-02-10 gcValue=1200", output);
      // The current area, printed with no removal date, comes before the removed one.
      Assert.Contains("[0] key=401 gcAreaHistoryKey=401 gcUsageArea=UA-SOUTH gcInstalled=2025-06-30", output);
      Assert.Contains("[1] key=400 gcAreaHistoryKey=400 gcUsageArea=UA-NORTH gcInstalled=2025-01-01 gcRemoved=2025-06-30", output);
    }

    [Fact]
    public void WaterAndSewerMeterReadingLists()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.WaterMeterReadingsApplet 50 true",
        "open Welririx.AssetManagement.SewerMeterReadingsApplet 403 true");
      Assert.Contains("[0] key=2 gcReadingKey=2 gcReadingDate=2024-01-01 gcReading=1200", output);
      Assert.Contains("[0] key=401 gcReadingKey=401 gcReadingDate=2026-02-01 gcReading=9990", output);
      // Sewer readings also list key 401 before 400.
      Assert.Contains("[1] key=400 gcReadingKey=400", output);
    }

    [Fact]
    public void DeletedWaterReadingIsGone()
    {
      // Meter 50 lists one reading here; it is deleted, and a fresh window must list none.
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
