// Stand-in for the platform's applet base (Welririx.UI.Web.Applet): every applet's state values,
// and an applet created by class name without opening it (to read what it declares).
using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public abstract partial class Applet
  {
    /// <summary>The state value of the key; null when there is none.</summary>
    public object GetStateValue(string key) { return StateValue(key); }

    internal abstract object StateValue(string key);

    /// <summary>Creates the applet of the context's class name (Moniker), for the user; it is not started.</summary>
    public static Result CreateApplet(out Applet applet, IAccessUser user, VisualContext context)
    {
      applet = null;
      Type type = context == null || string.IsNullOrEmpty(context.Moniker) ? null : ViewLoader.FindType(context.Moniker);
      if (type == null || !typeof(Applet).IsAssignableFrom(type) || type.IsAbstract)
        return new Result(1, ResultSeverity.Error, "No applet " + (context == null ? null : context.Moniker) + ".");
      applet = (Applet) Activator.CreateInstance(type);
      return Result.Success;
    }
  }

  public abstract partial class VisualApplet : Applet
  {
    internal override object StateValue(string key) { return GetStateValue(key); }
  }
}
