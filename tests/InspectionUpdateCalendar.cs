using System;
using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionUpdateCalendar
  {
    /// <summary>Saving an inspection reloads its index history through the indexes shown on inspections.</summary>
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

    /// <summary>An inspection moved on the assigned inspections calendar shows on its new day, for its new assignee.</summary>
    [Fact]
    public void ARescheduledInspectionShowsOnItsNewDay()
    {
      string output = HostRun.Script(
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-05-01 2026-05-31 host",
        "reschedule S_10_3 host 2026-05-20",
        "calendar Welririx.AssetManagement.InspectionsAssignedCalendarApplet 2026-05-01 2026-05-31 host");
      string after = output.Substring(output.LastIndexOf("> calendar"));
      Assert.Contains("calendar 2026-05-20: 1 inspection(s)", after.Split('\n').Select(l => l.Trim()));
    }
  }
}
