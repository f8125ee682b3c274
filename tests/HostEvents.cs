using System.Linq;
using Xunit;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The browser's and the platform's events that the host feeds the pages (issue 5).</summary>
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
  }
}
