// Stand-in for the platform's exit code of a popup (Welririx.UI.Web): how a child window was
// left, as it hands it to its caller's callback.
namespace Welririx.UI.Web
{
  public enum ExitCode
  {
    /// <summary>Left without a choice; the detail page popup gives it (4) when the page is unlinked.</summary>
    Cancel = 4
  }
}
