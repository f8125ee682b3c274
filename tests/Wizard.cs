/*
 * Checks the create asset wizard, the risk event and use permit detail applets, and how the
 * network browser handles a node it finds no type for. The permit tests split the transcript at
 * each search command so that each search's rows are checked on their own.
 */
using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Wizard
  {
    [Fact]
    public void CreateAssetWizardStoresTheAssetOnceItsIdIsGiven()
    {
      // The first completion has no ID and must be refused. The second gives PS-9, and asset 602
      // is then opened to read the stored asset.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetCreateApplet 16",
        "set ebUnitDesc \"North pump station\"",
        "call OnNextFromAddPage",
        "call OnAddingCompleted",
        "set ebID PS-9",
        "call OnAddingCompleted",
        "open Welririx.AssetManagement.AssetViewerApplet 602");
      // The add page path comes out with a relative step back into the same folder, and the
      // assertion expects it exactly.
      Assert.Contains("window /AssetManagementApplet/../AssetManagementApplet/AssetAddPage.aspx", output);
      Assert.Contains("validation ebID: A value is required.", output);
      Assert.Contains("closed /AssetManagementApplet/AssetCreateFinish.aspx", output);
      Assert.Contains("value ebAssetID = PS-9", output);
      Assert.Contains("value ebAssetDesc = North pump station", output);
    }

    [Fact]
    public void RiskEventsOfAnAssetShowTheirResultsAndAnUncalculatedEventShowsNone()
    {
      // Only the risk details window for key 253 is opened, and its grid must list two events.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LHAssetRiskEventDetailsApplet 253");
      Assert.Contains("window /AssetManagementApplet/LHAssetRiskEventDetails.aspx", output);
      Assert.Contains("gRiskManagement = 2 row(s)", output);
      Assert.Contains("[0] key=250 gcRiskEventKey=250 gcEventName=Pipe break gcFailreuDefn=Breaks under traffic load", output);
      Assert.Contains("gcPoFType=Age based gcTotalPoF=3.5 gcPoFMulti=1.5 gcPoFDescription=Likely", output);
      Assert.Contains("gcRiskScore=14 gcRiskCost=12000 gcRiskRating=Severe", output);
      Assert.Contains("[1] key=251 gcRiskEventKey=251 gcEventName=Joint leak", output);
      // Event 251 must show a total of 0, a multiplier of 1 and an empty description.
      Assert.Contains("gcTotalPoF=0 gcPoFMulti=1 gcPoFDescription= ", output);
      // No event with key 252 may appear in the grid.
      Assert.DoesNotContain("key=252", output);
    }

    [Fact]
    public void UsePermitsOfAnAssetFilteredByTypeAndPrimaryOnly()
    {
      // The searches run in turn with no filter, with type F*, and with primary permits only after
      // the type is cleared.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LHUsePermitDetailApplet 250",
        "call OnSearch",
        "set ebApplicationType F*",
        "call OnSearch",
        "set ebApplicationType \"\"",
        "set cbPrimaryOnly true",
        "call OnSearch");
      // Piece 0 holds the text before the first search. Pieces 1 to 3 hold the output of each
      // search in order.
      string[] searches = output.Split(new[] { "> call OnSearch" }, System.StringSplitOptions.None);
      // Before any search, the family list must show All.
      Assert.Contains("value ddbFamily = All", searches[0]);
      Assert.Contains("gdSearch = 4 row(s)", searches[1]);
      Assert.Contains("key=252 ApplicationKey=252 ApplicationNumber=U-2023-11", searches[1]);
      Assert.Contains("key=253 ApplicationKey=253 ApplicationNumber=U-2022-03", searches[1]);
      Assert.Contains("gdSearch = 1 row(s)", searches[2]);
      Assert.Contains("[0] key=251 ApplicationKey=251 ApplicationNumber=B-2024-07", searches[2]);
      Assert.Contains("gdSearch = 2 row(s)", searches[3]);
      Assert.DoesNotContain("key=252", searches[3]);
    }

    [Fact]
    public void UsePermitCodesMatchExactlyUnlessAWildcardEndsThem()
    {
      // A wildcard inside the code, an exact code, and a code with a leading wildcard are searched
      // in turn.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LHUsePermitDetailApplet 250",
        "set ebStatus clo%sed",
        "call OnSearch",
        "set ebStatus closed",
        "call OnSearch",
        "set ebStatus %ED",
        "call OnSearch");
      string[] searches = output.Split(new[] { "> call OnSearch" }, System.StringSplitOptions.None);
      // The code with an inner wildcard must produce no grid, while "closed" must match two rows
      // and "%ED" three.
      Assert.DoesNotContain("row(s)", searches[1]);
      Assert.Contains("gdSearch = 2 row(s)", searches[2]);
      Assert.Contains("gdSearch = 3 row(s)", searches[3]);
    }

    /// <summary>The network browser draws the types of the purchased families: behind the licence check it finds no type for its node and stops.</summary>
    [Fact]
    public void NetworkBrowserFindsNoTypeBehindTheLicenceCheck()
    {
      // Expanding node 251 must show an error box and must not populate the node.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetNetworkBrowserApplet 251",
        "call OnExpandNodeRule 251");
      Assert.Contains("window /AssetManagementApplet/AssetNetworkBrowser.aspx", output);
      Assert.Contains("error box: NullReferenceException", output);
      Assert.DoesNotContain("populate 251", output);
    }
  }
}
