using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class InspectionsSchedules
  {
    [Fact]
    public void BulkUpdateCompletesTheSelectedInspections()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainLookupServiceInspApplet",
        "set ebAssetID WM-502",
        "call PerformSearch",
        "select gLookupInsp 0 1",
        "call OnBulkUpdateInspections",
        "call SwapRule_Information tpInfo",
        "set completedDateEditBox 2026-10-01",
        "call OnSaveInspections");
      Assert.Contains("message box (Information): 2 inspection(s) updated.", output);
      Assert.Contains("[0] key=2 ServiceInspection.InspectionNumber=2 ServiceInspection.InspectionType.InspectionType=CCTV ServiceInspection.Asset.ID=WM-502 ServiceInspection.CompletedDateTime=2026-10-01", output);
      Assert.EndsWith("[1] key=3 ServiceInspection.InspectionNumber=3 ServiceInspection.InspectionType.InspectionType=VISUAL ServiceInspection.Asset.ID=WM-502 ServiceInspection.CompletedDateTime=2026-10-01", output.Trim());
    }

    [Fact]
    public void LookupHandsBackTheSelectedRow()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.Water.WaterMainLookupServiceInspApplet",
        "set ebAssetID WM-502",
        "call PerformSearch",
        "select gLookupInsp 1",
        "call OnSelect");
      Assert.DoesNotContain("Select a record first.", output);
      Assert.EndsWith("closed /AssetManagementApplet/Inspections/LookupServiceInsp.ascx", output.Trim());
    }

    [Fact]
    public void AnAssetsInspectionSchedulesAreListed()
    {
      string output = HostRun.Script("open Welririx.AssetManagement.AssetInspectionSchedulesApplet 60 10 true");
      Assert.Contains("[0] key=2 gcInspKey=2 gcInspType=CCTV gcScheduledDate=2026-11-15 gcInterval=6 gcIntervalUOM=M gcCompletedDate=2026-05-15 gcExpireDate=", output);
      Assert.Contains("[0] key=2 gcGroupInspSchedKey=2 gcAssetGroup=CEDAR-MAINS gcAssetType=Water Main gcGroupInspType=VISUAL", output);
    }

    [Fact]
    public void AnOpenInspectionShowsNoCompletedDate()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetInspectionsApplet 60 10",
        "call OnInspectionSearch");
      Assert.EndsWith("[1] key=3 gcInspectionKey=3 gcInspectionType=VISUAL gcInspectionTypeInt=0 gcCompletedDate=", output.Trim());
    }
  }
}
