using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>Performance indicators and condition indexes (J3), segment definitions and event names (J15), through the host.</summary>
  public class IndicatorsSegments
  {
    [Fact]
    public void ViewerListsTheIndicatorAddedFromIt()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 2",
        "call Rule_swpPerfIndicators@tpPerfInds tpPerfInds",
        "call OnPerfIndsAdd",
        "set ebIndicator FLOW",
        "set ebUOM GPM",
        "set ebLowValue 10",
        "set ebHighValue 50",
        "set ebActivity \"\"",
        "set ebStandardWorkOrder \"\"",
        "call OnSavePerfInds");
      Assert.Contains("tab tpPerfInds /AssetManagementApplet/../AssetManagementApplet/InfoViewer_PerfInds.ascx", output);
      Assert.EndsWith("[0] key=2 gcCode=FLOW gcUOM=GPM gcLowest=10 gcHighest=50", output.Trim());
    }
  }
}
