// Stand-in for the platform's page class (Welririx.UI.Web.Controls): the user the page serves.
using Welririx.Core.AccessControl;

namespace Welririx.UI.Web.Controls
{
  public partial class Page
  {
    /// <summary>The user the page serves; the stand-in's pages are built before an applet holds them, so it is not known.</summary>
    public IAccessUser CurrentUser { get { return null; } }
  }
}
