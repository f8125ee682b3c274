// Stand-in for the platform's applet classes (Welririx.UI.Web): local strings with arguments,
// typed state values and controls, components created by interface type or added by moniker, and
// closing a window with a flag before the values handed to the parent.
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {
    /// <summary>Reads the local string by key and puts the arguments into its {0}, {1}, ... places.</summary>
    public Result LoadLocalString(ref string text, string key, string[] args)
    {
      Result result = LoadLocalString(ref text, key);
      if (args != null && args.Length > 0)
        text = string.Format(text, args);
      return result;
    }

    public T FindControl<T>(string id) where T : class
    {
      return FindControl(id) as T;
    }

    /// <summary>
    /// Closes this applet's window; the flag tells whether the window ended with OK, and the
    /// values after it go to the parent's callback.
    /// </summary>
    public Result CloseModalView(bool ok, params object[] values)
    {
      return CloseModalView(values ?? new object[0]);
    }
  }
}
