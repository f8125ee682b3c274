/*
 * Checks the popups and viewers of other modules, Work Management, Resources, CRM and the event
 * maintenance formulas, that the asset windows open, and that a row chosen in them is written back
 * into the calling field. In each script "select sGrid n" marks a popup row and SelectRecord hands
 * it back. The log is then searched for the popup's rows and for the field's new value. A refused
 * command shows as an "Error 1" result line at the end of the log.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The other modules' windows that the module's windows open, and the choices they hand back.</summary>
  public class OtherModuleWindows
  {
    [Fact]
    public void WorkManagementActivityAndStandardWorkOrderPopupsFillTheSchedule()
    {
      // The activity popup is opened through the ebActivity field, and its row 0 sets FLUSH. The
      // standard work order popup that follows must list one row only, the order of that activity.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateScheduledMaintenanceApplet",
        "call OnActivityDefnPopup@ebActivity",
        "select sGrid 0",
        "call SelectRecord",
        "call OnStandardWorkOrderPopup",
        "show");
      Assert.Contains("value ebActivity = FLUSH", output);
      Assert.Contains("value ebStandardWorkOrder = Flush main", output);
      // The standard work order popup lists only those of the activity chosen.
      Assert.Contains("[0] key=2 Name=Flush main StandardWorkOrderKey=2", output);
      Assert.Contains("sGrid = 1 row(s)", output);
    }

    [Fact]
    public void ResourcesPopupsHandBackManufacturerJobClassAndBudgetNumber()
    {
      // With NO typed in the field, row 0 of the manufacturer popup, NORTH, must replace it.
      string tires = HostRun.Script(
        "open Welririx.AssetManagement.AssetTiresApplet 25 31000",
        "set ebManufacturer NO",
        "call OnTireManufacturerPopup@ebManufacturer",
        "select sGrid 0",
        "call SelectRecord");
      Assert.Contains("value ebManufacturer = NORTH", tires);

      // The arguments S 10 700 5 800 are passed to the cost window as given. The Labor cost type
      // and RuleDropdownSelect come before the employee is set, and the job class popup then lists
      // that employee's job classes. The budget popup is opened from the pay type field, which
      // receives B-100.
      string costs = HostRun.Script(
        "open Welririx.AssetManagement.INSPCostsAddApplet S 10 700 5 800",
        "set DropDownBoxCostType Labor",
        "call RuleDropdownSelect",
        "set UserControlContainer1_editboxEmployee E200",
        "call OpenJobClassPopup",
        "select sGrid 0",
        "call SelectRecord",
        "call BudgetPopup@UserControlContainer1_editboxPayType",
        "select sGrid 0",
        "call SelectRecord");
      // Lee Chen (E200) holds one job class only.
      Assert.Contains("sGrid = 1 row(s)", costs);
      Assert.Contains("value UserControlContainer1_editboxJobClassification = TECH", costs);
      Assert.Contains("value UserControlContainer1_editboxPayType = B-100", costs);
    }

    [Fact]
    public void WorkManagementGroupProjectGetsAWorkOrderForEachAssetOfTheChosenGroups()
    {
      // Rows 0 and 1 select two groups whose assets make six together, and one work order is made
      // for each. Order 604 is expected to carry asset PS-510.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupLookupApplet",
        "set ebAssetGroupID BIRCH",
        "call PerformSearch",
        "select gdSearch 0 1",
        "call CreateGroupProjectRule",
        "set ebActivity FLUSH",
        "call OnSave",
        "open Welririx.WorkManagement.WorkOrderViewerApplet 604",
        "show ebAsset");
      Assert.Contains("gAssets = 6 row(s)", output);
      Assert.Contains("message box: Group project 2 created with 6 work order(s).", output);
      Assert.EndsWith("ebAsset = PS-510", output.Trim());
    }

    /// <summary>The browser's create-work-order entry is built only with the Work Management licence, which the host never has: creating is refused.</summary>
    [Fact]
    public void WorkManagementWorkOrderViewedFromTheAssetBrowserAndItsCreationRefusedWithoutTheLicence()
    {
      // Work orders appear in the tree only once cbViewWO is set and LoadTree runs. The node ID
      // WO_590_591 selects a work order whose viewer must show FLUSH and its completion date.
      // After close, a second node is selected and the create command on it must be the log's
      // final, refused line.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetMainBrowserApplet",
        "set ebArea Dock",
        "set cbViewWO true",
        "call LoadTree",
        "set InfoTree WO_590_591",
        "call MenuAction \"Open Work Order\"",
        "close",
        "set InfoTree 17_591_2_Root",
        "call CreateWorkOrderContextMenu");
      Assert.Contains("value ebActivity = FLUSH", output);
      Assert.Contains("value ebCompleted = 2026-04-03", output);
      Assert.EndsWith("result: Error 1: The window offers no command CreateWorkOrderContextMenu", output.Trim());
    }

    [Fact]
    public void CrmAndWorkManagementLookupsOfUsageReadingsListTheirRecords()
    {
      // Reading row 0 of uccReadingsGrid_gUsage is selected before both lookups, so each chosen
      // number is written into that reading.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageApplet 402 Welririx.AssetManagement.Asset true",
        "select uccReadingsGrid_gUsage 0",
        "call PopupServiceRequest@uccReadingsGrid_gUsage",
        "select sGrid 1",
        "call SelectRecord",
        "call PopupWorkOrder@uccReadingsGrid_gUsage",
        "select sGrid 3",
        "call SelectRecord");
      Assert.Contains("modal window /CRM/SRLookup.aspx", output);
      Assert.Contains("[1] key=201 ServiceRequestNumber=201 Asset=WM-100 Initiated=2026-03-02", output);
      Assert.Contains("closed /CRM/SRLookup.aspx", output);
      Assert.Contains("[3] key=603 WorkOrderNumber=603 Asset=P-601 Initiated=2026-02-01", output);
      // The chosen numbers land in the selected reading's cells.
      Assert.Contains("[0]* key=401 gcDate=2026-02-10 gcValue=1200 gcWorkOrder=0 gcInsp=0 gcGroupProject=0 gcServiceRequest=201", output);
      // The same row is matched twice. After the request lookup its work order cell is still 0,
      // and after the work order lookup it is 603 with request 201 kept.
      Assert.Contains("[0]* key=401 gcDate=2026-02-10 gcValue=1200 gcWorkOrder=603 gcInsp=0 gcGroupProject=0 gcServiceRequest=201", output);
    }

    [Fact]
    public void EventMaintenanceFormulaPopupFillsTheUsageTasksFormula()
    {
      // The formula popup must list a single handler, key 4. Choosing it writes its display name
      // into the task's formula field.
      string output = HostRun.Script(
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.AverageMonthlyUsageTaskApplet",
        "call OnAddFormula",
        "select sGrid 0",
        "call SelectRecord");
      Assert.Contains("sGrid = 1 row(s)\n  [0] key=4 HandlerDisplayName=Hours per month HandlerKey=4", output);
      Assert.Contains("value uccTask_ebformulaName = Hours per month", output);
    }

    [Fact]
    public void CrmRequestTypeLookupAndRequestViewerOfAnAssetsServiceRequests()
    {
      // Row 0 of the request type lookup, PRESS, replaces the typed PR. The search then lists
      // request 201 of that type, and OpenServiceRequest 201 opens the CRM viewer showing asset
      // WM-100.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LHServiceRequestDetailApplet 2",
        "set ebRequestType PR",
        "call OpenReqTypeLookupWin",
        "select sGrid 0",
        "call SelectRecord",
        "call OnSearch",
        "call OpenServiceRequest 201");
      Assert.Contains("value ebRequestType = PRESS", output);
      Assert.Contains("[0] key=201 gcServiceRequestNumber=201 gcServiceRequestType=PRESS", output);
      Assert.Contains("window /CRM/SRInfoViewer.aspx\nvalue ebRequestNumber = 201\nvalue ebRequestType = PRESS\nvalue ebAsset = WM-100", output);
    }
  }
}
