using System.Linq;
using Xunit;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>The browser's and the platform's events that the host feeds the pages (issue 5).</summary>
  public class HostEvents
  {
    /// <summary>A row added to a window's grid reaches the applet's protected handler with its date cell typed; the open area entry is closed.</summary>
    [Fact]
    public void GridRowAddedReachesTheAppletsHandler()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageAreaHistoryApplet 402 Welririx.AssetManagement.Asset true",
        "add gAreaHist gcUsageArea=UA-NORTH gcInstalled=2026-03-01");
      Assert.Contains("[0] key=402 gcAreaHistoryKey=402 gcUsageArea=UA-NORTH gcInstalled=2026-03-01", output);
      Assert.Contains("[1] key=401 gcAreaHistoryKey=401 gcUsageArea=UA-SOUTH gcInstalled=2025-06-30 gcRemoved=2026-03-01", output);
      Assert.Equal(3, DataStore.Table("UsageAreaHistory").Count(r => DataStore.Get(r, "Asset").ToString() == "402"));
    }
  }
}
