using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>What a licence check hides stays out of reach: the host offers only what the window draws.</summary>
  public class LicenceChecks
  {
    /// <summary>The life history draws a box's Details button only with its licence: the call is offered with the argument of a drawn button only.</summary>
    [Fact]
    public void LifeHistoryDetailsOfABoxNotDrawnAreRefused()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 6",
        "call Rule_swpLifeHistory@TPViewer tpLifeHistory",
        "call OnLHDetailButtonClick ServiceRequests",
        "call OnLHDetailButtonClick Warranty").Replace("\r", "");
      Assert.Contains("> call OnLHDetailButtonClick ServiceRequests\nresult: Error 1: The window offers no command OnLHDetailButtonClick", output);
      Assert.DoesNotContain("LHServiceRequestDetail.aspx", output);
      Assert.Contains("> call OnLHDetailButtonClick Warranty\nresult: Information\nwindow /AssetManagementApplet/AssetWarrantiesPage.aspx", output);
    }

    /// <summary>The LOS project's activity column is hidden without the Work Management licence, so its popup is refused.</summary>
    [Fact]
    public void RuleOfAHiddenColumnIsRefused()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.CreateLOSProjectApplet",
        "call ActivityPopup@gdAssets");
      Assert.EndsWith("result: Error 1: The window offers no command ActivityPopup", output.Trim());
    }

    /// <summary>The browser's valuation node is added only with the Asset Valuation licence: the tree cannot be set to it.</summary>
    [Fact]
    public void TreeValueNotANodeOfTheTreeIsRefused()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetMainBrowserApplet",
        "set ebArea Maple",
        "call LoadTree",
        "set InfoTree VALUATION_140_135",
        "call GetDetailInfo");
      Assert.Contains("result: Error 1: Control InfoTree holds no node VALUATION_140_135", output);
      Assert.DoesNotContain("ebValuationDate", output);
    }
  }
}
