/*
 * Checks warranty lists, tire and fuel detail pages, condition indexes in the life history, floor
 * and room details, and commands that a window refuses when it does not offer them. Refused
 * commands show up as error results built from the shared Refused prefix followed by the command
 * name. Detail checks read only the text after a page title, so that only the update page's fields
 * can match.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class ViewsWarrantiesDetails
  {
    /// <summary>
    /// A refused command is reported as this text followed by the command name.
    /// </summary>
    const string Refused = "The window offers no command ";

    [Fact]
    public void WarrantyListUpdatesOnlyItsOwnRowsAndIsLockedWithoutRights()
    {
      // Update 2 must be refused from asset 20, because that warranty row belongs to asset 2. Add
      // and update must also be refused when asset 2 is opened with false.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetWarrantiesApplet 2",
        "call OnWarrantyAdd",
        "set ebNumber W-1",
        "call OnSaveWarranty",
        "close",
        "open Welririx.AssetManagement.AssetWarrantiesApplet 20",
        "call OnWarrantyUpd 2",
        "close",
        "open Welririx.AssetManagement.AssetWarrantiesApplet 2 false",
        "call OnWarrantyAdd",
        "call OnWarrantyUpd 2");
      // The refusal must sit between the update command and the next close, which ties it to the
      // window for asset 20.
      Assert.Contains("> call OnWarrantyUpd 2\nresult: Error 1: " + Refused + "OnWarrantyUpd\n> close", output);
      Assert.Contains("> call OnWarrantyAdd\nresult: Error 1: " + Refused + "OnWarrantyAdd", output);
      Assert.EndsWith(Refused + "OnWarrantyUpd", output.Trim());
    }

    [Fact]
    public void TireAndFuelPagesStoreTheirOtherFields()
    {
      // Every optional tire and fuel field is filled and saved, then the row is opened for update
      // so the stored values can be read back.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 25",
        "call OnTiresAdd",
        "set ebPosition LF",
        "set ebTreadType MUD",
        "set ebModelNumber XM-4",
        "set ebWarranty \"40000 mi\"",
        "set ebWheelType STEEL",
        "set ebWheelSize 16",
        "set ebWheelModelNo W-16",
        "set htmlDetails Rotated",
        "call OnSaveTires",
        "call OnTiresUpdate 2",
        "close",
        "close",
        "open Welririx.AssetManagement.AssetFuelUsagesApplet 25 MI",
        "call OnFuelAdd",
        "set ebDateFilled 2026-01-10",
        "set ebUnits 20",
        "set ebFillLoc YARD",
        "set ebBudgetNum B-100",
        "set htmlDetails \"Topped up\"",
        "call OnSaveFuelUsage",
        "call OnFuelUpdate 2");
      // Reading starts at the update page title, so the values typed on the add page cannot
      // satisfy these checks.
      string tire = output.Substring(output.IndexOf("\"Update Tire\""));
      foreach (string value in new[] { "ebTreadType = MUD", "ebModelNumber = XM-4", "ebWarranty = 40000 mi",
        "ebWheelType = STEEL", "ebWheelSize = 16", "ebWheelModelNo = W-16", "htmlDetails = Rotated" })
        Assert.Contains(value, tire);
      string fuel = output.Substring(output.IndexOf("\"Update Fuel Usage\""));
      foreach (string value in new[] { "ebFillLoc = YARD", "ebBudgetNum = B-100", "htmlDetails = Topped up" })
        Assert.Contains(value, fuel);
    }

    [Fact]
    public void ConditionIndexShownInLifeHistoryAndDescribedAsItsPageSets()
    {
      // The index is set to show in the life history with a new description, then viewed from the
      // asset's life history tab and from the index info page.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetConditionIndexSetupApplet 17",
        "call UpdateCondIndex@condIndexGrid 500",
        "set cbShowLH true",
        "set indexDescEditBox \"Pump condition\"",
        "call SaveIndexButton",
        "close",
        "open Welririx.AssetManagement.AssetViewerApplet 502",
        "call Rule_swpLifeHistory@TPViewer tpLifeHistory",
        "close",
        "open Welririx.AssetManagement.AssetConditionIndexInfoApplet 17");
      // The life history label must show the index COND with its value and date.
      Assert.Contains("value LBL_AssetIndex0 = COND was 4 on 01/01/2025", output);
      Assert.Contains("gcIndex=COND gcIndexDescription=Pump condition", output);
    }

    [Fact]
    public void FloorAndRoomPagesShowTheirFieldsAndNetworkBrowserLeavesThePromptsCommands()
    {
      // Two area tree nodes are opened, one floor and one room. The network browser is then sent
      // two prompt commands, and the assertions expect both to be refused.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetMainBrowserApplet",
        "set ebArea Maple",
        "call LoadTree",
        "set InfoTree 96F_139_Root",
        "call GetDetailInfo",
        "set InfoTree 96R_140_Root",
        "call GetDetailInfo",
        "close",
        "open Welririx.AssetManagement.AssetNetworkBrowserApplet 545",
        "call RuleSelectAssetType",
        "call RuleCancelAssetType");
      // The floor's size, unit, use and construction type must follow its description in the order
      // shown.
      Assert.Contains("ebDescription = Office floor\nvalue informationContainer_ebAreaSize = 1800\n"
        + "value informationContainer_ebAreaUOM = SF\nvalue informationContainer_ebBuildingUse = Office\n"
        + "value informationContainer_ebConstType = Wood frame", output);
      Assert.Contains("ebRoomType = Office\nvalue informationContainer_ebBuildingUse = Office\n"
        + "value informationContainer_ebCeilingType = Acoustic tile\nvalue informationContainer_ebCeilingHeight = 9", output);
      Assert.Contains("ebMaxOcc = 12\nvalue informationContainer_wbWidth = 15\nvalue informationContainer_ebDescription = Crew room", output);
      Assert.Contains(Refused + "RuleSelectAssetType", output);
      // The transcript must end with the refusal of the second prompt command.
      Assert.EndsWith(Refused + "RuleCancelAssetType", output.Trim());
    }
  }
}
