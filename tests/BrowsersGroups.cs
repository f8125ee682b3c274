using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class BrowsersGroups
  {
    const string Browser = "open Welririx.AssetManagement.AssetMainBrowserApplet";

    [Fact]
    public void SearchTreeAndNetworkConnectionsArePrintedWithTheirNodes()
    {
      string output = HostRun.Script(
        Browser,
        "set ebArea North",
        "call LoadTree",
        "open Welririx.AssetManagement.AssetNetworkBrowserApplet 251",
        "call OnExpandNodeRule 251");
      Assert.Contains("[16_20_1_Root \"North pump station \" [Pump_16_20_1_Root_Root_20 \"Pump\" [17_21_2_Root \"Pump one \", 17_22_2_Root \"Pump two \"]]]", output);
      Assert.Contains("populate 251 with 3 connection(s): down 254 \"VLV-251 to VLV-252\" - 252, down 255 \"VLV-251 to VLV-252 (line 2)\" - 252, up 253 \"HY-250 to VLV-251\" - 250", output);
    }
  }
}
