using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Lookup
  {
    [Fact]
    public void AssociateAssetPopupSearchesChildTypesAndHandsBackTheSelection()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssocAssetPopupApplet 10",
        "set ddbAssetStatus All",
        "set ebDescription Hydrant",
        "call PerformSearch",
        "select gAssetPopup 1",
        "call Rule_SelectInGrid");
      Assert.Contains("[0] key=6 AssetKey=6 ID=HY-600 Type=Water Hydrant", output);
      Assert.Contains("[1] key=7 AssetKey=7 ID=HY-601 Type=Water Hydrant", output);
      Assert.DoesNotContain("WV-700", output);
      Assert.EndsWith("closed /AssetManagementApplet/AssocAssetPopup.ascx", output.Trim());
    }

    /// <summary>The popup lists the types of the purchased licence families: behind the licence check none, so nothing can be chosen.</summary>
    [Fact]
    public void AssetTypePopupListsNoTypeBehindTheLicenceCheck()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetTypePopupApplet",
        "set ebDescription water",
        "call PerformSearch",
        "show gAssetType",
        "call OnSelect");
      Assert.Contains("gAssetType = 0 row(s)", output);
      Assert.DoesNotContain("key=14", output);
      Assert.DoesNotContain("closed ", output);
    }

    /// <summary>The asset lookup searches all assets by description (its type list holds no type behind the licence check) and hands the choice back.</summary>
    [Fact]
    public void AssetLookupSearchesAndSelects()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set _ctl0_uccSearchParams_SearchEdit_Description Fire%",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 1",
        "call SelectRecord");
      Assert.Contains("[1] key=111 gcAssetKey=111 gcAssetID=FH-111 gcAssetType=Fire Hydrant", output);
      // Active hydrants only: the dry hydrant expired in 2021.
      Assert.Contains("_ctl0_uccSearchGrid_gdSearch = 2 row(s)", output);
      Assert.DoesNotContain("FH-112", output);
      Assert.EndsWith("closed /AssetManagementApplet/AssetLookup/AssetLookup.ascx", output.Trim());
    }

    /// <summary>
    /// The lookup expires and activates an asset as the chosen type's component; behind the
    /// licence check no type can be chosen, so the dialogs close and the assets stay as they were.
    /// </summary>
    [Fact]
    public void AssetLookupExpiresAndActivatesNothingWithoutAType()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set _ctl0_uccSearchParams_SearchEdit_Description Fire%",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0 1",
        "call OnAssetExpire",
        "set ebExpiredBy E100",
        "set ebExpiredDate 2026-01-15",
        "call OnExpireConfirmOK");
      Assert.Contains("closed /AssetManagementApplet/../AssetManagementApplet/AssetExpireConfirm.aspx", output);
      Assert.Null(Welririx.Core.Data.DataStore.Find("Asset", "AssetKey", 111)["ExpireDate"]);

      output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set _ctl0_uccSearchParams_SearchEdit_Description Dry%",
        "set _ctl0_uccSearchParams_SearchCombo_ddbStatus Expired",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0",
        "call OnAssetActivate",
        "call OnConfirmOK");
      Assert.Contains("closed /AssetManagementApplet/../AssetManagementApplet/AssetActivateConfirm.aspx", output);
      Assert.NotNull(Welririx.Core.Data.DataStore.Find("Asset", "AssetKey", 112)["ExpireDate"]);
    }

    /// <summary>An unknown employee cannot expire assets: the dialog stays open with the message.</summary>
    [Fact]
    public void AssetLookupExpireRefusesUnknownEmployee()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set _ctl0_uccSearchParams_SearchEdit_Description Fire%",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0 1",
        "call OnAssetExpire",
        "set ebExpiredBy NOBODY",
        "call OnExpireConfirmOK");
      Assert.Contains("validation ebExpiredBy:", output);
      Assert.DoesNotContain("closed /AssetManagementApplet/../AssetManagementApplet/AssetExpireConfirm.aspx", output);
      Assert.Null(Welririx.Core.Data.DataStore.Find("Asset", "AssetKey", 110)["ExpireDate"]);
    }

    /// <summary>Associated parts: the part popup searches from the typed number and hands the chosen part back.</summary>
    [Fact]
    public void AssociatedPartPickedFromThePartPopup()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetAssocPartsApplet 6 true",
        "set ebPartNo HYD",
        "call OpenPartPopup@ebPartNo",
        "select sGrid 1",
        "call SelectRecord");
      Assert.Contains("sGrid = 2 row(s)", output);
      Assert.DoesNotContain("VLV-GT-08", output);
      Assert.EndsWith("closed /Inventory/Setup/PartPopup.aspx", output.Trim());
      Assert.DoesNotContain("error", output);
    }
  }
}
