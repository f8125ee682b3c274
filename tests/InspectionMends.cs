using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionMends
  {
    [Fact]
    public void InspectionTypePopupListsTheTypesAndHandsTheChosenOneBack()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.InspectionTypePopupApplet 10",
        "set SearchEdit_ebInspectionType CCTV",
        "call PerformSearch",
        "select gdSearch 0",
        "call SelectRecord");
      Assert.Contains("[1] key=3 INSPTYPEKEY=3 INSPTYPE=VISUAL", output);
      string filtered = output.Substring(output.LastIndexOf("> call PerformSearch"));
      Assert.Contains("value gdSearch = 1 row(s)", filtered);
      Assert.Contains("[0] key=2 INSPTYPEKEY=2 INSPTYPE=CCTV", filtered);
      Assert.DoesNotContain("Error", output);
      Assert.Contains("closed /AssetManagementApplet/Inspections/InspectionTypePopup.ascx", output);
    }
  }
}
