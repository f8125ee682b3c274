// Stand-in for the web platform's applet base (Welririx.UI.Web.VisualApplet), for the asset info
// viewer: a shared string with one argument filled in.
using Welririx.Core;

namespace Welririx.UI.Web
{
  public partial class VisualApplet
  {
    public Result LoadStringFromResourceFile(ref string text, string key, string resourceNamespace, string arg)
    {
      return LoadStringFromResourceFile(ref text, key, resourceNamespace, new[] { arg });
    }
  }
}
