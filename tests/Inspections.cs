using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Inspections
  {
    [Fact]
    public void AssetInspectionsSearchByTypeAndListTypes()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetInspectionsApplet 60 10",
        "call OnInspectionSearch",
        "set ebInspectionType CCTV",
        "call OnInspectionSearch",
        "call OnInspectionTypePopupOpen");
      Assert.Contains("[1] key=3 gcInspectionKey=3 gcInspectionType=VISUAL", output);
      string filtered = output.Substring(output.LastIndexOf("> call OnInspectionSearch"));
      Assert.Contains("value gdSearch = 1 row(s)", filtered);
      Assert.Contains("[0] key=2 gcInspectionKey=2 gcInspectionType=CCTV", filtered);
      Assert.Contains("popup InspectionType: CCTV; VISUAL", output);
    }

    [Fact]
    public void AssetInspectionsOfAnotherAssetAreNotListed()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetInspectionsApplet 2 10",
        "call OnInspectionSearch");
      Assert.Contains("value gdSearch = 0 row(s)", output);
      Assert.DoesNotContain("gcInspectionKey=2", output);
    }

    [Fact]
    public void InspectionIndexPopupListsTheTypesIndexesAndHandsOneBack()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.InspectionIndexPopupApplet 10",
        "call DefaultSelectRule",
        "select gdResults 1",
        "call DefaultSelectRule");
      Assert.Contains("[1] key=OM gcIndexName=OM gcDesc=Operation and maintenance index", output);
      // Nothing selected: the popup stays open; once a row is picked it closes.
      string first = output.Substring(0, output.IndexOf("> select"));
      Assert.DoesNotContain("closed", first);
      Assert.Contains("closed /AssetManagementApplet/LOSCalculator/InspectionIndexLookup.aspx", output);
    }

    [Fact]
    public void InspectionIndexPopupOfATypeWithoutIndexesIsEmpty()
    {
      string output = HostRun.Script("open Welririx.AssetManagement.InspectionIndexPopupApplet 11");
      Assert.Contains("value gdResults = 0 row(s)", output);
    }
  }
}
