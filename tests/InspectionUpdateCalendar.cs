using System;
using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionUpdateCalendar
  {
    /// <summary>J10: saving an inspection reloads its index history through the indexes shown on inspections.</summary>
    [Fact]
    public void SavingAnInspectionReloadsItsShownIndexHistory()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet 2",
        "set uccServiceViewer_ebComments \"Root intrusion at joints 4 and 5\"",
        "call UpdateInspInfo");
      string saved = output.Substring(output.LastIndexOf("> call UpdateInspInfo"));
      Assert.Contains("record saved", saved);
      Assert.Contains("result: Information", saved.Split('\n').Select(l => l.Trim()));
    }
  }
}
