/*
 * Adds a warranty, refuses a second one with the same number, updates the stored row and checks
 * that the viewer and the list show the update without adding a row.
 */
using Xunit;

namespace Welririx.AssetManagement.Tests
{
  public class Warranties
  {
    [Fact]
    public void AddRefuseDuplicateUpdateAndList()
    {
      // The duplicate add repeats W-1. The update of row 2 then sets the type, and the viewer must
      // show it.
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetWarrantiesApplet 2",
        "call OnWarrantyAdd",
        "set ebNumber W-1",
        "set ebMfg ACME",
        "call OnSaveWarranty",
        "call OnWarrantyAdd",
        "set ebNumber W-1",
        "call OnSaveWarranty",
        "close",
        "call OnWarrantyUpd 2",
        "set ebType Labor",
        "call OnSaveWarranty",
        "open Welririx.AssetManagement.AssetWarrantyViewerApplet 2",
        "show ebType");
      Assert.Contains("validation ebNumber: The asset already has a warranty with this number.", output);
      Assert.Contains("[0] key=2 Number=W-1 Type=Labor Manufacturer=ACME", output);
      // The absence of any row 1 shows that the duplicate add stored nothing.
      Assert.DoesNotContain("[1]", output);
      Assert.EndsWith("ebType = Labor", output.Trim());
    }
  }
}
