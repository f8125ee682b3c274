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
  }
}
