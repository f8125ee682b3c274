// Stand-in for the Inventory module's part lookup popup (Welririx.Inventory.Setup): searches the
// part catalog, starting from the part number the caller typed, and hands the chosen part's
// number back to the caller.
using Welririx.Core;
using Welririx.Search;

namespace Welririx.Inventory.Setup
{
  public partial class PartPopupApplet : SearchApplet
  {
    string StartNumber
    {
      get { return GetStateValue("PartPopup.StartNumber") as string; }
      set { SaveStateValue("PartPopup.StartNumber", value); }
    }

    /// <summary>Opens the popup and searches the parts whose number starts with the one given.</summary>
    public Result InitView(string partNumber)
    {
      StartNumber = partNumber;
      return InitView(true, true, "/Inventory/Setup/PartPopup.aspx");
    }

    protected override Result InitialLoad()
    {
      if (!string.IsNullOrEmpty(StartNumber))
        SetControlValue("ebPartNumber", StartNumber);
      return base.InitialLoad();
    }

    /// <summary>Hands the chosen part's number back to the caller and closes.</summary>
    public override Result SelectRecord()
    {
      object partNumber = SearchGrid == null ? null : SearchGrid.State.SelectedKey;
      return partNumber == null ? base.SelectRecord() : CloseModalView(Converter.CastToString(partNumber));
    }
  }
}
