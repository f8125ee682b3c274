using System.Linq;
using Xunit;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The browser's and the platform's events that the host feeds the pages.</summary>
  public class HostEvents
  {
    /// <summary>A row added to a window's grid reaches the applet's protected handler with its date cell typed; the open area entry is closed.</summary>
    [Fact]
    public void GridRowAddedReachesTheAppletsHandler()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageAreaHistoryApplet 402 Welririx.AssetManagement.Asset true",
        "add gAreaHist gcUsageArea=UA-NORTH gcInstalled=2026-03-01");
      Assert.Contains("[0] key=402 gcAreaHistoryKey=402 gcUsageArea=UA-NORTH gcInstalled=2026-03-01", output);
      Assert.Contains("[1] key=401 gcAreaHistoryKey=401 gcUsageArea=UA-SOUTH gcInstalled=2025-06-30 gcRemoved=2026-03-01", output);
      Assert.Equal(3, DataStore.Table("UsageAreaHistory").Count(r => DataStore.Get(r, "Asset").ToString() == "402"));
    }

    /// <summary>The top window shows its components again after an event: the viewer moved to the next reading shows that reading.</summary>
    [Fact]
    public void TopWindowShowsItsControlsAgainAfterAnEvent()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.WMTRReadingInfoViewerApplet 2",
        "call InfoNextButtonClicked 3 false",
        "show ebReading");
      Assert.EndsWith("ebReading = 500", output.Trim());
    }

    /// <summary>A value the applet puts into a bound control is posted like a typed one: Bill Zero stores a billable usage of 0.</summary>
    [Fact]
    public void ValueSetByTheAppletIsPosted()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 0",
        "set ebReadingDateTime 2024-02-05",
        "set ebReading 1342",
        "call OnClickCalculateUsage@lblCalculateUsage",
        "call OnClickMeterReadingBillZero@lblBillZeroUsage",
        "call OnClickMeterReadingSave@btnSave",
        "answer yes");
      Assert.Contains("closed /AssetManagementApplet/ManageWMTRReading.aspx", output);
      Assert.Equal("0", DataStore.Get(DataStore.Find("WaterMeterReading", "ReadingKey", 4), "BillableUsage").ToString());
    }
  
    /// <summary>The InitView overload whose parameters fit the arguments' types is taken: a schedule key opens that schedule, not a new one for an asset type.</summary>
    [Fact]
    public void InitViewOverloadFitsTheArgumentTypes()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateScheduledMaintenanceApplet 400",
        "show ebAsset");
      Assert.EndsWith("ebAsset = 2", output.Trim());
    }
  
    /// <summary>A second request to the same window finds the applet's own fields as a new instance has them: the asset browser searches again.</summary>
    [Fact]
    public void SecondRequestToTheSameWindow()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetMainBrowserApplet",
        "set ebArea North",
        "call LoadTree",
        "call LoadTree");
      Assert.DoesNotContain("error box", output);
      Assert.Contains("tree InfoTree: root 1_Assets_0_Root \"Assets\"", output);
    }
  
    /// <summary>An error box shows the exception that caused it, not the reflection call that wraps it: text typed into a date box.</summary>
    [Fact]
    public void ErrorShowsItsCause()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ManageWMTRReadingApplet 50 1",
        "set ebReadingDateTime notadate",
        "call OnClickCalculateUsage@lblCalculateUsage");
      Assert.Contains("error box: FormatException:", output);
      Assert.DoesNotContain("TargetInvocationException", output);
    }
  
    /// <summary>The to-do page fills its grid from the provider, and refreshes it without doubling the rows.</summary>
    [Fact]
    public void ToDoListFillsAndRefreshesItsGrid()
    {
      string output = HostRun.Script(
        "todo Welririx.AssetManagement.OpenUnassignedAssetInspectionsApplet",
        "todo",
        "show gdToDoList");
      Assert.Contains("to-do list Welririx.AssetManagement.OpenUnassignedAssetInspectionsApplet", output);
      Assert.Contains("gdToDoList = 1 row(s)" + System.Environment.NewLine + "  [0] key=3 INSPKEY=3 AssetInspection.InspectionType=VISUAL", output.Substring(output.LastIndexOf("> show")));
    }
  
    /// <summary>A command runs only when the open window offers it, and the user types only into enabled controls: the create-permit action the asset viewer did not build, and the usage box the schedule window disabled, are refused.</summary>
    [Fact]
    public void CommandsAndTypingOnlyWhereTheWindowOffersThem()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 2",
        "call OnCDRAction_CreateBldg",
        "open Welririx.AssetManagement.CreateScheduledMaintenanceApplet",
        "set ebReschedByUsageValue 100");
      Assert.Contains("result: Error 1: The window offers no command OnCDRAction_CreateBldg", output);
      Assert.EndsWith("result: Error 1: Control ebReschedByUsageValue is disabled or hidden", output.Trim());
    }

    /// <summary>A to-do row's link finds its inspection in the grid's data by the row's key and opens the inspection's window.</summary>
    [Fact]
    public void ToDoListRowLinkFindsItsInspection()
    {
      string output = HostRun.Script(
        "todo Welririx.AssetManagement.OpenUnassignedAssetInspectionsApplet",
        "select gdToDoList 0",
        "call ZoomToDoListGrid gdToDoList");
      string zoom = output.Substring(output.LastIndexOf("> call ZoomToDoListGrid"));
      Assert.DoesNotContain("Exception", zoom);
      Assert.Contains("Inspections/AssetUpdateServiceInsp.aspx", zoom);
      Assert.Contains("value uccServiceViewer_ebAssetID = WM-502", zoom);
    }
  }
}
