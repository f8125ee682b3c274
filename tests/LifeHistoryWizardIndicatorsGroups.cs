/*
 * Checks the life history tab, the tire and fuel steps of the creation wizard, the recalculation
 * of condition indexes, the popups of performance indicators, the group inspection viewer and the
 * deletion of groups. Each test runs one host session and asserts on its transcript. The
 * recalculation test also reads stored index values directly through DataStore. YearsSince counts
 * years of service the same way the failure label is expected to.
 */
using System;
using Xunit;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>What stopped the life history, wizard tires, indicator, network browser and group jobs.</summary>
  public class LifeHistoryWizardIndicatorsGroups
  {
    /// <summary>
    /// Whole years are the days divided by 365 with integer division, so leap days are ignored;
    /// 4000 days gives 10.
    /// </summary>
    static int YearsSince(int year, int month, int day)
    {
      return (DateTime.Now - new DateTime(year, month, day)).Days / 365;
    }

    [Fact]
    public void LifeHistoryOfAPumpAndOfAScheduledMainBuildsFromTheirTypesAndDates()
    {
      // Pump 600 is expected to report two failures and main 60 none, and neither life history may
      // print an error.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 600",
        "call Rule_swpLifeHistory@TPViewer tpLifeHistory",
        "close",
        "open Welririx.AssetManagement.AssetViewerApplet 60",
        "call Rule_swpLifeHistory@TPViewer tpLifeHistory");
      Assert.DoesNotContain("Error", output);
      Assert.Contains("value LBL_FailureReport = 2 failure(s) in " + YearsSince(2015, 1, 1) + " year(s) of service", output);
      Assert.Contains("value LBL_FailureReport = 0 failure(s) in " + YearsSince(2011, 8, 15) + " year(s) of service", output);
      Assert.Contains("value LBL_NextScheduledInspection = Next inspection CCTV on " + new DateTime(2026, 11, 15).ToShortDateString(), output);
    }

    [Fact]
    public void ScheduleMadeInTheEditorIsTheNextInspectionOfTheLifeHistory()
    {
      // A schedule with inspection type 3 is added for asset 200, and the life history must then
      // show it, as VISUAL, as the next inspection.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetInspectionSchedulesApplet 200 10 true",
        "call OnInspScheduleAdd",
        "set ddbInspectionType 3",
        "set ebScheduledDate 2027-02-20",
        "call OnSave",
        "close",
        "open Welririx.AssetManagement.AssetViewerApplet 200",
        "call Rule_swpLifeHistory@TPViewer tpLifeHistory");
      Assert.DoesNotContain("Error", output);
      Assert.Contains("value LBL_NextScheduledInspection = Next inspection VISUAL on " + new DateTime(2027, 2, 20).ToShortDateString(), output);
    }

    [Fact]
    public void WizardListsATireOnlyForATypeWithTires()
    {
      // Type 37 offers the tire step, so a tire at position RR is saved. Type 20 does not, so both
      // OnTiresAdd and OnFuelAdd are rejected as commands the window does not offer.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetCreateApplet 37",
        "set ebID EQ-WIZ",
        "call OnNextFromCreateAsset",
        "call OnTiresAdd",
        "set ebPosition RR",
        "call OnSaveTires",
        "close",
        "open Welririx.AssetManagement.AssetCreateApplet 20",
        "set ebID SL-WIZ",
        "call OnNextFromCreateAsset",
        "call OnTiresAdd",
        "call OnFuelAdd").Replace("\r", "");
      // Saving the tire closes the tire page and refreshes the wizard's grid with the new row,
      // keyed by its position.
      Assert.Contains("> call OnSaveTires\nresult: Information\nclosed /AssetManagementApplet/AssetTiresPage.aspx\nvalue gTires = 1 row(s)\n  [0] key=RR gcPosition=RR", output);
      Assert.Contains("> call OnTiresAdd\nresult: Error 1: The window offers no command OnTiresAdd", output);
      Assert.Contains("> call OnFuelAdd\nresult: Error 1: The window offers no command OnFuelAdd", output);
    }
    [Fact]
    public void RecalculationLeavesAValueWhoseInspectionIsNotFound()
    {
      // Index row 2 is renamed and saved before the recalculation over the range given in SRDates
      // as "from|to".
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetConditionIndexSetupApplet 10",
        "call UpdateCondIndex@condIndexGrid 2",
        "set eventNameEditBox \"Leak score\"",
        "call SaveIndexButton",
        "call OnRecalculateIndexes",
        "set SRDates \"2026-07-01|2026-07-31\"",
        "call RecalculateContinue");
      Assert.Contains("message box: The condition indexes were recalculated.", output);
      // The values are read from the AssetIndexHistory records themselves: after the
      // recalculation, key 300 must hold 100 and key 302 must hold 7.
      Assert.Equal(100.0, Converter.CastToDouble(DataStore.Get(DataStore.Find("AssetIndexHistory", "IndexHistoryKey", 300), "IndexValue")));
      Assert.Equal(7.0, Converter.CastToDouble(DataStore.Get(DataStore.Find("AssetIndexHistory", "IndexHistoryKey", 302), "IndexValue")));
    }
    [Fact]
    public void IndicatorKeepsTheStandardWorkOrderChosenInItsPopup()
    {
      // The standard work order picked from row 0 of the popup is saved with the new indicator,
      // shown on reopen, then cleared and saved again.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AddPerfIndsSetupApplet 2",
        "set ebIndicator PRESS",
        "set ebActivity FLUSH",
        "call OnStandardWorkOrderPopup",
        "select sGrid 0",
        "call SelectRecord",
        "call OnSavePerfInds",
        "open Welririx.AssetManagement.UpdatePerfIndsSetupApplet 2",
        "show ebStandardWorkOrder",
        "set ebStandardWorkOrder \"\"",
        "call OnSavePerfInds",
        "open Welririx.AssetManagement.UpdatePerfIndsSetupApplet 2",
        "show ebStandardWorkOrder").Replace("\r", "");
      string reopened = output.Substring(output.IndexOf("> open Welririx.AssetManagement.UpdatePerfIndsSetupApplet 2"));
      // The reopen must report Information, which shows the indicator record was found.
      Assert.StartsWith("> open Welririx.AssetManagement.UpdatePerfIndsSetupApplet 2\nresult: Information", reopened);
      Assert.Contains("> show ebStandardWorkOrder\nebStandardWorkOrder = Flush main\n", reopened);
      // After the clear, the last show prints the field with no value.
      Assert.EndsWith("> show ebStandardWorkOrder\nebStandardWorkOrder =", output.Trim());
    }
    [Fact]
    public void GroupInspectionViewerOpensNoWindowOnAMissingGroupInspection()
    {
      // A group inspection key with no record gives warning 100, and no window is opened.
      string output = HostRun.Script("open Welririx.AssetManagement.GroupInspectionViewerApplet 99");
      Assert.Contains("result: Warning 100: No data found.", output);
      Assert.DoesNotContain("window", output);
    }
    [Fact]
    public void RefusedGroupDeleteKeepsTheGroupsAssets()
    {
      // Group CEDAR-MAINS is in use, so the confirmed delete is refused, and its member WM-502
      // stays listed in group 300.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupLookupApplet",
        "set ebAssetGroupID CEDAR-MAINS",
        "call PerformSearch",
        "select gdSearch 0",
        "call DeleteAssetGroupsRule",
        "call DeleteConfirmOKRule",
        "close",
        "open Welririx.AssetManagement.AssetGroupViewerApplet 300");
      Assert.Contains("message box (Information): The asset group is in use and cannot be deleted.", output);
      Assert.EndsWith("value gridGroupAssets = 1 row(s)\n  [0] key=300 gcComponentOrder=0 gcGroupItemKey=300 gcAssetID=WM-502 gcAssetType=Water Main", output.Trim().Replace("\r", ""));
    }
  }
}
