using Xunit;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>An asset's detail records (J2), through the host.</summary>
  public class DetailRecords
  {
    [Fact]
    public void AssetTypeSetByKeyAnswersItsRecord()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetUsageAreaHistoryApplet 402 Welririx.AssetManagement.Asset true",
        "call OnUsageAreaPopup@gcUsageArea",
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.AverageMonthlyUsageTaskApplet",
        "set uccTask_ddAssetType 16",
        "call OnUnitTypePopup");
      Assert.Contains("[1] key=401 gcAssetKey=401 gcAssetID=UA-SOUTH", output);
      Assert.EndsWith("> call OnUnitTypePopup\nresult: Information", output.Trim().Replace("\r", ""));
    }

    [Fact]
    public void GeneratedWorkOrderListedWithItsActivity()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LookupScheduledMaintenanceApplet",
        "set ebUSMKey 400",
        "call PerformSearch",
        "select gdSearch 0",
        "call GenerateWorkOrders",
        "set theDateBox 2026-02-01",
        "call OnClickOK",
        "close",
        "close",
        "open Welririx.AssetManagement.AssetWorkOrdersApplet 2",
        "call PerformSearch");
      Assert.Contains("[0] key=604 gcWorkOrderNumber=604 gcActivity=FLUSH", output);
    }

    [Fact]
    public void TireAddedFromTheViewerIsListed()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 25",
        "call OnTiresAdd",
        "set ebPosition LR",
        "set ebInstUsage 100",
        "call OnSaveTires");
      Assert.EndsWith("[0] key=2 gcPosition=LR gcTireType= gcSize= gcInstalled= gcOdometer=100", output.Trim());
    }
  }
}
