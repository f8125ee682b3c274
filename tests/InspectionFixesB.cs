using System;
using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionFixesB
  {
    /// <summary>Cancel on the add-type popup closes it without checking the required code.</summary>
    [Fact]
    public void CancelOnAddTypeDoesNotValidate()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call GetNodeInformation",
        "call OnAddInspectionType",
        "call CancelInspType");
      Assert.DoesNotContain("validation inspType", output);
      Assert.Contains("closed /AssetManagementApplet/../AssetManagementApplet/Inspections/AssetAddServiceInspType.aspx", output);
    }

    /// <summary>The user closing a popup a pane opened leaves the pane open: its next command reaches it.</summary>
    [Fact]
    public void ClosingAPanesPopupKeepsThePane()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree 800_SIT",
        "call ExpandTreeNode",
        "set condInspTree Observation_800",
        "call GetNodeInformation",
        "call OnAddObservation",
        "close",
        "call OnAddObservation");
      Assert.DoesNotContain("has no method", output);
      Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("modal window") && l.Contains("AssetAddServiceInspTypeObs.aspx")));
    }
  }
}
