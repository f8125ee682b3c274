using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The host's typing rules: controls the applet hides by code, hidden and read-only grid columns, drop-down values.</summary>
  public class HostTypingRules
  {
    /// <summary>
    /// J15, J14: the criteria window hides its unit type box by code (SetControlAttribute), so the box takes no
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
  }
}
