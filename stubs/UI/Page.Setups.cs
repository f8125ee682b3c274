// Stand-in for the platform's page class (Welririx.UI.Web.Controls): the user the page serves.
using Welririx.Core.AccessControl;

namespace Welririx.UI.Web.Controls
{
  public partial class Page
  {
    /// <summary>The user the page serves; the applet host sets it when it loads the page.</summary>
    public IAccessUser CurrentUser { get; internal set; }
  }
}

namespace Welririx.UI.Web.Controls
{
  public partial class Page
  {
    /// <summary>The class name of the applet that serves the page, as the page names it.</summary>
    public string Applet { get; set; }
  }
}
