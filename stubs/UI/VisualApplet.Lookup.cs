// Stand-in for the web platform's applet members that the asset lookups use (Welririx.UI.Web):
// components created by their interface, typed state values, controls found under a parent,
// local strings with arguments, the applet's saved preferences, components added to the
// component list by class name, and what the asset controls ask of their parent: a rule of the
// parent called by name, a state value given to the parent, a child replaced in a container; for
// the asset lookup: a child applet added by class name, a rule of a child (or of any applet of the
// request) called through its delegate or context.
using System;
using System.Collections;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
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

    /// <summary>Calls a public method (a rule) of the parent applet by name with the arguments.</summary>
    public Result CallParentDelegate(string rule, object[] args)
    {
      if (Parent == null)
        return new Result(this, 1, ResultSeverity.Error, "No parent applet to call " + rule);
      return AppletSession.Invoke(Parent, rule, args ?? new object[0]);
    }

    /// <summary>
    /// Reads a component property by its bind path, "ComponentId.Property[.Property]", or of the
    /// applet an "[appletId,moniker]" prefix names (the parent or another applet of the session).
    /// </summary>
    public object GetComponentProperty(object bind)
    {
      string path = Convert.ToString(bind);
      if (string.IsNullOrEmpty(path)) return null;
      VisualApplet owner = BindOwner(ref path);
      return owner == null ? null : owner.GetComponentProperty(path);
    }

    /// <summary>The applet whose component a bind path names: the one its "[appletId,moniker]" prefix names (the prefix taken off), else this one.</summary>
    VisualApplet BindOwner(ref string path)
    {
      if (!path.StartsWith("["))
        return this;
      int close = path.IndexOf(']');
      string appletId = path.Substring(1, close - 1).Split(',')[0];
      path = path.Substring(close + 1);
      return Session.Find(appletId);
    }

    /// <summary>Keeps a value among the parent applet's state values, for the parent to read.</summary>
    public Result SaveStateValueToParent(string key, object value)
    {
      if (Parent == null)
        return new Result(this, 1, ResultSeverity.Error, "No parent applet to keep " + key);
      Parent.SaveStateValue(key, value);
      return Result.Success;
    }

    /// <summary>
    /// Adds the applet's criteria to a search of another family, with the common ids below the
    /// prefix (e.g. "WorkOrder" + ".Asset.ID"); the applet adds none unless it overrides this.
    /// </summary>
    public virtual Result GetSearchParams(string family, string prefix, DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderBy, bool keysOnly)
    {
      return Result.Success;
    }

    /// <summary>
    /// Sends a control the applet changed on the server to the browser window; the stand-in's page
    /// holds the control itself, so there is nothing more to send.
    /// </summary>
    public Result ToWindowObjects(System.Web.UI.Control control)
    {
      return control == null ? new Result(this, 1, ResultSeverity.Error, "No control to send") : Result.Success;
    }

    /// <summary>
    /// Replaces the applet in a container of the view by a new applet of the moniker, bound to the
    /// property and started with the arguments. The container may be this applet's own (the
    /// parent then hosts the new one) or one of its children's.
    /// </summary>
    public Result ChangeContainerChild(string containerId, object context, string moniker, string bind, params object[] args)
    {
      VisualApplet owner = this;
      VisualApplet old = Children.FirstOrDefault(c => !c.IsClosed && SameContainer(c, containerId));
      if (old == null && Parent != null && SameContainer(this, containerId))
      {
        owner = Parent;
        old = this;
      }
      if (old != null)
        owner.RemoveChild(old.AppletID);
      string id = old != null ? old.ContainerId : containerId;
      return owner.AddChildAppletEx(context, moniker, id, bind, args);
    }

    static bool SameContainer(VisualApplet child, string containerId)
    {
      return child.ContainerId != null && (child.ContainerId == containerId || child.ControlDecorator == containerId + "_");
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

  public abstract partial class VisualApplet
  {
    /// <summary>The open applet of the id, when one was registered; null otherwise.</summary>
    internal static VisualApplet FindInstance(string appletId)
    {
      WeakReference r;
      return appletId != null && s_Instances.TryGetValue(appletId, out r) ? r.Target as VisualApplet : null;
    }

    /// <summary>
    /// Starts a child applet of the class, with the arguments given to its InitView; its id comes
    /// back in appletId (empty when it could not start).
    /// </summary>
    public Result AddChildApplet(string moniker, ref string appletId, object context, object bind, params object[] args)
    {
      int before = Children.Count;
      Result result = Session.Start(moniker, this, null, args ?? new object[0]);
      VisualApplet child = Children.Count > before ? Children[Children.Count - 1] : null;
      appletId = child == null ? "" : child.AppletID;
      if (child != null) Register(child);
      // A child with no window of its own works on its parent's page (the lookup's roadway search).
      if (child != null && child.Page == null && child.ViewUrl == null) child.Page = Page;
      return result;
    }

    /// <summary>Calls a public rule of a child applet (the delegate names it) with the arguments.</summary>
    public Result CallChildApplet(VisualDelegate child, string rule, params object[] args)
    {
      VisualApplet target = child == null ? null : child.Applet;
      if (target == null || target.IsClosed || !Children.Contains(target))
        return new Result(this, 1, ResultSeverity.Error, "No child applet to call " + rule);
      return AppletSession.Invoke(target, rule, args ?? new object[0]);
    }

    /// <summary>
    /// Calls a public rule of the applet the context serves. The arguments are an object[] (or
    /// one value, or null for none); the last parameter is not used by the stand-in.
    /// </summary>
    public static Result CallEventProc(VisualContext context, string rule, object args, object unused)
    {
      VisualApplet target;
      Result found = GetAppletInstance(out target, context);
      if (!found.IsSuccess || target.IsClosed)
        return new Result(null, 1, ResultSeverity.Error, "No applet to call " + rule);
      object[] list = args == null ? new object[0] : args as object[] ?? new object[] { args };
      return AppletSession.Invoke(target, rule, list);
    }
  }

  public partial class VisualDelegate
  {
    /// <summary>A handle on the open applet of the id (its class name and bound property as given).</summary>
    public VisualDelegate(string appletId, string moniker, string bind)
      : this(VisualApplet.FindInstance(appletId))
    {
      Bind = bind;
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
