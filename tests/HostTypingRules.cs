using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>
  /// The host's typing rules: controls the applet hides by code, hidden and read-only grid columns, drop-down
  /// values, emptied number boxes, grid change rules that take the row's key, tree node menus.
  /// </summary>
  public class HostTypingRules
  {
    /// <summary>
    /// The criteria window hides its unit type box by code (SetControlAttribute), so the box takes no
    /// typing and its popup is not offered; its type drop-down takes only an item it lists. The LOS project's
    /// activity column is hidden without the Work Management licence, and its index column is read-only once a
    /// row is added: their cells are refused.
    /// </summary>
    [Fact]
    public void HiddenLockedAndUnlistedValuesAreRefused()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetSegmentDefinitionCreateApplet",
        "call OnAssetTypeAdd",
        "set ebUnitType CI6",
        "call OnUnitTypePopup",
        "set ddbAssetType 10",
        "open Welririx.AssetManagement.CreateLOSProjectApplet",
        "add gdAssets gcAssetType=Pump gcLOSIndex=COND gcLOSGoal=6 gcActivity=FLUSH",
        "add gdAssets gcAssetType=Pump gcLOSIndex=COND gcLOSGoal=6",
        "change gdAssets 0 gcLOSIndex=AGE");
      Assert.Contains("result: Error 1: Control ebUnitType is disabled or hidden", output);
      Assert.Contains("result: Error 1: The window offers no command OnUnitTypePopup", output);
      Assert.Contains("result: Error 1: Control ddbAssetType holds no item 10", output);
      Assert.Contains("result: Error 1: Column gcActivity of grid gdAssets is hidden or read-only", output);
      Assert.Contains("[0] key=0 gcAssetType=Pump gcUnitType= gcAssetGroup= gcLOSIndex=COND gcLOSGoal=6 gcBudget=0 gcActivity= ", output);
      Assert.EndsWith("result: Error 1: Column gcLOSIndex of grid gdAssets is hidden or read-only", output.Trim());
    }

    /// <summary>
    /// A required number box the user emptied stays empty and answers "A value is required.", and no labour
    /// row is stored. A grid change whose rule takes the row's key opens that row's editor and leaves the
    /// cells as they were. A node's menu command is offered only while that node is selected.
    /// </summary>
    [Fact]
    public void EmptiedNumberBoxesRowKeyRulesAndNodeMenus()
    {
      const string required = "result: Information\nvalidation UserControlContainer1_editboxHoursWorked: A value is required.\n";
      string output = HostRun.Script(
        "open Welririx.AssetManagement.INSPCostsAddApplet S 10 700 5 800",
        "set DropDownBoxCostType Labor",
        "call RuleDropdownSelect",
        "set UserControlContainer1_editboxEmployee E200",
        "set UserControlContainer1_editboxHoursWorked \"\"",
        "call RuleAddResource",
        "call RuleAddResource",
        "open Welririx.AssetManagement.AssetWarrantiesApplet 2",
        "call OnWarrantyAdd",
        "set ebNumber W-1",
        "call OnSaveWarranty",
        "change gWarranty 0 Type=Changed",
        "open Welririx.AssetManagement.AssetMainBrowserApplet",
        "set ebArea North",
        "call LoadTree",
        "set InfoTree 1_Assets_0_Root",
        "call MenuAction Warranties",
        "set InfoTree 17_21_2_Root",
        "call MenuAction Warranties");
      Assert.Contains("> call RuleAddResource\n" + required + "> call RuleAddResource\n" + required, output);
      Assert.DoesNotContain("gridLaborUsage = 1 row(s)", output);
      Assert.Contains("> change gWarranty 0 Type=Changed\nresult: Information\nmodal window /AssetManagementApplet/AssetWarrantyPage.aspx \"Update Warranty\"\nvalue ebNumber = W-1", output);
      Assert.DoesNotContain("Type=Changed Manufacturer", output);
      Assert.Contains("> set InfoTree 1_Assets_0_Root\nresult: Information\n> call MenuAction Warranties\nresult: Error 1: The window offers no command MenuAction", output);
      Assert.EndsWith("window /AssetManagementApplet/AssetWarrantiesPage.aspx\nvalue gWarranty = 0 row(s)", output.Trim());
    }
  }
}
