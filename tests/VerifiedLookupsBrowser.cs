/*
 * Checks that zooming into a main from the network browser opens the asset viewer with that main's
 * description.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class VerifiedLookupsBrowser
  {
    [Fact]
    public void ZoomFromTheNetworkBrowserOpensTheViewerOfTheMainsType()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetNetworkBrowserApplet 135",
        "call OnZoomMainRule 136");
      // Checks start at the zoom command, so the viewer window that the browser opened first
      // cannot satisfy them.
      string zoom = output.Substring(output.IndexOf("> call OnZoomMainRule"));
      Assert.Contains("window /AssetManagementApplet/AssetViewer.aspx", zoom);
      Assert.Contains("value ebAssetDesc = Parallel main on Maple from HY-600 to WV-700", zoom);
    }
  }
}
