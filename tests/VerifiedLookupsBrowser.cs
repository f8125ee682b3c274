using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class VerifiedLookupsBrowser
  {
    [Fact]
    public void TypeLookupListsOnlyTheAssetsOfItsTypeTable()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set SearchCombo_ddbAssetType Water/WaterValve/14",
        "call OnAssetTypeSelect",
        "set _ctl0_uccSearchParams_SearchCombo_ddbStatus All",
        "call PerformSearch",
        "set SearchCombo_ddbAssetType Water/WaterMain/10",
        "call OnAssetTypeSelect",
        "set _ctl0_uccSearchParams_SearchCombo_ddbStatus All",
        "call PerformSearch",
        "set SearchCombo_ddbAssetType Storm/StormMain/30",
        "call OnAssetTypeSelect",
        "call PerformSearch");
      Assert.Contains("value _ctl0_uccSearchGrid_gdSearch = 1 row(s)\n  [0] key=144 gcAssetKey=144 gcAssetID=SD-144", output);
      Assert.Contains("value _ctl0_uccSearchGrid_gdSearch = 1 row(s)\n  [0] key=8 gcAssetKey=8 gcAssetID=WV-700", output);
      Assert.Contains("value _ctl0_uccSearchGrid_gdSearch = 4 row(s)", output);
      Assert.Contains("[1] key=9 gcAssetKey=9 gcAssetID=WM-501", output);
      Assert.DoesNotContain("gcAssetID= ", output);
    }

    [Fact]
    public void ZoomFromTheNetworkBrowserOpensTheViewerOfTheMainsType()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetNetworkBrowserApplet 135",
        "call OnZoomMainRule 136");
      string zoom = output.Substring(output.IndexOf("> call OnZoomMainRule"));
      Assert.Contains("window /AssetManagementApplet/AssetViewer.aspx", zoom);
      Assert.Contains("value ebAssetDesc = Parallel main on Maple from HY-600 to WV-700", zoom);
    }

    [Fact]
    public void HydrantsNetworkBrowserHidesTheGroupActionsOfTheWaterFamily()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetNetworkBrowserApplet 6",
        "call RuleInspForUS");
      Assert.Contains("action button btnAction shown, command ActionGIUpstream hidden", output);
      Assert.Contains("Error 1: The window offers no command RuleInspForUS", output);
    }
  }
}
