// Stand-in for the web platform's applet members that the asset lookups use (Welririx.UI.Web):
// components created by their interface, typed state values, controls found under a parent,
// local strings with arguments, the applet's saved preferences, and components added to the
// component list by class name.
using System;
using System.Collections;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {
    /// <summary>Creates the component that implements a component interface (IAssetType: class AssetType beside it).</summary>
    public T NewComponent<T>() where T : class
    {
      return (T) (object) ServerApplication.NewComponent<T>(CurrentUser);
    }

    /// <summary>The control with the id among the parent's controls, at any depth; null when there is none.</summary>
    public System.Web.UI.Control FindControlChild(System.Web.UI.Control parent, string id)
    {
      if (parent == null) return null;
      foreach (System.Web.UI.Control c in parent.Controls)
      {
        if (c.ID == id) return c;
        System.Web.UI.Control found = FindControlChild(c, id);
        if (found != null) return found;
      }
      return null;
    }

    /// <summary>The applet's local string with its {0}, {1}... replaced by the arguments.</summary>
    public string LoadLocalString(string key, string[] args)
    {
      string text = LoadLocalString(key, this);
      return args == null || args.Length == 0 ? text : string.Format(text, args);
    }

    /// <summary>
    /// Replaces the text by the local string of the key (with its arguments filled in) when there
    /// is one; the text stays as it is otherwise.
    /// </summary>
    public Result LoadStringFromResourceFile(ref string text, string key, string resourceNamespace, string[] args)
    {
      string found = Welririx.Localization.LocalStrings.Get(null, key);
      if (found == null)
        return Result.NoDataFound;
      text = args == null || args.Length == 0 ? found : string.Format(found, args);
      return Result.Success;
    }

    /// <summary>The user's saved settings of this applet class, kept for the session.</summary>
    public AppletPreferences Preferences
    {
      get
      {
        string key = "Preferences:" + GetType().FullName;
        var prefs = VContext.Session[key] as AppletPreferences;
        if (prefs == null)
          VContext.Session[key] = prefs = new AppletPreferences();
        return prefs;
      }
    }
  }

  /// <summary>An applet's saved settings by name; a missing one reads null.</summary>
  public partial class AppletPreferences
  {
    readonly Hashtable m_Values = new Hashtable();

    public object this[string name]
    {
      get { return m_Values[name]; }
      set { m_Values[name] = value; }
    }
  }

}
