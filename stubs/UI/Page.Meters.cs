// Stand-in for the platform's page class (Welririx.UI.Web.Controls): the request the page was
// opened with, so a page can read the values of its view path's query string.
using System.Web;

namespace Welririx.UI.Web.Controls
{
  public partial class Page
  {
    /// <summary>The page's request: its URL is the view path, with the query string the applet gave.</summary>
    public new HttpRequest Request
    {
      get
      {
        string path = ViewPath ?? "";
        int q = path.IndexOf('?');
        return new HttpRequest("", "http://localhost" + (q < 0 ? path : path.Substring(0, q)), q < 0 ? "" : path.Substring(q + 1));
      }
    }
  }
}
