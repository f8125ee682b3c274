using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Browser
  {
    /// <summary>J6: search the asset tree, show a pump's detail pane, run its menu action.</summary>
    [Fact]
    public void SearchShowDetailAndRunMenu()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetMainBrowserApplet",
        "set ebArea North",
        "call LoadTree",
        "set InfoTree 17_21_2_Root",
        "call GetDetailInfo",
        "call MenuAction Warranties");
      Assert.Contains("tree InfoTree: root 1_Assets_0_Root \"Assets\"", output);
      Assert.Contains("value informationContainer_ebDescription", output);
      Assert.Contains("window /AssetManagementApplet/AssetWarrantiesPage.aspx", output);
    }

    /// <summary>A search with no criteria asks for some; a node of a type the configuration lacks shows the blank pane.</summary>
    [Fact]
    public void EmptySearchAndUnknownNode()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetMainBrowserApplet",
        "call LoadTree",
        "set InfoTree 99_5_1_Root",
        "call GetDetailInfo");
      Assert.Contains("Enter at least one search criterion.", output);
      Assert.EndsWith("view informationContainer /AssetManagementApplet/AssetBrowser/AssetNoInfo.ascx", output.Trim());
    }
  }
}
