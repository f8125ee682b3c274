using System.IO;
using Xunit;
using Welririx.AssetManagement.Host;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The stand-in's store as the jobs meet it: a picker's bound asset type, seed cells of text columns, criteria on codes.</summary>
  public class StandInStoreRules
  {
    const string Schedule = "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet ";
    const string Picker = "AssetControl1_UCC_AssetControl1_SearchEdit_";

    // A second type of the agency's simple assets (after the park benches, 40), two of its assets,
    // a schedule of one with priority 2, and a floor of BLD-138 whose ID is all digits.
    const string Seed = @"table AssetType
AssetType|Description|FullDisplayName|ShortDisplayName|Moniker|Class|AppletMoniker|InspectionComponentMoniker
9421|Picnic Table|Picnic Table|Table|Welririx.AssetManagement.SimpleAgencyAsset|Simple|Welririx.AssetManagement.AssetControl_SimpleAssetApplet|Welririx.AssetManagement.ServiceInspection

table Asset
AssetKey|ID|AssetType|UnitDesc|AddedDateTime
9401|PT-9401|9421|Picnic table at Lakeside|2022-06-01
9402|PT-9402|9421|Picnic table at Boathouse|2022-06-01

table UnitMaintenanceSchedule
UnitScheduleKey|Asset|AssetType|Activity|TimeInterval|TimeIntervalUnit|ScheduledDateTime|RescheduleMethod|OnHold|Priority
9401|9401|9421|3|1|Y|2027-03-10|S|N|2

table BuildingFloor
FloorDetailKey|Building|FloorID
9401|138|3
";

    static string Run(params string[] lines)
    {
      string seed = Path.GetTempFileName();
      File.WriteAllText(seed, Seed);
      var output = new StringWriter();
      var program = new Program(HostRun.Root, new[] { seed }, output);
      foreach (string line in lines)
        program.Execute(line);
      File.Delete(seed);
      return output.ToString().Replace("\r", "");
    }

    /// <summary>The schedule's picker is of the type the page binds (not the first type of its component), and a floor whose ID is all digits comes back from the floor popup.</summary>
    [Fact]
    public void SchedulePickerTakesItsBoundTypeAndANumericFloor()
    {
      string output = Run(
        Schedule + "9401",
        "set " + Picker + "ebID PB-142",
        "call DefaultUpdateRule",
        "set " + Picker + "ebID PT-9402",
        "call DefaultUpdateRule",
        "close",
        Schedule + "9401",
        "show ebAssetKey",
        "close",
        Schedule + "138",
        "call Rule_PopupFloor@" + Picker + "ebFloor",
        "select sGrid 2",
        "call SelectRecord");
      Assert.Contains("set AssetControl1typecodeEB = \"9421\"", output);
      Assert.Contains("validation " + Picker + "ebID: No asset of this type has this ID.\n> set " + Picker + "ebID PT-9402", output);
      Assert.Contains("ebAssetKey = 9402", output);
      Assert.Contains("  [2] key=3 FloorID=3", output);
      Assert.EndsWith("value " + Picker + "ebFloor = 3", output.Trim());
    }

    /// <summary>The matching schedules of a task's code criteria (unit priority, group maintenance type) compare the code the schedule holds.</summary>
    [Fact]
    public void MatchingSchedulesCompareTheCodesTheyHold()
    {
      string output = Run(
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.TaskUnitScheduleMaintenanceApplet",
        "set uccTask_ebStartingDate 2027-03-01",
        "set uccTask_ebDaysInAdvance 30",
        "set uccTask_ebPriority 2",
        "call ViewMatchingSchedules",
        "close",
        "close",
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.TaskGroupScheduledMaintenanceApplet",
        "set uccTask_ebStartingDate 2026-01-01",
        "set uccTask_ebDaysInAdvance 60",
        "set uccTask_ebMaintType PM",
        "call ViewGroupSchedMaintMatchingSchedules");
      Assert.Contains("value Grid1 = 1 row(s)\n  [0] key=9401 gcScheduleNumber=9401", output);
      Assert.EndsWith("value Grid1 = 1 row(s)\n  [0] key=400 gcGroupScheduleNumber=400 gcAssetGroupID=ELM-MAINS gcActivity=FLUSH gcPriority=", output.Trim());
    }
  }
}
