/*
 * Tests the popups and panes around inspection types and costs: the inspection type popup, the
 * line item popup of a service contract, the info button that shows a type's procedure, deleting a
 * type added in setup, and the component type search and pane. Each test runs script lines through
 * HostRun.Script and looks for the lines the host prints.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionMends
  {
    [Fact]
    public void InspectionTypePopupListsTheTypesAndHandsTheChosenOneBack()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.InspectionTypePopupApplet 10",
        "set SearchEdit_ebInspectionType CCTV",
        "call PerformSearch",
        "select gdSearch 0",
        "call SelectRecord");
      // Before the search, the popup lists every type of asset type 10, VISUAL among them at row
      // 1.
      Assert.Contains("[1] key=3 INSPTYPEKEY=3 INSPTYPE=VISUAL", output);
      // After searching for CCTV, only that type is left, and choosing it closes the popup without
      // printing an error.
      string filtered = output.Substring(output.LastIndexOf("> call PerformSearch"));
      Assert.Contains("value gdSearch = 1 row(s)", filtered);
      Assert.Contains("[0] key=2 INSPTYPEKEY=2 INSPTYPE=CCTV", filtered);
      Assert.DoesNotContain("Error", output);
      Assert.Contains("closed /AssetManagementApplet/Inspections/InspectionTypePopup.ascx", output);
    }

    [Fact]
    public void AContractedServiceCostIsAddedWithTheLineItemChosenInItsPopup()
    {
      // Fills in the contract and section, then takes the line item from its popup instead of
      // typing it.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.INSPCostsAddApplet S 10 2 60 2",
        "set DropDownBoxCostType ServiceContract",
        "call RuleDropdownSelect",
        "set UserControlContainer1_ebContract SC-360",
        "set UserControlContainer1_ebSection C",
        "call OnPopupLineItem",
        "select sGrid 0",
        "call SelectRecord",
        "set UserControlContainer1_ebUsage 3",
        "set UserControlContainer1_editboxChargeFrom 2026-03-02",
        "call RuleAddResource");
      // The popup lists one line item. Choosing it fills in the contractor C-360, and the cost is
      // added with that contract.
      Assert.Contains("value sGrid = 1 row(s)", output);
      Assert.Contains("value UserControlContainer1_ebContractor = C-360", output);
      Assert.Contains("[0] key=2 gcContract=SC-360 gcUsage=3 gcChargeFrom=2026-03-02", output);
    }

    [Fact]
    public void TheInfoButtonShowsTheInspectionTypesProcedure()
    {
      // The info button is enabled once type 800 is chosen, and it shows that type's procedure
      // text.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 60",
        "set ServiceTree 800",
        "call Next0Button",
        "call ClickInfoButton");
      Assert.Contains("button btnInformation enabled", output);
      Assert.Contains("value htmlStdOpProc = Walk the main upstream; mark wet ground", output);
    }

    [Fact]
    public void AnInspectionTypeAddedInTheSetupIsDeletedWithItsAccessGroup()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call GetNodeInformation",
        "call OnAddInspectionType",
        "set inspType CORR",
        "set description \"Corrosion coupon check\"",
        "set ddbObservations FreeForm",
        "call SaveInspType",
        "delete InspectionDetailContainer_grdInspTypes 4",
        "call DeleteInspectionType@InspectionDetailContainer_grdInspTypes");
      // The new type CORR appears as grid row 4 with key 801, which is why row 4 is deleted.
      Assert.Contains("[4] key=801 gcInspType=CORR", output);
      // Only the text after the delete is checked: it reports Information and no longer lists
      // CORR.
      string deleted = output.Substring(output.LastIndexOf("> call DeleteInspectionType"));
      Assert.Contains("result: Information", deleted);
      Assert.DoesNotContain("CORR", deleted);
    }

    [Fact]
    public void AnObservationsComponentTypeIsChosenInTheComponentTypeSearch()
    {
      // Picks type 2 for main 300 and opens the component type search from a new observation.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainCreateServiceInspApplet 300",
        "set ServiceTree 2",
        "call Next0Button",
        "set ebInitiated 2026-12-05",
        "call Next1Button",
        "call NewItemOnGrid",
        "call GetCompCode",
        "set SearchEdit_ebCompCode HY",
        "call PerformSearch",
        "select gComponents 0",
        "call SelectRecord");
      // The unfiltered search lists VALVE. Filtering by HY leaves one row, and choosing it puts
      // HYD in the component type box.
      Assert.Contains("[0] key=VALVE CODE=VALVE DESCRIPTION=Gate valve", output);
      Assert.Contains("value gComponents = 1 row(s)", output);
      Assert.Contains("value EbComponentType = HYD", output);
    }

    [Fact]
    public void TheTypeSetupsComponentsPaneListsTheTypesComponentTypes()
    {
      // Selecting the CompDef node of type 4 lists that type's component types in the detail pane.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.ServiceInspectionTypeSetupApplet 10",
        "set condInspTree RootNode",
        "call ExpandTreeNode",
        "set condInspTree 4_SIT",
        "call ExpandTreeNode",
        "set condInspTree CompDef_4",
        "call GetNodeInformation");
      Assert.Contains("value InspectionDetailContainer_InspCompTypeGrid = 1 row(s)", output);
      Assert.Contains("[0] key=1301 gridConType=VALVE gridConDesc=Gate valve", output);
    }
  }
}
