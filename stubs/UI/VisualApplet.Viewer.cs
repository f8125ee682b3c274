// Stand-in for the web platform's applet base (Welririx.UI.Web.VisualApplet), for the asset info
// viewer: a shared string with one argument filled in, and closing the applet's own popup with
// two values for the method it names.
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;

namespace Welririx.UI.Web
{
  public partial class VisualApplet
  {
    public Result LoadStringFromResourceFile(ref string text, string key, string resourceNamespace, string arg)
    {
      return LoadStringFromResourceFile(ref text, key, resourceNamespace, new[] { arg });
    }

    /// <summary>
    /// Closes the applet's own popup and calls its method of the rule's name with the two values
    /// (e.g. the expiring employee and date); with no popup of its own, the window closes and the
    /// parent's callback gets the three values.
    /// </summary>
    public Result CloseModalView(string rule, object value1, object value2)
    {
      if (CoveredWindows.Count == 0)
        return Session.Close(this, new object[] { rule, value1, value2 });
      Session.Send("closed " + ViewUrl);
      KeyValuePair<string, Controls.Page> below = CoveredWindows[CoveredWindows.Count - 1];
      CoveredWindows.RemoveAt(CoveredWindows.Count - 1);
      ViewUrl = below.Key;
      Page = below.Value;
      return rule != null && GetType().GetMethods().Any(m => m.Name == rule)
        ? AppletSession.Invoke(this, rule, new[] { value1, value2 })
        : Result.Success;
    }
  }
}
