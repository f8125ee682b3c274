using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The other modules' windows that the module's windows open, and the choices they hand back.</summary>
  public class OtherModuleWindows
  {
    [Fact]
    public void WorkManagementActivityAndStandardWorkOrderPopupsFillTheSchedule()
    {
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
      string tires = HostRun.Script(
        "open Welririx.AssetManagement.AssetTiresApplet 25 31000",
        "set ebManufacturer NO",
        "call OnTireManufacturerPopup@ebManufacturer",
        "select sGrid 0",
        "call SelectRecord");
      Assert.Contains("value ebManufacturer = NORTH", tires);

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
  }
}
