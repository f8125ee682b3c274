// Stand-in for the platform's detail-page choices (Welririx.UI.Web): what the user chose in a
// child page of a creation wizard, as the chooser hands it back to its caller.
namespace Welririx.UI.Web
{
  public enum ChildCreationPageNavigation
  {
    /// <summary>A new page was created.</summary>
    New = 1,
    /// <summary>The selected page was edited.</summary>
    Edit = 2,
    /// <summary>An existing page was selected.</summary>
    Select = 3,
    /// <summary>The link to the page was removed.</summary>
    Delete = 4
  }
}
