using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Browser
  {
    /// <summary>Search the asset tree, show a pump's detail pane, run its menu action.</summary>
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

    /// <summary>A search with no criteria asks for some; the tree then holds no node to set, and the pane stays blank.</summary>
    [Fact]
    public void EmptySearchAndUnknownNode()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetMainBrowserApplet",
        "call LoadTree",
        "set InfoTree 99_5_1_Root",
        "call GetDetailInfo");
      Assert.Contains("Enter at least one search criterion.", output);
      Assert.Contains("result: Error 1: Control InfoTree holds no node 99_5_1_Root", output);
      Assert.EndsWith("view informationContainer /AssetManagementApplet/AssetBrowser/AssetNoInfo.ascx", output.Trim());
    }

    /// <summary>A log entry for an asset, its type picked from the generic search of log types, is stored.</summary>
    [Fact]
    public void AddLogEntry()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLogEntryApplet 2",
        "call ebLogTypeCode_OnPopup",
        "select sGrid 1",
        "call SelectRecord",
        "set ebFromDate 2026-02-01",
        "set HTMLComments1 \"Main repaired\"",
        "call LogSaveRule");
      Assert.Contains("value ebLogTypeCode = REPR", output);
      Assert.Contains("closed /AssetManagementApplet/CreateLogEntry.aspx", output);
      var row = Welririx.Core.Data.DataStore.Table("AssetLog").Single(r => (string) r["Comments"] == "Main repaired");
      Assert.Equal("REPR", row["LogType"]);
      Assert.Equal("host", row["AddedBy"]);
    }

    /// <summary>A log entry window opened without keys stores its entry too.</summary>
    [Fact]
    public void AddLogEntryOpenedWithoutKeys()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLogEntryApplet",
        "call ebLogTypeCode_OnPopup",
        "select sGrid 1",
        "call SelectRecord",
        "set ebFromDate 2026-02-01",
        "set HTMLComments1 \"Gate checked\"",
        "call LogSaveRule");
      Assert.Contains("closed /AssetManagementApplet/CreateLogEntry.aspx", output);
      Assert.Single(Welririx.Core.Data.DataStore.Table("AssetLog").Where(r => (string) r["Comments"] == "Gate checked"));
    }

    /// <summary>A log entry needs its type: the window stays open with the message.</summary>
    [Fact]
    public void LogEntryWithoutType()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLogEntryApplet 2",
        "set ebFromDate 2026-02-01",
        "call LogSaveRule");
      Assert.Contains("validation ebLogTypeCode: A value is required.", output);
      Assert.DoesNotContain("closed", output);
    }

    /// <summary>Life history: an asset joins a group once only and leaves it again; its service requests filter by type and date.</summary>
    [Fact]
    public void LifeHistoryGroupsAndServiceRequests()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LHAssetGroupsDetailsApplet 2",
        "call AddAssetGroups",
        "call PerformSearch",
        "select gdSearch 2",
        "call OnSelect",
        "call AddAssetGroups",
        "call PerformSearch",
        "select gdSearch 2",
        "call OnSelect",
        "delete gridAssetGroups 0",
        "call DeleteAssetGroups",
        "show gridAssetGroups");
      Assert.Contains("[1] key=201 gcGroupKey=201 gcGroupID=FLUSH-2026", output);
      Assert.DoesNotContain("[2] key=201 gcGroupKey=201 gcGroupID=", output);
      Assert.EndsWith("[0] key=201 gcGroupKey=201 gcGroupID=FLUSH-2026 gcDescription=Flushing program 2026 gcOrder=1", output.Trim());

      output = HostRun.Script(
        "open Welririx.AssetManagement.LHServiceRequestDetailApplet 2",
        "set ebRequestType LEAK",
        "call OnSearch",
        "set ebRequestType NOPE",
        "call OnSearch",
        "set ebRequestType \"\"",
        "set srCalledDateRange \"2026-02-01|\"",
        "call OnSearch");
      Assert.Contains("[0] key=200 gcServiceRequestNumber=200 gcServiceRequestType=LEAK", output);
      Assert.Contains("validation ebRequestType: No service request type has this code.", output);
      Assert.Contains("[0] key=201 gcServiceRequestNumber=201 gcServiceRequestType=PRESS", output);
      Assert.DoesNotContain("gcServiceRequestNumber=202", output);
    }

    /// <summary>A called date that is not a date is answered with a validation message.</summary>
    [Fact]
    public void ServiceRequestSearchAnswersATextThatIsNoDate()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LHServiceRequestDetailApplet 2",
        "set srCalledDateRange \"2026-02-01|soon\"",
        "call OnSearch");
      Assert.Contains("validation srCalledDateRange: Enter a valid date.", output);
      Assert.Contains("[0] key=201 gcServiceRequestNumber=201 gcServiceRequestType=PRESS", output);
      Assert.DoesNotContain("error box", output);
    }
  }
}
