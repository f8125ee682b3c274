using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class PickersLookup
  {
    const string Schedule = "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet ";
    const string Picker = "AssetControl1_UCC_AssetControl1_SearchEdit_";

    [Fact]
    public void EachPickerKindOpensItsViewAndItsPopupFindsTheAsset()
    {
      string output = HostRun.Script(
        Schedule + "140",
        "set " + Picker + "ebParallelLineNumber B",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        Schedule + "140",
        "show ebAssetKey",
        "close",
        Schedule + "139",
        "call Rule_PopupSelected@" + Picker + "ebSegmentID",
        "close",
        "close",
        Schedule + "137",
        "call Rule_PopupSelected@" + Picker + "ebID",
        "close",
        "close",
        Schedule + "138",
        "call Rule_PopupSelected@" + Picker + "ebID");
      Assert.Contains("ebAssetKey = 141", output);
      Assert.Contains("modal window /AssetManagementApplet/AssetControl/AssetControlLookup_StreetSegment.ascx", output);
      Assert.Contains("[0] key=139 gcAssetKey=139 gcAssetID=SS-139 gcAssetID2=SS-239", output);
      Assert.Contains("modal window /AssetManagementApplet/AssetControl/AssetControlLookup_Linear.ascx", output);
      Assert.Contains("[0] key=137 gcAssetKey=137 gcAssetID=RD-137", output);
      Assert.Contains("[0] key=138 gcAssetKey=138 gcAssetID=BLD-138", output);
      Assert.DoesNotContain("No view", output);
    }

    [Fact]
    public void WaterMainPickerTakesTheMainWithItsParallelLine()
    {
      string output = HostRun.Script(
        Schedule + "135",
        "set " + Picker + "ebParallelLineNumber B",
        "set CheckBox2 true",
        "call DefaultUpdateRule",
        "close",
        Schedule + "135",
        "show ebAssetKey");
      Assert.Contains("set AssetControl1typecodeEB = \"10\"", output);
      Assert.Contains("value " + Picker + "ebMainAsset2 = WV-700", output);
      Assert.EndsWith("ebAssetKey = 136", output.Trim());
    }

    [Fact]
    public void ExpiredStatusOfThePopupListsOnlyExpiredAssets()
    {
      string output = HostRun.Script(
        Schedule + "401",
        "call Rule_PopupSelected@" + Picker + "ebID",
        "set SearchCombo_ddbStatus Expired",
        "call PerformSearch");
      string expired = output.Substring(output.LastIndexOf("value gdSearch"));
      Assert.Contains("value gdSearch = 1 row(s)", expired);
      Assert.Contains("gcAssetID=HY-601", expired);
    }
  }
}
