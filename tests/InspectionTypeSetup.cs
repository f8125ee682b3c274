using System;
using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionTypeSetup
  {
    /// <summary>An asset type's inspection types in the setup tree; a type added with an observation code, the lists reloaded, all through the setup tree and its panes.</summary>
    [Fact]
    public void AddInspectionTypeWithAnObservation()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call GetNodeInformation",
        "call OnAddInspectionType",
        "set inspType SMOKE",
        "set description \"Smoke test\"",
        "set ddbObservations FreeForm",
        "call SaveInspType",
        "set condInspTree 801_SIT",
        "call ExpandTreeNode",
        "set condInspTree Observation_801",
        "call GetNodeInformation",
        "call OnAddObservation",
        "set obsCodeEditBox JOINT",
        "call SaveInspTypeObs",
        "call ExpandTreeNode");
      Assert.Contains("[4] key=801 gcInspType=SMOKE gcDescription=Smoke test", output);
      Assert.Contains("tree condInspTree: add 801_SIT \"SMOKE\" under RootNode", output);
      Assert.Contains("tree condInspTree: add Observation_801 \"Observations\" under 801_SIT", output);
      Assert.Contains("[0] key=801 gcObsCode=JOINT", output);
      Assert.Contains("tree condInspTree: add 801_OBS \"JOINT\" under Observation_801", output);
    }

    /// <summary>A second type with the same code, and one without a code, are refused; the popup stays open.</summary>
    [Fact]
    public void DuplicateOrEmptyTypeCodeIsRefused()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call GetNodeInformation",
        "call OnAddInspectionType",
        "set inspType cctv",
        "call SaveInspType",
        "set inspType \"\"",
        "call SaveInspType");
      Assert.Contains("validation inspType: The asset type already has an inspection type with this code.", output);
      Assert.Contains("validation inspType: A value is required.", output);
      Assert.DoesNotContain("closed", output);
      Assert.Equal(4, Welririx.Core.Data.DataStore.Table("InspectionType").Count());
    }

    /// <summary>A condition index of the asset type attached to an inspection type from the picker of its index pane; the tree lists it and opens its detail.</summary>
    [Fact]
    public void AttachConditionIndexToInspectionType()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call ExpandTreeNode",
        "set condInspTree 2_SIT",
        "call ExpandTreeNode",
        "set condInspTree Index_2",
        "call GetNodeInformation",
        "call LinkServIndexToInspType",
        "select sGrid 0",
        "call SelectRecord",
        "call LinkServIndexToInspType",
        "select sGrid 0",
        "call SelectRecord",
        "call ExpandTreeNode",
        "set condInspTree 2_SINDX_2",
        "call GetNodeInformation");
      Assert.Contains("[0] key=2 gcIndex=STRUCT", output);
      Assert.Contains("tree condInspTree: add 2_SINDX_2 \"STRUCT\" under Index_2", output);
      Assert.Contains("value InspectionDetailContainer_lblIndex = STRUCT", output);
      Assert.Single(Welririx.Core.Data.DataStore.Table("ServiceInspectionTypeIndex"));
    }
  }
}
