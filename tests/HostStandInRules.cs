using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The host's and the stand-in's rules that the jobs run into: read-only grids, required attributes set by code, grid edits read by the applet, the calendar's child windows.</summary>
  public class HostStandInRules
  {
    /// <summary>A window opened without edit rights turns its grid's add, edit and delete off; the host refuses the row events and stores nothing.</summary>
    [Fact]
    public void ReadOnlyGridRefusesRowEventsAndStoresNothing()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetAssocPartsApplet 8 true",
        "add gAssocPrt gcPrtNo=HYD-NZ-45 gcPrtDesc=Cap",
        "close",
        "open Welririx.AssetManagement.AssetAssocPartsApplet 8 false",
        "add gAssocPrt gcPrtNo=HYD-NZ-25 gcPrtDesc=Small",
        "change gAssocPrt 0 gcPrtDesc=Large",
        "delete gAssocPrt 0",
        "call OpenPartPopup@ebPartNo",
        "close",
        "close",
        "open Welririx.AssetManagement.AssetAssocPartsApplet 8 true");
      Assert.Contains("result: Error 1: The grid gAssocPrt offers no row add", output);
      Assert.Contains("result: Error 1: The grid gAssocPrt offers no row change", output);
      Assert.Contains("result: Error 1: The grid gAssocPrt offers no row delete", output);
      Assert.EndsWith("value gAssocPrt = 1 row(s)\n  [0] key=2 gcAssetKey=8 gcPrtNo=HYD-NZ-45 gcPrtDesc=Cap", output.Trim().Replace("\r", ""));
    }

    /// <summary>The row rules a read-only grid names (OnRowAddRuleId, OnRowDeleteRuleId) are not offered as commands either.</summary>
    [Fact]
    public void RowRulesOfAReadOnlyGridAreNotOffered()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetIndexApplet 300 10 false",
        "call OnSearch",
        "select gdSearch 0",
        "call OnDeleteIndex",
        "call OnAddIndex",
        "close",
        "open Welririx.AssetManagement.AssetIndexApplet 300 10 true",
        "call OnAddIndex");
      Assert.Contains("result: Error 1: The window offers no command OnDeleteIndex", output);
      Assert.Contains("result: Error 1: The window offers no command OnAddIndex", output);
      Assert.EndsWith("message box: Date is required", output.Trim());
    }

    /// <summary>With work orders always created the indicator window marks the activity required (SetControlAttribute); a save without one is refused.</summary>
    [Fact]
    public void ActivityMarkedRequiredByTheWindowRefusesTheSave()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AddPerfIndsSetupApplet 3",
        "set ebIndicator VIB",
        "set ebLowValue 1",
        "set ebHighValue 4",
        "call OnSavePerfInds");
      Assert.Contains("value rbaCreateWO = Always", output);
      Assert.EndsWith("validation ebActivity: A value is required.", output.Trim());
    }

    /// <summary>A usage reading above the asset's total usage raises it; the applet reads the added row after the base handler stored it.</summary>
    [Fact]
    public void UsageReadingAboveTheTotalRaisesTheAssetsTotalUsage()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageApplet 402 Welririx.AssetManagement.Asset true",
        "add uccReadingsGrid_gUsage gcDate=2026-03-10 gcValue=1500",
        "close",
        "open Welririx.AssetManagement.AssetViewerApplet 402",
        "call OnTiresAdd",
        "set ebPosition LF",
        "call OnSaveTires",
        "call OnTiresUpdate 2");
      Assert.Contains("value ebTotalUsg = 1500", output);
    }

    /// <summary>A window opened from a calendar item closes back to the calendar page, which shows its items again.</summary>
    [Fact]
    public void WindowOpenedFromTheCalendarClosesBackToIt()
    {
      string output = HostRun.Script(
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-07-01 2026-07-31 host",
        "zoom S_10_300",
        "close");
      string closed = output.Substring(output.LastIndexOf("> close"));
      Assert.Contains("value uccServiceViewer_ebAssetID = WM-300", output);
      Assert.Contains("result: Information", closed);
      Assert.EndsWith("calendar 2026-07-15: 1 inspection(s)", closed.Trim());
    }

    /// <summary>A usage area entry naming no usage area is refused with the module's message, and nothing is stored.</summary>
    [Fact]
    public void UsageAreaEntryOfNoUsageAreaIsRefusedWithItsMessage()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageAreaHistoryApplet 402 Welririx.AssetManagement.Asset true",
        "add gAreaHist gcUsageArea=UA-NOPE gcInstalled=2026-03-01",
        "close",
        "open Welririx.AssetManagement.AssetUsageAreaHistoryApplet 402 Welririx.AssetManagement.Asset true");
      Assert.Contains("validation gAreaHist!gcUsageArea: No usage area has this ID.", output);
      Assert.DoesNotContain("UA-NOPE", output.Substring(output.LastIndexOf("> open")));
    }
  }
}
