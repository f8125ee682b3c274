/*
 * Checks the asset main browser's tree and detail pages, and the save of an asset group. The
 * browser tests set search fields, call LoadTree and match the printed tree, where each node
 * prints as its id and quoted text, followed by its children in brackets. The detail test selects
 * one InfoTree node after another, calls GetDetailInfo each time, and looks for the
 * informationContainer values each page shows.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class BrowsersGroups
  {
    const string Browser = "open Welririx.AssetManagement.AssetMainBrowserApplet";

    [Fact]
    public void SearchTreeIsPrintedWithItsNodes()
    {
      string output = HostRun.Script(
        Browser,
        "set ebArea North",
        "call LoadTree");
      // A station, its Pump group and two pumps nest three levels deep; node texts end in a space,
      // and the expected text keeps it.
      Assert.Contains("[16_20_1_Root \"North pump station \" [Pump_16_20_1_Root_Root_20 \"Pump\" [17_21_2_Root \"Pump one \", 17_22_2_Root \"Pump two \"]]]", output);
    }
    [Fact]
    public void EachDetailPageKindShowsItsAsset()
    {
      string output = HostRun.Script(
        Browser,
        "set ebArea Maple",
        "set cbViewWO true",
        "call LoadTree",
        "set InfoTree 10_136_1_Root",
        "call GetDetailInfo",
        "set InfoTree 30_144_1_Root",
        "call GetDetailInfo",
        "set InfoTree 77_141_1_Root",
        "call GetDetailInfo",
        "set InfoTree 100_137_1_Root",
        "call GetDetailInfo",
        "set InfoTree WO_140_135",
        "call GetDetailInfo",
        "set InfoTree 96F_139_Root",
        "call GetDetailInfo",
        "set InfoTree 96R_140_Root",
        "call GetDetailInfo");
      // A floor node F1 is in the loaded tree; the floor and room values below come from the
      // selected detail pages.
      Assert.Contains("96F_138_Root \"F1\"", output);
      Assert.Contains("value informationContainer_ebFloorID = F2", output);
      Assert.Contains("value informationContainer_ebRoomID = R201", output);
      // Values from one page print on consecutive lines, so a pair joined by \n checks that both
      // come from the same page, in this order.
      Assert.Contains("value informationContainer_ebMainIDTo = WV-700\nvalue informationContainer_ebParLineNo = B", output);
      Assert.Contains("value informationContainer_ebAssetType = Storm Main\nvalue informationContainer_ebUnitID = SD-144", output);
      Assert.Contains("value informationContainer_ebSegmentNo = TS-240\nvalue informationContainer_ebParLineNo = B", output);
      Assert.Contains("value informationContainer_EBAssetDescription = Maple Road", output);
      Assert.Contains("value informationContainer_ebClosedDate = 2026-02-03", output);
    }

    [Fact]
    public void StatusFilterKeepsOrDropsExpiredAssets()
    {
      string output = HostRun.Script(
        Browser,
        "set ebDistrict M2",
        "set ddbAssetStatus Active",
        "call LoadTree",
        Browser,
        "set ebDistrict M2",
        "set ddbAssetStatus Expired",
        "call LoadTree");
      // With Active, district M2 shows the lift station with its north pump.
      Assert.Contains("[16_145_1_Root \"Maple lift station \" [Pump_16_145_1_Root_Root_145 \"Pump\" [17_146_2_Root \"Maple pump north \"]]]", output);
      // The Expired run comes second, so its tree ends the output; the retired south pump sits
      // under a top-level Pump group rather than under a station.
      Assert.EndsWith("[Pump_1_Assets_0_Root_Root \"Pump\" [17_147_1_Root \"Maple pump south, retired \"]]", output.Trim());
    }

    [Fact]
    public void GroupSaveButtonRefusesAnEmptyGroupIdAndSavesAFilledOne()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetGroupApplet",
        "call AssetLookupPopup",
        "set _ctl0_uccSearchParams_SearchEdit_Description \"Pump at%\"",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0",
        "call SelectRecord",
        "call SaveAssetGroupRule",
        "set ebAssetGroupID elm-pumps",
        "call SaveAssetGroupRule");
      // Takes everything printed before the group ID was set; this needs the output to echo that
      // script line with "> ", because LastIndexOf otherwise returns -1 and Substring throws.
      string empty = output.Substring(0, output.LastIndexOf("> set ebAssetGroupID"));
      // The first save, with no group ID, is refused and must not reach the saved page.
      Assert.Contains("validation ebAssetGroupID: A value is required.", empty);
      Assert.DoesNotContain("CreateAssetGroupSaved", empty);
      // The second save, with elm-pumps, opens the saved view; this check runs on the whole
      // output.
      Assert.Contains("view /AssetManagementApplet/AssetGroup/CreateAssetGroupSaved.aspx", output);
    }
}
}
