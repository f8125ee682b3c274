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
  }
}
