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

    static string Run(params string[] lines)
    {
      return HostRun.Script(Created.Concat(lines).ToArray());
    }

    [Fact]
    public void ADuplicatedInspectionHasEachObservationOnce()
    {
      string output = Run(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 4",
        "call OnDuplicateInspectionAndObs",
        "call Next1Button",
        "call OnFinishButton");
      Assert.EndsWith("value Grid1 = 1 row(s)", output.Substring(0, output.LastIndexOf("  [0] key=2 gridObs=LEAK")).Trim());
      Assert.Equal(2, DataStore.Table("ServiceInspectionObservation").Count);
    }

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
      Assert.Contains("gcSummaryUsageType=Labor gcSummaryItemType= gcSummaryItem=TECH", output.Substring(output.LastIndexOf("> close")));
    }

    [Fact]
    public void ADuplicateOrEmptyObservationCodeIsRefused()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree 800_SIT",
        "call ExpandTreeNode",
        "set condInspTree Observation_800",
        "call GetNodeInformation",
        "call OnAddObservation",
        "set obsCodeEditBox leak",
        "call SaveInspTypeObs",
        "set obsCodeEditBox \"\"",
        "call SaveInspTypeObs");
      Assert.Contains("validation obsCodeEditBox: The inspection type already has the observation code leak.", output);
      Assert.Contains("result: Error 1: The observation code is required.", output);
      Assert.Single(DataStore.Table("ObservationDefinition"));
    }

    [Fact]
    public void ACreatedInspectionsCommonRecordHasTheAssetsTypeAndIsUpdatedWithIt()
    {
      string output = Run("open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 4",
        "set uccServiceViewer_ebCompleted 2026-12-09",
        "call UpdateInspInfo");
      StoreRow common = DataStore.Table("AssetInspection").Single(r => Converter.CastToInt(DataStore.Get(r, "InspectionNumber")) == 4);
      Assert.Equal(10, Converter.CastToInt(DataStore.Get(common, "AssetType")));
      Assert.EndsWith("record saved", output.Trim());
    }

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
      Assert.EndsWith("value InspectionDetailContainer_grdInspTypes = 1 row(s)", output.Substring(0, output.LastIndexOf("  [0]")).Trim());
      Assert.Contains("gcInspType=CCTV", output.Substring(output.LastIndexOf("  [0]")));
    }

    [Fact]
    public void SampleUnitsAreStoredWithTheInspectionAndItsObservationsPointAtThem()
    {
      string output = HostRun.Script(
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
        "add gdSampleUnit gcSampleUnitNumber=SU1 gcSampleDescription=First gcUnits=FT gcLength=120 gcWidth=8",
        "add gdSampleUnit gcSampleUnitNumber=SU2 gcSampleDescription=Second gcUnits=FT gcLength=80 gcWidth=8",
        "call Next1Button",
        "call NewItemOnGrid",
        "set ebSampleUnit SU2",
        "set ebComments Spalled",
        "call OnSaveServiceInspObsAndClose",
        "call OnFinishButton");
      Assert.Contains("gridSampleUnit=SU2 gridSampleDesc=Second gridObs= gridSeverity= gridComment=Spalled", output);
      var units = DataStore.Table("ServiceInspectionSampleUnit").Where(r => Converter.CastToInt(DataStore.Get(r, "InspectionKey")) == 4).ToList();
      Assert.Equal(new[] { "SU1", "SU2" }, units.Select(r => Converter.CastToString(DataStore.Get(r, "SampleUnitNumber"))));
      StoreRow obs = DataStore.Table("ServiceInspectionObservation").Single();
      Assert.Equal(DataStore.Get(units[1], "SampleUnitKey"), DataStore.Get(obs, "SampleUnit"));
    }
  }
}
