// Stand-in for the web platform's applet host (Welririx.UI.Web), for each request an applet serves:
// the platform keeps an applet's state values, components and page between the browser's
// requests, not the fields of its own class; each request finds those as a new instance has them,
// and the applet reads what must last from its state values.
using System;
using System.Reflection;

namespace Welririx.UI.Web
{
  public partial class AppletSession
  {
    /// <summary>Sets the fields the applet's own classes declare to the values a new instance gives them.</summary>
    static void NewRequest(VisualApplet applet)
    {
      object fresh;
      try
      {
        fresh = Activator.CreateInstance(applet.GetType());
      }
      catch (TargetInvocationException)
      {
        return;
      }
      for (Type t = applet.GetType(); t != null && t.Assembly != typeof(VisualApplet).Assembly; t = t.BaseType)
        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
          f.SetValue(applet, f.GetValue(fresh));
    }
  }
}
