/*
 * Scripts the asset inspection windows and calendars through the host and checks the printed
 * transcript: searches by type, the index popup, the service inspection lookup with its delete
 * prompt, an asset's index history, and the assigned and resource calendars. Several tests cut the
 * output at an echoed command with IndexOf or LastIndexOf, so an assertion sees only what a given
 * step printed. Deletions, reschedules and saves change the data store, and later commands in the
 * same script see them.
 */
using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Inspections
  {
    [Fact]
    public void AssetInspectionsSearchByTypeAndListTypes()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetInspectionsApplet 60 10",
        "call OnInspectionSearch",
        "set ebInspectionType CCTV",
        "call OnInspectionSearch",
        "call OnInspectionTypePopupOpen");
      Assert.Contains("[1] key=3 gcInspectionKey=3 gcInspectionType=VISUAL", output);
      // LastIndexOf picks the second search echo, so the one-row check covers only the search run
      // after the type was set to CCTV. The unfiltered search before it also listed VISUAL.
      string filtered = output.Substring(output.LastIndexOf("> call OnInspectionSearch"));
      Assert.Contains("value gdSearch = 1 row(s)", filtered);
      Assert.Contains("[0] key=2 gcInspectionKey=2 gcInspectionType=CCTV", filtered);
      Assert.Contains("popup InspectionType: CCTV; VISUAL", output);
    }

    [Fact]
    public void AssetInspectionsOfAnotherAssetAreNotListed()
    {
      // The window is opened with 2 in place of 60, and the same search then finds no rows and
      // prints no inspection key 2.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetInspectionsApplet 2 10",
        "call OnInspectionSearch");
      Assert.Contains("value gdSearch = 0 row(s)", output);
      Assert.DoesNotContain("gcInspectionKey=2", output);
    }

    [Fact]
    public void InspectionIndexPopupListsTheTypesIndexesAndHandsOneBack()
    {
      // DefaultSelectRule is called twice: once with no row chosen, and once after row 1 is
      // selected.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.InspectionIndexPopupApplet 10",
        "call DefaultSelectRule",
        "select gdResults 1",
        "call DefaultSelectRule");
      Assert.Contains("[1] key=OM gcIndexName=OM gcDesc=Operation and maintenance index", output);
      // Nothing selected: the popup stays open; once a row is picked it closes.
      string first = output.Substring(0, output.IndexOf("> select"));
      // The text before the select echo holds only the first DefaultSelectRule call, so the
      // absence of a closed line here concerns that call alone.
      Assert.DoesNotContain("closed", first);
      Assert.Contains("closed /AssetManagementApplet/LOSCalculator/InspectionIndexLookup.aspx", output);
    }

    [Fact]
    public void InspectionIndexPopupOfATypeWithoutIndexesIsEmpty()
    {
      // Opened with 11 instead of 10, the popup fills no rows.
      string output = HostRun.Script("open Welririx.AssetManagement.InspectionIndexPopupApplet 11");
      Assert.Contains("value gdResults = 0 row(s)", output);
    }
  
    [Fact]
    public void LookupServiceInspectionsFiltersByCompletionAndDeletesTheSelectedOnYes()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainLookupServiceInspApplet",
        "set ddbCompleted NO",
        "call PerformSearch",
        "select gLookupInsp 0",
        "call OnDeleteInspections",
        "answer yes",
        "set ddbCompleted \"\"",
        "call PerformSearch");
      // IndexOf finds the first PerformSearch, the one filtered to NO. Row 0 with key 3 and the
      // 2-row count are printed by that search.
      string filtered = output.Substring(output.IndexOf("> call PerformSearch"));
      Assert.Contains("value gLookupInsp = 2 row(s)", filtered);
      Assert.Contains("[0] key=3 ServiceInspection.InspectionNumber=3 ServiceInspection.InspectionType.InspectionType=VISUAL", filtered);
      // The confirmation names how many rows are selected. The answer yes that follows is what
      // lets the deletion go ahead.
      Assert.Contains("Delete the 1 selected inspection(s)?", output);
      // After the deletion the completed inspection and the calendar's inspection 300 are left.
      string after = output.Substring(output.LastIndexOf("> call PerformSearch"));
      Assert.Contains("value gLookupInsp = 2 row(s)", after);
      // Row 0 now has key 2, not the key 3 that headed the filtered list before the delete.
      Assert.Contains("[0] key=2 ", after);
    }

    [Fact]
    public void LookupServiceInspectionsDeletesNothingWithoutSelectionOrOnNo()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainLookupServiceInspApplet",
        "call PerformSearch",
        "call OnDeleteInspections",
        "select gLookupInsp 1",
        "call OnDeleteInspections",
        "answer no",
        "call PerformSearch");
      // Before the select echo only the delete with nothing selected has run. No YesNo box in that
      // text shows it asked nothing.
      Assert.DoesNotContain("message box (YesNo", output.Substring(0, output.IndexOf("> select")));
      string after = output.Substring(output.LastIndexOf("> call PerformSearch"));
      // Three rows remain after answer no, so the declined prompt left the selected inspection in
      // the store.
      Assert.Contains("value gLookupInsp = 3 row(s)", after);
    }

    [Fact]
    public void IndexHistoryOfAnAssetSearchesByIndexAndDeletesARow()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetIndexApplet 300 10 true",
        "call OnSearch",
        "delete gdSearch 1",
        "call OnDeleteIndex",
        "set ebIndex STRUCT",
        "call OnSearch",
        "show gdSearch",
        "set ebIndex OM",
        "call OnSearch");
      // Row 1 of the first, unfiltered search is OM value 301, which delete gdSearch 1 then marks
      // and OnDeleteIndex removes.
      Assert.Contains("[1] key=301 gcIndexHistoryKey=301 gcDate=2026-07-14 gcIndex=OM gcValue=55 gcActivity= gcInspectionType=CCTV gcInspectionNum=2", output);
      // The slice runs from the STRUCT set echo to the OM set echo, so it covers only the STRUCT
      // search and the show of its grid.
      string structural = output.Substring(output.IndexOf("> set ebIndex STRUCT"), output.IndexOf("> set ebIndex OM") - output.IndexOf("> set ebIndex STRUCT"));
      Assert.Contains("[0] key=300 gcIndexHistoryKey=300 gcDate=2026-07-14 gcIndex=STRUCT gcValue=72.5", structural);
      // The deleted OM value is gone from the store.
      string om = output.Substring(output.LastIndexOf("> call OnSearch"));
      // Cut at the last OnSearch echo, this check sees only the search filtered to OM.
      Assert.Contains("value gdSearch = 0 row(s)", om);
    }

    [Fact]
    public void IndexHistorySearchReportsADateThatIsNoDate()
    {
      // 2026-14-40 has month 14 and day 40, so it is no valid date.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetIndexApplet 300 10 true",
        "set srInspectionCompletedDate_From 2026-14-40",
        "call OnSearch");
      Assert.Contains("message box: Invalid start date", output);
      // The bad date is answered by a message box, and no error box line is printed.
      Assert.DoesNotContain("error box", output);
    }

    [Fact]
    public void AssignedCalendarCountsAndListsTheEmployeesInspections()
    {
      string output = HostRun.Script(
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-07-01 2026-07-31 host",
        "day 2026-07-15");
      Assert.Contains("calendar 2026-07-15: 1 inspection(s)", output);
      // A single count line shows that the host has inspections only on the 15th in this July
      // range.
      Assert.Single(output.Split('\n').Where(l => l.StartsWith("calendar 2026")));
      // The day command prints the item last. On the assigned calendar the item is marked (can
      // move), which the resource calendar's item is not.
      Assert.EndsWith("item S_10_300 2026-07-15 host \"Inspection\" \"CCTV inspection of a Water Main\" (can move)", output.Trim());
    }

    /// <summary>An inspection moved to a day (stored at its midnight) counts as the last and as the first day of a range.</summary>
    [Fact]
    public void CalendarsCountTheFirstAndLastDayOfTheirRange()
    {
      string output = HostRun.Script(
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-07-01 2026-07-31 host",
        "reschedule S_10_300 host 2026-07-31",
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-07-01 2026-07-31 host",
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-07-31 2026-08-31 host",
        "calendar Welririx.AssetManagement.InspectionsCalendarApplet 2026-07-01 2026-07-15 host");
      // The 31st is counted twice: once as the last day of the July range and once as the first
      // day of the range starting on the 31st.
      Assert.Equal(2, output.Split('\n').Count(l => l.Trim() == "calendar 2026-07-31: 1 inspection(s)"));
      // After the move, the resource calendar ending on the 15th still counts one scheduled
      // inspection on that day.
      Assert.Contains("calendar 2026-07-15: 1 scheduled inspection(s)", output);
    }

    [Fact]
    public void AssignedCalendarShowsNothingForOtherOrNoEmployees()
    {
      // The first calendar is for E100 and the second has no employee argument. Neither prints a
      // day count line.
      string output = HostRun.Script(
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-07-01 2026-07-31 E100",
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-07-01 2026-07-31");
      Assert.DoesNotContain("calendar 2026", output);
    }

    [Fact]
    public void ResourceCalendarListsTheScheduledInspections()
    {
      string output = HostRun.Script(
        "calendar Welririx.AssetManagement.InspectionsCalendarApplet 2026-07-01 2026-07-31 host",
        "day 2026-07-15");
      Assert.Contains("calendar 2026-07-15: 1 scheduled inspection(s)", output);
      Assert.Single(output.Split('\n').Where(l => l.StartsWith("calendar 2026")));
      // The same inspection is titled Scheduled inspection here and carries no (can move) mark.
      Assert.EndsWith("item S_10_300 2026-07-15 host \"Scheduled inspection\" \"CCTV inspection of a Water Main\"", output.Trim());
    }

    /// <summary>An inspection completed in its update window leaves the resource calendar.</summary>
    [Fact]
    public void ResourceCalendarLeavesOutACompletedInspection()
    {
      // A completed date is set and saved through UpdateInspInfo, and the window is closed before
      // the resource calendar is drawn.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 300",
        "set uccServiceViewer_ebCompleted 2026-07-16",
        "call UpdateInspInfo",
        "close",
        "calendar Welririx.AssetManagement.InspectionsCalendarApplet 2026-07-01 2026-07-31 host");
      // Only text after the last calendar echo is searched, so the 15th that the assigned calendar
      // counts elsewhere does not affect this check.
      Assert.DoesNotContain("calendar 2026-07-15", output.Substring(output.LastIndexOf("> calendar")));
    }
  }
}
