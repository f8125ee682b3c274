using System;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The asset info viewer (J7): its tabs, the life history summary, log entries.</summary>
  public class InfoViewer
  {
    [Fact]
    public void NewLogEntryStartsTodayByTheSignedInUser()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 5",
        "call OnAssetLogsAdd");
      Assert.Contains("value ebFromDate = " + DateTime.Today.ToString("yyyy-MM-dd"), output);
      Assert.Contains("value ebLoggedBy = host", output);
    }

    [Fact]
    public void DuplicateStoresACopyUnderTheNewId()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 6",
        "call OnDuplicateAsset",
        "set ebID HY-6C",
        "call OnNextFromCreateAsset",
        "call OnNextFromAddPage",
        "call OnAddingCompleted",
        "open Welririx.AssetManagement.AssetViewerApplet 602");
      Assert.Contains("window /AssetManagementApplet/AssetCreate.aspx\nvalue ebID = \nvalue ebUnitDesc = Hydrant at Pine and 2nd", output.Replace("\r", ""));
      Assert.Contains("> open Welririx.AssetManagement.AssetViewerApplet 602\nresult: Information\nwindow /AssetManagementApplet/AssetViewer.aspx\nvalue ebAssetID = HY-6C\nvalue ebAssetDesc = Hydrant at Pine and 2nd\n", output.Replace("\r", ""));
    }
  }
}
