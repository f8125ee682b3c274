/*
 * Drives the water-main inspection applets through HostRun.Script command lines, then checks both
 * the text the host prints and the rows left in DataStore. One test stores an inspection with an
 * observation and reopens it as 301. The other shows that missing input stops the wizard and
 * stores nothing.
 */
using System.Linq;
using Xunit;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionCreate
  {
    [Fact]
    public void CreatesAServiceInspectionOfAWaterMainWithAnObservation()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 60",
        "set ServiceTree 800",
        "call Next0Button",
        "set ebInitiated 2026-08-03",
        "call Next1Button",
        "call NewItemOnGrid",
        "set ebObservation LEAK",
        "set ebSeverity MAJOR",
        "call OnSaveServiceInspObsAndClose",
        "call OnFinishButton",
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 301");
      Assert.Contains("tree ServiceTree: add 800 \"WALK\" under Root", output);
      Assert.Contains("gridObs=LEAK gridDegree=MAJOR", output);
      Assert.Contains("value lbInspectionNo = 301", output);
      // Only the text after the last open belongs to the update window, so the viewer values are
      // searched there.
      string viewer = output.Substring(output.LastIndexOf("> open"));
      Assert.Contains("value uccServiceViewer_ebInspectionType = WALK", viewer);
      Assert.Contains("value uccServiceViewer_ebAssetID = WM-502", viewer);
      // The single observation row points at inspection 301 and holds the severity as key 801, not
      // as the code MAJOR.
      StoreRow obs = DataStore.Table("ServiceInspectionObservation").Single();
      Assert.Equal(301, Converter.CastToInt(DataStore.Get(obs, "InspectionKey")));
      Assert.Equal(801, Converter.CastToInt(DataStore.Get(obs, "ObservationSeverity")));
    }

    [Fact]
    public void NoTypeChosenOrNoInitiatedDateIsRefusedAndNothingStored()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 60",
        "call Next0Button",
        "set ServiceTree 3",
        "call Next0Button",
        "set ebInitiated \"\"",
        "call Next1Button",
        "open Welririx.AssetManagement.Water.WaterMainLookupServiceInspApplet",
        "call PerformSearch");
      Assert.Contains("message box: Select an inspection type.", output);
      Assert.Contains("validation ebInitiated: A value is required.", output);
      // The lookup still finds 3 inspections, so neither refused step stored one.
      string lookup = output.Substring(output.LastIndexOf("> call PerformSearch"));
      Assert.Contains("value gLookupInsp = 3 row(s)", lookup);
    }
  }
}
