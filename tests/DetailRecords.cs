/*
 * Checks an asset's detail records by driving host windows: usage areas, scheduled maintenance,
 * work orders, tires, contacts, associated parts and maintenance schedules. Most tests save, close
 * and reopen a window, then check the last line printed. That line comes from the reopened window,
 * so the check proves the record was stored.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>An asset's detail records, through the host.</summary>
  public class DetailRecords
  {
    [Fact]
    public void AssetTypeSetByKeyAnswersItsRecord()
    {
      // Asset 402 is opened with a type name and true as extra arguments. The usage area popup
      // then lists row key 401 with ID UA-SOUTH.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageAreaHistoryApplet 402 Welririx.AssetManagement.Asset true",
        "call OnUsageAreaPopup@gcUsageArea");
      Assert.Contains("[1] key=401 gcAssetKey=401 gcAssetID=UA-SOUTH", output);
    }

    /// <summary>Work orders are generated from schedules only with the Work Management licence, which the host never has: the action button is hidden and the command refused.</summary>
    [Fact]
    public void WorkOrderGenerationIsRefusedWithoutTheWorkManagementLicence()
    {
      // A search by key 400 is run and its first row is selected before the command is tried.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LookupScheduledMaintenanceApplet",
        "set ebUSMKey 400",
        "call PerformSearch",
        "select gdSearch 0",
        "call GenerateWorkOrders");
      // The refusal must be the last thing printed, so no later output follows it.
      Assert.EndsWith("result: Error 1: The window offers no command GenerateWorkOrders", output.Trim());
    }

    [Fact]
    public void WorkOrderPaneClosesByItsCloseButton()
    {
      // OnCloseWindow closes the work order pane, and the host reports the pane's path.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetWorkOrdersApplet 2",
        "call OnCloseWindow");
      Assert.Contains("closed /AssetManagementApplet/AssetWorkOrderPane.ascx", output);
    }

    [Fact]
    public void TireAddedFromTheViewerIsListed()
    {
      // The install usage of 100 is shown as the odometer, and the new tire gets key 2.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 25",
        "call OnTiresAdd",
        "set ebPosition LR",
        "set ebInstUsage 100",
        "call OnSaveTires");
      Assert.EndsWith("[0] key=2 gcPosition=LR gcTireType= gcSize= gcInstalled= gcOdometer=100", output.Trim());
    }

    [Fact]
    public void RecordsAddedInTheCreateWizardAreStoredWithTheAsset()
    {
      // A contact and a tire are added on the wizard's add page, and the wizard is completed. The
      // new asset is then opened by key 602 in the contacts window and in the viewer.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetCreateApplet 37",
        "set ebID EQ-WIZ",
        "call OnNextFromCreateAsset",
        "call OnContactAdd",
        "set uccInformation_ebContactKey 3",
        "set ebCapacity OWNER",
        "call OnSaveContact",
        "call OnTiresAdd",
        "set ebPosition RR",
        "call OnSaveTires",
        "call OnNextFromAddPage",
        "call OnAddingCompleted",
        "open Welririx.AssetManagement.AssetContactsApplet 602",
        "close",
        "open Welririx.AssetManagement.AssetViewerApplet 602");
      // The contact row comes from the contacts window opened after the wizard was completed.
      Assert.Contains("[0] key=2 Contact=3 Capacity=OWNER", output);
      // No install usage was entered in the wizard, so the odometer is 0.
      Assert.EndsWith("[0] key=2 gcPosition=RR gcTireType= gcSize= gcInstalled= gcOdometer=0", output.Trim());
    }

    [Fact]
    public void ContactUpdatedInTheCreateWizardKeepsItsContact()
    {
      // The contact is saved, then updated by row key 2 with a new capacity.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetCreateApplet 20",
        "set ebID SL-WIZ",
        "call OnNextFromCreateAsset",
        "call OnContactAdd",
        "set uccInformation_ebContactKey 3",
        "set ebCapacity OWNER",
        "call OnSaveContact",
        "call OnContactUpdate 2",
        "set ebCapacity OPER",
        "call OnSaveContact");
      // The update window is loaded with the saved contact key 3.
      Assert.Contains("value uccInformation_ebContactKey = 3", output);
      // The same row 2 keeps contact 3 while its capacity becomes OPER.
      Assert.Contains("[0] key=2 gcContact=3 gcCapacity=OPER", output);
    }

    [Fact]
    public void WheelManufacturerChosenInItsPopupIsStoredWithTheTire()
    {
      // Tire position LF is set. Row 1 of the manufacturer popup is chosen and the tire is saved.
      // The tire is then reopened with key 2 added to the arguments.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetTiresApplet 25 31000",
        "set ebPosition LF",
        "call OnWheelManufacturerPopup@ebWheelMfg",
        "select sGrid 1",
        "call SelectRecord",
        "call OnSaveTires",
        "open Welririx.AssetManagement.AssetTiresApplet 25 2 31000");
      // Saving the tire closes the tires page.
      Assert.Contains("closed /AssetManagementApplet/AssetTiresPage.aspx", output);
      // The manufacturer is the last value printed, read back from the reopened tire.
      Assert.EndsWith("value ebWheelMfg = NORTH", output.Trim());
    }

    [Fact]
    public void AssociatedPartAddedIsListed()
    {
      // The part row is added straight to the grid. The window is closed to save it and reopened
      // to read it back.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetAssocPartsApplet 8 true",
        "add gAssocPrt gcPrtNo=HYD-NZ-45 gcPrtDesc=Cap",
        "close",
        "open Welririx.AssetManagement.AssetAssocPartsApplet 8 true");
      Assert.EndsWith("[0] key=2 gcAssetKey=8 gcPrtNo=HYD-NZ-45 gcPrtDesc=Cap", output.Trim());
    }

    [Fact]
    public void AssociatedPartDeletedIsGoneAfterTheSave()
    {
      // The part is added and then deleted from the grid. The part popup is opened and both it and
      // the window are closed, then the window is reopened.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetAssocPartsApplet 8 true",
        "add gAssocPrt gcPrtNo=HYD-NZ-45 gcPrtDesc=Cap",
        "delete gAssocPrt 0",
        "call OpenPartPopup@ebPartNo",
        "close",
        "close",
        "open Welririx.AssetManagement.AssetAssocPartsApplet 8 true");
      // This listing is the one printed after the add, before the delete.
      Assert.Contains("[0] key=2 gcAssetKey=8 gcPrtNo=HYD-NZ-45 gcPrtDesc=Cap", output);
      // The reopened grid is empty, so the delete was saved.
      Assert.EndsWith("value gAssocPrt = 0 row(s)", output.Trim());
    }

    [Fact]
    public void PumpScheduleUpdatedFromItsListIsSaved()
    {
      // A schedule is added and then updated by key 402 with a new interval of 20.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetMaintenanceScheduleApplet 600 17 true",
        "call OnScheduleAdd",
        "set ebActivity FLUSH",
        "set ebInterval 10",
        "set ebScheduledDate 2027-05-01",
        "call OnSave",
        "call OnScheduleUpd 402",
        "set ebInterval 20",
        "call DefaultUpdateRule",
        "close");
      // The stored scheduled date is 20 days after the date entered, which matches the new
      // interval in unit D.
      Assert.EndsWith("[0] key=402 gcActivity=FLUSH gcScheduledDate=2027-05-21 gcInterval=20 gcIntervalUOM=D gcUsageInterval=0", output.Trim());
    }
  }
}
