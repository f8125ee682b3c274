/*
 * Runs asset detail applets by passing HostRun.Script one line per step (open, set, call, close,
 * show) and checking the text it returns. Each test builds records, tries a save that must be
 * refused, and then checks both the refusal and the records left afterwards. A refusal is matched
 * as "validation <control>: <message>", which is the text CmdSetValidationMsg.ToString prints, so
 * a changed message or control id breaks the test. Asserts that use EndsWith on the trimmed output
 * also fix which line is printed last.
 */
using System.Linq;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class AssetDetails
  {
    [Fact]
    public void ContactsAddRefuseDuplicateAndUnknownContactThenUpdate()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetContactsApplet 2",
        "call OnContactAdd",
        "set uccInformation_ebContactKey 2",
        "set ebCapacity OWNER",
        "call OnSaveContact",
        "call OnContactAdd",
        "set uccInformation_ebContactKey 2",
        "set ebCapacity OWNER",
        "call OnSaveContact",
        "set uccInformation_ebContactKey 9",
        "call OnSaveContact",
        "close",
        "call OnContactUpd 2",
        "set ebCapacity OPER",
        "call OnSaveContact");
      // The second OnSaveContact repeats contact 2 as OWNER and is refused on ebCapacity; the
      // third changes only the key to 9 and is refused on the key field instead.
      Assert.Contains("validation ebCapacity: The asset already has this contact in this capacity.", output);
      Assert.Contains("validation uccInformation_ebContactKey: No contact has this key.", output);
      // Only one row remains, and it has the capacity from the update of contact 2, so neither
      // refused save added a row.
      Assert.Contains("[0] key=2 Contact=2 Capacity=OPER", output);
      Assert.DoesNotContain("[1]", output);
    }

    [Fact]
    public void LightBracketUpdateKeepsItsNumberButAnotherBracketsNumberIsRefused()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.LightBracketApplet 4",
        "set ebBracket B1",
        "call OnSaveLightBracket",
        "open Welririx.AssetManagement.LightBracketApplet 4",
        "set ebBracket B2",
        "call OnSaveLightBracket",
        "open Welririx.AssetManagement.LightBracketApplet 4 2",
        "set ebMountingHeight 8",
        "call OnSaveLightBracket",
        "open Welririx.AssetManagement.LightBracketApplet 4 3",
        "set ebBracket B1",
        "call OnSaveLightBracket");
      // Three saves succeed and each prints a closed line: the add of B1, the add of B2, and the
      // open with the extra argument 2, which changes only the mounting height.
      Assert.Equal(3, output.Split('\n').Count(l => l.StartsWith("closed /AssetManagementApplet/LightBracketSetup.aspx")));
      // The fourth save sets B1 on the bracket opened with 3 and is refused; because no closed
      // line follows it, the refusal is the last line printed.
      Assert.EndsWith("validation ebBracket: The street light already has a bracket with this number.", output.Trim());
    }

    [Fact]
    public void TireAtATakenPositionIsRefusedAndAnUpdateShowsTheTiresOwnUsage()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetTiresApplet 25 12000",
        "set ebPosition LF",
        "set ebPreUsage 500",
        "set ebInstUsage 10000",
        "call OnSaveTires",
        "open Welririx.AssetManagement.AssetTiresApplet 25 12000",
        "set ebPosition LF",
        "call OnSaveTires",
        "close",
        "open Welririx.AssetManagement.AssetTiresApplet 25 2 12000",
        "show ebTotalUsg");
      // A second tire at LF on asset 25 is refused, and that applet is then closed by the script.
      Assert.Contains("validation ebPosition: The asset already has a tire at this position.", output);
      // 2500 matches the reading 12000, less the install reading 10000, plus the earlier usage 500
      // of the tire opened with 2.
      Assert.EndsWith("ebTotalUsg = 2500", output.Trim());
    }

    [Fact]
    public void FuelUsageUpdateShowsAverageSincePreviousFillAndDeleteRemovesTheRow()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetFuelUsagesApplet 25 MI",
        "call OnFuelAdd",
        "set ebDateFilled 2026-01-10",
        "set ebUnits 20",
        "set ebTotalUsage 1000",
        "call OnSaveFuelUsage",
        "call OnFuelAdd",
        "set ebDateFilled 2026-01-20",
        "set ebUnits 25",
        "set ebTotalUsage 1500",
        "call OnSaveFuelUsage",
        "call OnFuelUpdate 3",
        "show ebAveUsg",
        "close",
        "delete gFuelUsage 0",
        "call OnFuelDelete",
        "show gFuelUsage");
      // 20 matches (1500 - 1000) / 25, which is the usage between the two fills divided by the
      // units of the later fill, key 3, that is being updated.
      Assert.Contains("ebAveUsg = 20", output);
      // Deleting grid row 0 removes the first fill and leaves only key 3; the expected text puts
      // Environment.NewLine between the count and the row line.
      Assert.EndsWith("gFuelUsage = 1 row(s)" + System.Environment.NewLine + "  [0] key=3 Filled=2026-01-20 Units=25 TotalUsage=1500", output.Trim());
    }

    [Fact]
    public void FailuresListOnlyFailureWorkOrdersAndWorkOrdersSearchByActivity()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetFailuresApplet 600",
        "open Welririx.AssetManagement.AssetWorkOrdersApplet 600",
        "set ebActivity FL",
        "call PerformSearch");
      // The failures grid of asset 600 lists two rows, and work order 602 is not among them.
      Assert.Contains("value gFailures = 2 row(s)", output);
      Assert.DoesNotContain("gcWorkNum=602", output);
      Assert.Contains("value EB10YrFailure = 2", output);
      // The search for activity FL returns only 602, which is listed with activity FLUSH and its
      // two dates.
      Assert.EndsWith("value gdSearch = 1 row(s)" + System.Environment.NewLine + "  [0] key=602 gcWorkOrderNumber=602 gcActivity=FLUSH gcInitiatedDateTime=2026-01-05 gcCompletedDateTime=2026-01-06", output.Trim());
    }

    [Fact]
    public void NewLocationEndsTheCurrentStayAndAPositionBeyondTheAddressIsRefused()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLocationHistoryApplet 600 17 Welririx.AssetManagement.Asset",
        "call OnAddLocationHistory",
        "set AddressControl1 600",
        "set EBPosition 2",
        "set EBInstalled 2020-01-01",
        "call OnLocationHistoryClosed",
        "call OnAddLocationHistory",
        "set AddressControl1 600",
        "set EBPosition 5",
        "set EBInstalled 2022-01-01",
        "call OnLocationHistoryClosed",
        "set EBPosition 1",
        "call OnLocationHistoryClosed");
      // The add at position 5 is refused; position 1 is then set on the same entry, which saves.
      Assert.Contains("validation EBPosition: The address has no such position.", output);
      // The first stay takes the new stay's install date as its removal date.
      Assert.Contains("[0] key=2 Address=600 Position=2 Installed=2020-01-01 Removed=2022-01-01", output);
      // The new stay has no removal date, so nothing follows "Removed=".
      Assert.EndsWith("[1] key=3 Address=600 Position=1 Installed=2022-01-01 Removed=", output.Trim());
    }

    [Fact]
    public void AnAddAfterACancelledUpdateStillChecksTheEntryThatWasOpened()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetLocationHistoryApplet 600 17 Welririx.AssetManagement.Asset",
        "call OnAddLocationHistory",
        "set AddressControl1 600",
        "set EBPosition 2",
        "set EBInstalled 2020-01-01",
        "call OnLocationHistoryClosed",
        "call OnUpdateLocationHistory 2",
        "call OnLocationHistoryCancel",
        "call OnAddLocationHistory",
        "set AddressControl1 600",
        "set EBPosition 1",
        "set EBInstalled 2019-01-01",
        "set EBRemoved 2021-01-01",
        "call OnLocationHistoryClosed");
      // The stay from 2019 to 2021 overlaps the stay from 2020, which has no removal date; the
      // update of that stay that was opened and cancelled must not keep the add from being checked
      // against it.
      Assert.EndsWith("validation EBRemoved: The dates overlap another stay of the asset.", output.Trim());
    }
  }
}
