// Stand-in for the platform's page class (Welririx.UI.Web.Controls): the page's form, on which
// agency page extensions are put (inspection creation's detail pages).
namespace Welririx.UI.Web.Controls
{
  public partial class Page
  {
    /// <summary>The form holding the view's controls: in the stand-in the page holds them itself.</summary>
    public new System.Web.UI.Control Form
    {
      get { return this; }
    }
  }
}
