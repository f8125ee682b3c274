/*
 * Checks pickers whose asset type comes from the picker's component: the picker sets the type code
 * field, its lookup lists Active assets of that type and then, with the status filter set to
 * Expired, the expired ones, and finally a typed ID is saved. LookupAndTypedID runs the whole
 * script for one schedule, and the two tests differ only in schedule, pattern and ID.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class AssetTypeComponents
  {
    const string Schedule = "open Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet ";
    const string Picker = "AssetControl1_UCC_AssetControl1_SearchEdit_ebID";

    /// <summary>
    /// The picker of a schedule's asset, whose type is the one naming the picker's component: its
    /// lookup (Active, then Expired), then another ID typed into it and the schedule saved.
    /// </summary>
    static string LookupAndTypedID(int schedule, string pattern, string otherId)
    {
      // Carriage returns are removed so that the asserts can join expected lines with \n on any
      // platform.
      return HostRun.Script(
        Schedule + schedule,
        "set " + Picker + " " + pattern,
        "call Rule_PopupSelected@" + Picker,
        "set SearchCombo_ddbStatus Expired",
        "call PerformSearch",
        "close",
        "set " + Picker + " " + otherId,
        "call DefaultUpdateRule",
        "close",
        Schedule + schedule,
        "show ebAssetKey").Replace("\r", "");
    }

    [Fact]
    public void WaterNodePickerFindsItsTypeListsActiveOrExpiredNodesAndTakesATypedID()
    {
      string output = LookupAndTypedID(350, "WN-%", "WN-561");
      // The type code arrives as a set command, which CmdSetControlValue prints with its value in
      // quotes.
      Assert.Contains("set AssetControl1typecodeEB = \"2301\"", output);
      Assert.Contains("\"Water Node Lookup\"", output);
      // The Active search lists two nodes; only the start of the second row is matched.
      Assert.Contains("gdSearch = 2 row(s)\n  [0] key=560 gcAssetKey=560 gcAssetID=WN-560 gcDescription=Node at Oak and 1st\n  [1] key=561 ", output);
      // The Expired search lists only the old node, and the typed WN-561 is what ends up saved.
      Assert.Contains("gdSearch = 1 row(s)\n  [0] key=562 gcAssetKey=562 gcAssetID=WN-562 gcDescription=Old node at Oak and 3rd", output);
      Assert.EndsWith("ebAssetKey = 561", output.Trim());
    }

    [Fact]
    public void AgencySimpleAssetPickerFindsItsTypeByTheMonikerItsComponentAnswersTo()
    {
      string output = LookupAndTypedID(359, "PB-%", "PB-143");
      Assert.Contains("set AssetControl1typecodeEB = \"40\"", output);
      // Park benches follow the same path, with type code 40: two active benches, then only PB-587
      // under Expired.
      Assert.Contains("gdSearch = 2 row(s)\n  [0] key=142 gcAssetKey=142 gcAssetID=PB-142 gcDescription=Park bench at Maple park\n  [1] key=143 ", output);
      Assert.Contains("gdSearch = 1 row(s)\n  [0] key=587 gcAssetKey=587 gcAssetID=PB-587 gcDescription=Old park bench at Maple gate", output);
      Assert.EndsWith("ebAssetKey = 143", output.Trim());
    }
  }
}
