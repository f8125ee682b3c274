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

    [Fact]
    public void AssociateAssetPopupStatusKeepsActiveAndExpiredApart()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssocAssetPopupApplet 10",
        "call PerformSearch",
        "show gAssetPopup",
        "set ddbAssetStatus Expired",
        "call PerformSearch",
        "show gAssetPopup");
      // What each show printed, up to the next event.
      string[] parts = output.Split(new[] { "> show gAssetPopup" }, System.StringSplitOptions.None);
      for (int i = 1; i < parts.Length; i++)
        parts[i] = parts[i].Split(new[] { "\n> " }, System.StringSplitOptions.None)[0];
      Assert.Contains("gAssetPopup = 2 row(s)", parts[1]);
      Assert.DoesNotContain("HY-601", parts[1]);
      Assert.DoesNotContain("WM-500", parts[1]);
      Assert.Contains("gAssetPopup = 1 row(s)", parts[2]);
      Assert.Contains("key=7 AssetKey=7 ID=HY-601", parts[2]);
    }

    [Fact]
    public void AssetTypePopupListsOnlyLicensedTypesAndFiltersByDescription()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetTypePopupApplet",
        "set ebDescription water",
        "call PerformSearch",
        "show gAssetType",
        "call OnSelect",
        "select gAssetType 2",
        "call OnSelect");
      Assert.DoesNotContain("Water Meter", output);
      Assert.Contains("[2] key=14 AssetType.AssetType=14 AssetType.Description=Water Valve", output);
      Assert.DoesNotContain("Street Light", output.Substring(output.IndexOf("> show gAssetType")));
      Assert.EndsWith("closed /AssetManagementApplet/AssetTypePopupPage.ascx", output.Trim());
      Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(output, "closed ").Count);
    }

    /// <summary>J5: the asset lookup searches all assets by description, then a type's assets, and hands the choice back.</summary>
    [Fact]
    public void AssetLookupSearchesAndSelects()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set _ctl0_uccSearchParams_SearchEdit_Description Fire%",
        "call PerformSearch",
        "set SearchCombo_ddbAssetType Water/WaterHydrant/110",
        "call OnAssetTypeSelect",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 1",
        "call SelectRecord");
      Assert.Contains("[1] key=111 gcAssetKey=111 gcAssetID=FH-111 gcAssetType=Fire Hydrant", output);
      Assert.Contains("view _ctl0_uccSearchGrid /AssetManagementApplet/AssetLookup/Water/WaterHydrant_Grid.ascx", output);
      // Active hydrants only: the dry hydrant expired in 2021.
      Assert.Contains("_ctl0_uccSearchGrid_gdSearch = 2 row(s)", output);
      Assert.DoesNotContain("FH-112", output);
      Assert.EndsWith("closed /AssetManagementApplet/AssetLookup/AssetLookup.ascx", output.Trim());
    }

    /// <summary>J5: an asset is expired from the lookup by a known employee, then activated again.</summary>
    [Fact]
    public void AssetLookupExpiresAndActivates()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set SearchCombo_ddbAssetType Water/WaterHydrant/110",
        "call OnAssetTypeSelect",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 1",
        "call OnAssetExpire",
        "set ebExpiredBy E100",
        "set ebExpiredDate 2026-01-15",
        "call OnExpireConfirmOK");
      var asset = Welririx.Core.Data.DataStore.Find("Asset", "AssetKey", 111);
      Assert.Equal(new System.DateTime(2026, 1, 15), System.Convert.ToDateTime(asset["ExpireDate"]));
      Assert.Equal(2, Welririx.Core.Converter.CastToInt(asset["ExpiredBy"]));
      Assert.Contains("closed /AssetManagementApplet/../AssetManagementApplet/AssetExpireConfirm.aspx", output);

      output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set SearchCombo_ddbAssetType Water/WaterHydrant/110",
        "call OnAssetTypeSelect",
        "set _ctl0_uccSearchParams_SearchCombo_ddbStatus Expired",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0",
        "call OnAssetActivate",
        "call OnConfirmOK");
      Assert.Contains("[0] key=112", output);
      asset = Welririx.Core.Data.DataStore.Find("Asset", "AssetKey", 112);
      Assert.Null(asset["ExpireDate"]);
    }

    /// <summary>An unknown employee cannot expire an asset: the dialog stays open with the message.</summary>
    [Fact]
    public void AssetLookupExpireRefusesUnknownEmployeeAndExpiredAsset()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set SearchCombo_ddbAssetType Water/WaterHydrant/110",
        "call OnAssetTypeSelect",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0",
        "call OnAssetExpire",
        "set ebExpiredBy NOBODY",
        "call OnExpireConfirmOK");
      Assert.Contains("validation ebExpiredBy:", output);
      Assert.DoesNotContain("closed /AssetManagementApplet/../AssetManagementApplet/AssetExpireConfirm.aspx", output);
      Assert.Null(Welririx.Core.Data.DataStore.Find("Asset", "AssetKey", 110)["ExpireDate"]);

      output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set SearchCombo_ddbAssetType Water/WaterHydrant/110",
        "call OnAssetTypeSelect",
        "set _ctl0_uccSearchParams_SearchCombo_ddbStatus Expired",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0",
        "call OnAssetExpire");
      Assert.Contains("message box: Asset is already expired", output);
      Assert.DoesNotContain("AssetExpireConfirm.aspx", output);
    }

    /// <summary>J2 (associated parts): the part popup searches from the typed number and hands the chosen part back.</summary>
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
