/*
 * Tests work done on inspections after they exist: duplicating them, updating the shared
 * AssetInspection record, observations and sample units, the inspection type setup tree, log
 * entries and the cost window. Each test feeds script lines to HostRun.Script and reads the
 * printed output. Many tests cut that output at the last occurrence of a command, so only the
 * final state counts, and then confirm the rows in DataStore. Created and SegmentInspection are
 * shared scripts that a test puts in front of its own lines. A test that builds on Created opens
 * the stored inspection as 301.
 */
using System.Linq;
using Xunit;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionJobs
  {
    /// <summary>A walk-over inspection of main WM-300 with one observation, stored as inspection 4.</summary>
    static readonly string[] Created =
    {
      "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 300",
      "set ServiceTree 800",
      "call Next0Button",
      "set ebInitiated 2026-12-05",
      "set ebCompleted 2026-12-06",
      "call Next1Button",
      "call NewItemOnGrid",
      "set ebObservation LEAK",
      "set ebSeverity MAJOR",
      "call OnSaveServiceInspObsAndClose",
      "call OnFinishButton"
    };

    /// <summary>A water main inspection type by sample units, and an inspection of it begun with sample unit SU1.</summary>
    static readonly string[] SegmentInspection =
    {
      "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
      "set condInspTree RootNode",
      "call GetNodeInformation",
      "call OnAddInspectionType",
      "set inspType SEGMENT",
      "set ddbObservations SampleUnits",
      "call SaveInspType",
      "close",
      "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 9",
      "set ServiceTree 801",
      "call Next0Button",
      "set ebInitiated 2026-11-02",
      "add gdSampleUnit gcSampleUnitNumber=SU1 gcSampleDescription=First gcUnits=FT gcLength=120 gcWidth=8"
    };

    /// <summary>
    /// Puts Created in front of the given lines, so the inspection and its one observation exist
    /// before the test's own commands run.
    /// </summary>
    static string Run(params string[] lines)
    {
      return HostRun.Script(Created.Concat(lines).ToArray());
    }

    /// <summary>
    /// Duplicates inspection 301 and finishes the wizard; its single observation must be copied
    /// once, not twice.
    /// </summary>
    [Fact]
    public void ADuplicatedInspectionHasEachObservationOnce()
    {
      string output = Run(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 301",
        "call OnDuplicateInspectionAndObs",
        "call Next1Button",
        "call OnFinishButton");
      // The text before the last listing of row [0] ends with the Grid1 header, so the final
      // listing has exactly one row. The store then holds the original observation and its one
      // copy.
      Assert.EndsWith("value Grid1 = 1 row(s)", output.Substring(0, output.LastIndexOf("  [0] key=2 gridObs=LEAK")).Trim());
      Assert.Equal(2, DataStore.Table("ServiceInspectionObservation").Count);
    }

    /// <summary>
    /// Works on inspection 2, which is already in the data, and adds a labor cost by job class
    /// through the cost window opened from the update window.
    /// </summary>
    [Fact]
    public void AJobClassCostIsSummarizedByItsJobClassWhenTheCostWindowCloses()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 2",
        "call AddResourceUsage",
        "set DropDownBoxCostType LaborJobClass",
        "call RuleDropdownSelect",
        "set UserControlContainer1_editboxJobClassification TECH",
        "set UserControlContainer1_editboxHoursWorked 2",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddResource",
        "close");
      // The summary rows are printed when the cost window closes, so only text after the last
      // close is searched. A job-class cost has an empty item type and names the class TECH as its
      // item.
      Assert.Contains("gcSummaryUsageType=Labor gcSummaryItemType= gcSummaryItem=TECH", output.Substring(output.LastIndexOf("> close")));
    }

    /// <summary>
    /// Walks the setup tree of asset type 10 down to the observation node of type 800 before adding
    /// a code.
    /// </summary>
    [Fact]
    public void ADuplicateOrEmptyObservationCodeIsRefused()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call ExpandTreeNode",
        "set condInspTree 800_SIT",
        "call ExpandTreeNode",
        "set condInspTree Observation_800",
        "call GetNodeInformation",
        "call OnAddObservation",
        "set obsCodeEditBox leak",
        "call SaveInspTypeObs",
        "set obsCodeEditBox \"\"",
        "call SaveInspTypeObs");
      // The lowercase code leak is refused as a code the type already has, and the empty code is
      // refused as missing. ObservationDefinition still holds its one row afterwards.
      Assert.Contains("validation obsCodeEditBox: The inspection type already has the observation code leak.", output);
      Assert.Contains("validation obsCodeEditBox: A value is required.", output);
      Assert.Single(DataStore.Table("ObservationDefinition"));
    }

    /// <summary>
    /// Changes the completion date of inspection 301 in the update window and saves it.
    /// </summary>
    [Fact]
    public void ACreatedInspectionsCommonRecordHasTheAssetsTypeAndIsUpdatedWithIt()
    {
      string output = Run("open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 301",
        "set uccServiceViewer_ebCompleted 2026-12-09",
        "call UpdateInspInfo");
      // The common record is found by its inspection number. It carries asset type 10, and the
      // output ends with the save message.
      StoreRow common = DataStore.Table("AssetInspection").Single(r => Converter.CastToInt(DataStore.Get(r, "InspectionNumber")) == 301);
      Assert.Equal(10, Converter.CastToInt(DataStore.Get(common, "AssetType")));
      Assert.EndsWith("record saved", output.Trim());
    }

    /// <summary>
    /// CCTV is added under asset type 40. The inspection type popup for type 10 also lists a CCTV,
    /// yet no validation message appears for inspType.
    /// </summary>
    [Fact]
    public void AnAgencyTypesInspectionTypesAreItsOwn()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 40",
        "set condInspTree RootNode",
        "call GetNodeInformation",
        "call OnAddInspectionType",
        "set inspType CCTV",
        "set description \"Camera on a bench\"",
        "call SaveInspType");
      Assert.DoesNotContain("validation inspType", output);
      // The header just before the last [0] row shows that the grid of asset type 40 holds this
      // one type only.
      Assert.EndsWith("value InspectionDetailContainer_grdInspTypes = 1 row(s)", output.Substring(0, output.LastIndexOf("  [0]")).Trim());
      Assert.Contains("gcInspType=CCTV", output.Substring(output.LastIndexOf("  [0]")));
    }

    [Fact]
    public void SampleUnitsAreStoredWithTheInspectionAndItsObservationsPointAtThem()
    {
      // Adds a second sample unit, SU2, to SegmentInspection. The new observation then picks row 1
      // of the sample unit search, which is SU2, and gets only a comment.
      string output = HostRun.Script(SegmentInspection.Concat(new[] {
        "add gdSampleUnit gcSampleUnitNumber=SU2 gcSampleDescription=Second gcUnits=FT gcLength=80 gcWidth=8",
        "call Next1Button",
        "call NewItemOnGrid",
        "call GetSampleUnits",
        "select sGrid 1",
        "call SelectRecord",
        "set ebComments Spalled",
        "call OnSaveServiceInspObsAndClose",
        "call OnFinishButton" }).ToArray());
      // The observation row shows the chosen unit with an empty code and severity, because none
      // was set.
      Assert.Contains("gridSampleUnit=SU2 gridSampleDesc=Second gridObs= gridSeverity= gridComment=Spalled", output);
      // Both units are stored under inspection 301 in the order they were added, SU1 then SU2.
      var units = DataStore.Table("ServiceInspectionSampleUnit").Where(r => Converter.CastToInt(DataStore.Get(r, "InspectionKey")) == 301).ToList();
      Assert.Equal(new[] { "SU1", "SU2" }, units.Select(r => Converter.CastToString(DataStore.Get(r, "SampleUnitNumber"))));
      StoreRow obs = DataStore.Table("ServiceInspectionObservation").Single();
      // The observation's SampleUnit column holds SU2's InspectionSampleUnitKey, the key of the
      // row it picked.
      Assert.Equal(DataStore.Get(units[1], "InspectionSampleUnitKey"), DataStore.Get(obs, "SampleUnit"));
    }

    [Fact]
    public void TheCostWindowAddsEachEquipmentTypeAndExtraItemCost()
    {
      // Each row of the array below is one cost entry: the cost type chosen in the dropdown, the
      // edit box under UserControlContainer1 that names the item, and that item. Every entry uses
      // quantity 2 and the same start date.
      var lines = new System.Collections.Generic.List<string> { "open Welririx.AssetManagement.INSPCostsAddApplet S 10 2 60 2" };
      foreach (string[] cost in new[]
      {
        new[] { "VehicleType", "editBoxVehicleType", "PICKUP" },
        new[] { "FleetEquipmentType", "editBoxEquipmentType", "TRAILER" },
        new[] { "PlantEquipmentType", "editBoxEquipmentType", "PUMP" },
        new[] { "ExtraItem", "editBoxExtraItem", "CONES" }
      })
        lines.AddRange(new[]
        {
          "set DropDownBoxCostType " + cost[0],
          "call RuleDropdownSelect",
          "set UserControlContainer1_" + cost[1] + " " + cost[2],
          "set UserControlContainer1_editBoxQuantityUsed 2",
          "set UserControlContainer1_editboxChargeFrom 2026-03-02",
          "call RuleAddResource"
        });
      // The usages grid is reloaded at the end, and the summary checks read only the text after
      // that call.
      lines.Add("call LoadCurrentUsagesGrid");
      string output = HostRun.Script(lines.ToArray());
      // The extra item cost shows as row [0] with key 2 in its own grid.
      Assert.Contains("[0] key=2 gcExtraItem=CONES gcQuantityUsed=2", output);
      string summary = output.Substring(output.LastIndexOf("> call LoadCurrentUsagesGrid"));
      Assert.Contains("gcSummaryUsageType=Fleet Equipment gcSummaryItemType=TRAILER", summary);
      Assert.Contains("gcSummaryUsageType=Plant Equipment gcSummaryItemType=PUMP", summary);
      Assert.Contains("gcSummaryUsageType=Vehicle gcSummaryItemType=PICKUP", summary);
    }

    /// <summary>
    /// Fills in the observation only through its search popups: row 0 of the code search and row 1
    /// of the severity search.
    /// </summary>
    [Fact]
    public void TheObservationCodeAndSeveritySearchesHandTheirChoiceBack()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 5",
        "set ServiceTree 800",
        "call Next0Button",
        "set ebInitiated 2026-10-01",
        "call Next1Button",
        "call NewItemOnGrid",
        "call GetObsCode",
        "select gObservations 0",
        "call SelectRecord",
        "call GetObsSeverity",
        "select gSeverites 1",
        "call SelectRecord",
        "call OnSaveServiceInspObsAndClose");
      // Row 0 of the code search is LEAK, key 800. The severity at row 1 is MAJOR, and both land
      // on the saved observation.
      Assert.Contains("[0] key=800 gcObsKey=800 gcObsCode=LEAK gcObsDesc=Water escaping at the surface", output);
      Assert.Contains("gridObs=LEAK gridDegree=MAJOR", output);
    }

    [Fact]
    public void ALogEntryIsAddedFromTheUpdateWindow()
    {
      // Swaps the update window of inspection 2 to its log tab and saves a NOTE entry.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 2",
        "call Rule_swpAssetInspectionLog@tpInspViewer tpAssetInspectionLog",
        "call OnAssetInspectionLogAdd",
        "set ebLogTypeCode NOTE",
        "set ebFromDate 2026-03-05",
        "set HTMLComments1 Resurveyed",
        "call LogSaveRule");
      // Saving closes the log entry page. The new row shows its date and comment, with an empty
      // author.
      Assert.Contains("closed /AssetManagementApplet/Inspections/CreateInspectionLogEntry.aspx", output);
      Assert.Contains("gcAssetInspectionLogDate=2026-03-05 gcAssetInspectionLogBy= gcAssetInspectionLogComment=Resurveyed", output);
      // After the save the log grid lists 2 rows.
      Assert.Contains("value gAssetInspectionLogs = 2 row(s)", output.Substring(output.LastIndexOf("> call LogSaveRule")));
    }

    [Fact]
    public void ObservationsAreAddedAndChangedFromTheUpdateWindowsTab()
    {
      // The observation Created stored has key 2. The new one gets key 3, and row 2 is then edited
      // to the comment Shut.
      string output = Run(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 301",
        "call SwapRule_Observations@tpInspViewer ctl02",
        "call NewItemOnGrid",
        "set ebObservation LEAK",
        "set ebSeverity MINOR",
        "set ebComments Damp",
        "call OnSaveServiceInspObsAndClose",
        "call UpdateItemOnGrid 2",
        "set ebComments Shut",
        "call OnSaveServiceInspObsAndClose");
      // Carriage returns are removed so the expected text, joined with \n, matches whatever line
      // endings the output uses.
      Assert.EndsWith("value Grid1 = 2 row(s)\n  [0] key=2 gridObs=LEAK gridDegree=MAJOR gridComment=Shut\n  [1] key=3 gridObs=LEAK gridDegree=MINOR gridComment=Damp",
        output.Trim().Replace("\r", ""));
    }

    [Fact]
    public void SampleUnitsAreAddedFromTheUpdateWindowsTab()
    {
      // Finishes SegmentInspection with SU1 stored, then adds SU2 from the update window's sample
      // unit tab, which uses different column names.
      string output = HostRun.Script(SegmentInspection.Concat(new[] {
        "call Next1Button",
        "call OnFinishButton",
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 301",
        "call SwapRule_SampleUnits@tpInspViewer ctl02",
        "add gdSampleUnit gcCode=SU2 gcDescription=Second gcLength=50 gcWidth=8" }).ToArray());
      // The unit not given in the row is filled in as FT. The area is length times width: 50 × 8 =
      // 400.
      Assert.Contains("[1] key=3 gcKey=3 gcCode=SU2 gcDescription=Second gcLength=50 gcWidth=8 gcUnits=FT gcArea=400", output);
      Assert.Equal(2, DataStore.Table("ServiceInspectionSampleUnit").Count(r => Converter.CastToInt(DataStore.Get(r, "InspectionKey")) == 301));
    }

    /// <summary>A sample unit in meters is stored in feet (times the unit's feet per unit) and shown back in meters.</summary>
    [Fact]
    public void ASampleUnitInMetersKeepsItsLengthThroughTheUpdateWindow()
    {
      // Drops the last line of SegmentInspection, which adds SU1 in feet, and adds SU1 in meters
      // instead: 10 by 2.
      string output = HostRun.Script(SegmentInspection.Take(SegmentInspection.Length - 1).Concat(new[] {
        "add gdSampleUnit gcSampleUnitNumber=SU1 gcSampleDescription=First gcUnits=M gcLength=10 gcWidth=2",
        "call Next1Button",
        "call OnFinishButton",
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 301",
        "call SwapRule_SampleUnits@tpInspViewer ctl02",
        "change gdSampleUnit 0 gcLength=20" }).ToArray());
      // On reopening, the unit still shows 10 and M, not its stored length in feet.
      Assert.Contains("gcCode=SU1 gcDescription=First gcLength=10 gcWidth=2 gcUnits=M", output);
      Assert.Contains("gcCode=SU1 gcDescription=First gcLength=20 gcWidth=2 gcUnits=M", output);
      StoreRow unit = DataStore.Table("ServiceInspectionSampleUnit").Single(r => Converter.CastToInt(DataStore.Get(r, "InspectionKey")) == 301);
      // The length changed to 20 m is stored as 20 × 3.28084 = 65.6168 feet, compared to 4
      // decimals.
      Assert.Equal(65.6168, Converter.CastToDouble(DataStore.Get(unit, "LengthFeet")), 4);
    }

    [Fact]
    public void CostingNewSchedulesListsTheInspectionsSchedules()
    {
      // Opening the cost window with these two arguments shows the new schedules page, with an
      // Employee usage for schedule 300.
      string output = HostRun.Script("open Welririx.AssetManagement.INSPCostsAddApplet 300 true");
      Assert.Contains("window /AssetManagementApplet/INSPCostNewSchedules.aspx", output);
      Assert.Contains("gcUsageType=Employee", output);
      Assert.Contains("gcScheduleKey=300", output);
    }

    [Fact]
    public void ASafetyMessageIsAddedToAnInspectionType()
    {
      // Adds a safety message from the SafetyMessage node of type 800 under asset type 10.
      HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call ExpandTreeNode",
        "set condInspTree 800_SIT",
        "call ExpandTreeNode",
        "set condInspTree SafetyMessage_800",
        "call GetNodeInformation",
        "add InspectionDetailContainer_gdSafetyMessage gcComments=Cones gcExpireDate=2030-01-01");
      StoreRow message = DataStore.Table("InspectionSafetyMessage").Single();
      // The stored message keeps asset type 10 as an int and the inspection type as the string
      // "800".
      Assert.Equal(new object[] { 10, "800", "Cones" }, new[] { Converter.CastToInt(DataStore.Get(message, "AssetType")), DataStore.Get(message, "InspectionType"), DataStore.Get(message, "Message") });
    }

    [Fact]
    public void AnObservationCodesNodeShowsItsDetail()
    {
      // Selecting the node 800_OBS, below the observation node of type 800, fills the detail pane
      // with that code.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call ExpandTreeNode",
        "set condInspTree 800_SIT",
        "call ExpandTreeNode",
        "set condInspTree Observation_800",
        "call ExpandTreeNode",
        "set condInspTree 800_OBS",
        "call GetNodeInformation");
      Assert.Contains("value InspectionDetailContainer_ebObsCode = LEAK", output);
    }

    [Fact]
    public void ADetailPageIsDefinedForAnInspectionTypeInTheTableCreationAndUpdateRead()
    {
      // Adds a detail page from the Details node of type 800, naming the class of the page to
      // show, its title and its order.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call ExpandTreeNode",
        "set condInspTree 800_SIT",
        "call ExpandTreeNode",
        "set condInspTree Details_800",
        "call GetNodeInformation",
        "call AddDetailPage",
        "set ebClassName Welririx.AssetManagement.Water.WalkDetailApplet",
        "set ebTitle Walk",
        "set ebDisplayOrder 1",
        "call SaveDetailPage");
      Assert.Contains("[0] key=2 gcTitle=Walk gcClassName=Welririx.AssetManagement.Water.WalkDetailApplet gcDisplayOrder=1", output);
      // The only stored detail row belongs to inspection type key 800.
      Assert.Equal(800, Converter.CastToInt(DataStore.Get(DataStore.Table("ServiceInspectionTypeDetail").Single(), "InspTypeKey")));
    }

    [Fact]
    public void AfterACostTheWindowClearsTheEndItDefaulted()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.INSPCostsAddApplet S 10 2 60 2",
        "set DropDownBoxCostType LaborJobClass",
        "call RuleDropdownSelect",
        "set UserControlContainer1_editboxJobClassification CREW",
        "set UserControlContainer1_editboxHoursWorked 3",
        "set UserControlContainer1_editboxChargeFrom 2026-06-02",
        "call RuleAddResource",
        "set UserControlContainer1_editboxJobClassification TECH",
        "set UserControlContainer1_editboxChargeFrom 2026-06-03",
        "call RuleAddResource");
      // The end defaulted to the start is cleared again, so a later start is charged to its own day.
      Assert.DoesNotContain("value UserControlContainer1_editboxChargeTo = 2026-06-02", output);
      Assert.Contains("gcJobClass=TECH", output);
      // The second entry is charged from 2026-06-03 to the same day, not from its own start back
      // to the first entry's day.
      Assert.Contains("gcChargeFrom=2026-06-03 gcChargeTo=2026-06-03", output);
    }

    [Fact]
    public void AVehicleAndAFleetUnitAreChargedByTheirIds()
    {
      // Vehicle and fleet units are entered by id only; their types, PICKUP and GENSET, are looked
      // up from those ids.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.INSPCostsAddApplet S 10 2 60 2",
        "set DropDownBoxCostType Vehicle",
        "call RuleDropdownSelect",
        "set UserControlContainer1_AssetControl_VEH_SearchEdit_ebID TRK-1",
        "set UserControlContainer1_editBoxQuantityUsed 3",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddResource",
        "set DropDownBoxCostType FleetEquipment",
        "call RuleDropdownSelect",
        "set UserControlContainer1_AssetControl_FEQ_SearchEdit_ebID GEN-1",
        "set UserControlContainer1_editBoxQuantityUsed 2",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddResource");
      Assert.Contains("[0] key=2 gcUnit=TRK-1 gcType=PICKUP gcQuantityUsed=3", output);
      Assert.Contains("[0] key=2 gcUnit=GEN-1 gcType=GENSET gcQuantityUsed=2", output);
    }

    [Fact]
    public void AVehicleChargedWithoutAnEndIsChargedAgainOnALaterDay()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.INSPCostsAddApplet S 10 2 60 2",
        "set DropDownBoxCostType Vehicle",
        "call RuleDropdownSelect",
        "set UserControlContainer1_AssetControl_VEH_SearchEdit_ebID TRK-1",
        "set UserControlContainer1_editBoxQuantityUsed 3",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddResource",
        "set UserControlContainer1_editboxChargeFrom 2026-03-03",
        "call RuleAddResource");
      // Adding TRK-1 again with only a later start date gives a second row, key 3, that keeps the
      // earlier quantity of 3.
      Assert.Contains("[1] key=3 gcUnit=TRK-1 gcType=PICKUP gcQuantityUsed=3 gcChargeFrom=2026-03-03", output);
    }

    [Fact]
    public void AnUnknownUnitIdIsNotChargedToTheUnitChargedBefore()
    {
      // After each valid unit, the unknown id NOPE-9 is tried with the same quantity and date
      // still in the boxes.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.INSPCostsAddApplet S 10 2 60 2",
        "set DropDownBoxCostType Vehicle",
        "call RuleDropdownSelect",
        "set UserControlContainer1_AssetControl_VEH_SearchEdit_ebID TRK-1",
        "set UserControlContainer1_editBoxQuantityUsed 3",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddResource",
        "set UserControlContainer1_AssetControl_VEH_SearchEdit_ebID NOPE-9",
        "call RuleAddResource",
        "set DropDownBoxCostType FleetEquipment",
        "call RuleDropdownSelect",
        "set UserControlContainer1_AssetControl_FEQ_SearchEdit_ebID GEN-1",
        "set UserControlContainer1_editBoxQuantityUsed 2",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddResource",
        "set UserControlContainer1_AssetControl_FEQ_SearchEdit_ebID NOPE-9",
        "call RuleAddResource");
      // Each grid reaches one row and never two, so neither unknown id was charged.
      Assert.Contains("gridVehicleUsage = 1 row(s)", output);
      Assert.DoesNotContain("gridVehicleUsage = 2 row(s)", output);
      Assert.Contains("gridFleetEqUsage = 1 row(s)", output);
      Assert.DoesNotContain("gridFleetEqUsage = 2 row(s)", output);
    }

    [Fact]
    public void AProfessionalServiceIsChargedToAKnownContractorOnly()
    {
      // The unknown contractor C-999 is tried first. C-360 is then added with the usage and date
      // left in place.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.INSPCostsAddApplet S 10 2 60 2",
        "set DropDownBoxCostType Professional",
        "call RuleDropdownSelect",
        "set UserControlContainer1_editboxContractor C-999",
        "set UserControlContainer1_editboxUsage 2",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddResource",
        "set UserControlContainer1_editboxContractor C-360",
        "call RuleAddResource");
      Assert.Contains("validation UserControlContainer1_editboxContractor: There is no contractor with this id.", output);
      Assert.Contains("[0] key=2 gcContractor=C-360 gcUsage=2 gcChargeFrom=2026-03-02", output);
    }
  }
}
