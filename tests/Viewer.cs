/*
 * Checks the asset info viewer through its edit, save, expire and activate commands, and checks
 * that expiring is refused for an unknown employee ID.
 */
using System;
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Viewer
  {
    [Fact]
    public void EditSaveExpireAndActivateInTheInfoViewer()
    {
      // The viewer is reopened after each step, so every check reads stored values rather than
      // what the open window shows.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 200",
        "call InfoEditButtonClicked bEdit",
        "set ebAssetDesc \"Viewer main on Ash Road\"",
        "call DefaultUpdateRule",
        "call OnAssetExpire",
        "set ebExpiredBy E100",
        "call OnExpireConfirmOK",
        "open Welririx.AssetManagement.AssetViewerApplet 200",
        "show ebExpireDate",
        "call OnAssetActivate",
        "call OnConfirmOK",
        "open Welririx.AssetManagement.AssetViewerApplet 200",
        "show ebAssetDesc",
        "show ebExpireDate");
      Assert.Contains("record saved", output);
      // After expiring, the stored expire date must be today's date in the yyyy-MM-dd form the
      // viewer shows.
      Assert.Contains("ebExpireDate = " + DateTime.Today.ToString("yyyy-MM-dd"), output);
      Assert.Contains("ebAssetDesc = Viewer main on Ash Road", output);
      // Activating must clear the expire date, so the final show prints the box name with nothing
      // after it.
      Assert.EndsWith("ebExpireDate =", output.Trim());
    }

    [Fact]
    public void ExpiringRefusesAnUnknownEmployee()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 200",
        "call OnAssetExpire",
        "set ebExpiredBy E999",
        "call OnExpireConfirmOK",
        "open Welririx.AssetManagement.AssetViewerApplet 200",
        "show ebExpireDate");
      Assert.Contains("validation ebExpiredBy:", output);
      // A refused expiry must leave the expire date empty after a reopen.
      Assert.EndsWith("ebExpireDate =", output.Trim());
    }
  }
}
