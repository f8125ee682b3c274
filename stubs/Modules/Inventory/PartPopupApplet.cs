// Stand-in for the Inventory module's part lookup popup (Welririx.Inventory.Setup): searches the
// part catalog, starting from the part number the caller typed, and hands the chosen part's
// number back to the caller.
using Welririx.Core;
using Welririx.Search;

namespace Welririx.Inventory.Setup
{
  public partial class PartPopupApplet : PopupSearchApplet
  {
    /// <summary>Opens the popup and searches the parts whose number starts with the one given.</summary>
    public Result InitView(string partNumber)
    {
      return OpenPopup("/Inventory/Setup/PartPopup.aspx", "ebPartNumber", partNumber);
    }

    public override Result SelectRecord() { return HandBack("PartNumber"); }
  }
}
