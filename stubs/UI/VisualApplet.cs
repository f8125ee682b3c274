// Stand-in for the web platform's applet classes (Welririx.UI.Web): an applet keeps its state
// values and components, opens its view, reads and writes its page's controls, calls child
// applets and hands results back to its parent's callback. The AppletSession runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Localization;
using Welririx.Core.AccessControl;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  /// <summary>A parent's callback; it gets what the child handed back when it closed.</summary>
  public delegate Result EventDelegate(params object[] args);

  /// <summary>A handle on another applet of the session.</summary>
  public class VisualDelegate
  {
    internal VisualDelegate(VisualApplet applet) { Applet = applet; }
    internal VisualApplet Applet { get; private set; }
    public string Moniker { get { return Applet.GetType().FullName; } }
    public string AppletID { get { return Applet.AppletID; } }
    /// <summary>The component property a contained child applet is bound to.</summary>
    public string Bind { get; set; }
  }

  public class AppletContext
  {
    internal AppletContext(IAccessUser user) { CurrentUser = user; }
    public IAccessUser CurrentUser { get; private set; }
  }

  /// <summary>The components of an applet, by id.</summary>
  public class ComponentList
  {
    readonly Dictionary<string, IComponent> m_Items = new Dictionary<string, IComponent>();

    public int Count { get { return m_Items.Count; } }
    public void Add(IComponent component, string id) { m_Items[id] = component; }
    public void Clear() { m_Items.Clear(); }

    public IComponent GetByID(string id)
    {
      IComponent c;
      return id != null && m_Items.TryGetValue(id, out c) ? c : null;
    }
  }

  public abstract class VisualApplet
  {
    readonly Dictionary<string, object> m_State = new Dictionary<string, object>();

    protected VisualApplet()
    {
      CompList = new ComponentList();
      Delegate = new VisualDelegate(this);
    }

    internal AppletSession Session { get; set; }
    internal VisualApplet Parent { get; set; }
    internal EventDelegate Callback { get; set; }
    internal List<VisualApplet> Children = new List<VisualApplet>();
    internal VisualDelegate Delegate { get; private set; }

    /// <summary>The view the applet opened; the session loads its page after the event.</summary>
    internal string ViewUrl { get; set; }
    internal bool IsClosed { get; set; }

    public string AppletID { get; internal set; }
    public ComponentList CompList { get; private set; }
    public AppletContext Context { get { return Session.Context; } }
    public IAccessUser CurrentUser { get { return Session.Context.CurrentUser; } }
    public VisualDelegate ParentDelegate { get { return Parent == null ? null : Parent.Delegate; } }
    public Page Page { get; internal set; }

    /// <summary>The module's page folder under the site root.</summary>
    public virtual string PagePath { get { return "/AssetManagementApplet"; } }

    #region Lifecycle the platform drives
    protected virtual Result RetrieveStateSettings() { return Result.Success; }
    protected virtual void SaveStateSettings(bool final) { }
    protected virtual void CleanUpStateSettings() { }
    protected virtual Result SetDefaultValues() { return Result.Success; }
    protected virtual Result InitialLoad() { return Result.Success; }
    protected virtual Result CheckContinue() { return Result.Success; }
    protected virtual Result OnValidate() { return Result.Success; }
    public virtual Result InitView() { return Result.Success; }
    public virtual Result InitView(object arg) { return Result.Success; }

    internal Result DoRetrieveStateSettings() { return RetrieveStateSettings(); }
    internal void DoSaveStateSettings(bool final) { SaveStateSettings(final); }
    internal void DoCleanUpStateSettings() { CleanUpStateSettings(); }
    internal Result DoSetDefaultValues() { return SetDefaultValues(); }
    internal Result DoInitialLoad() { return InitialLoad(); }
    #endregion

    #region State values
    public object GetStateValue(string key)
    {
      object v;
      return m_State.TryGetValue(key, out v) ? v : null;
    }

    public void SaveStateValue(string key, object value) { m_State[key] = value; }
    public void ClearStateValue(string key) { m_State.Remove(key); }
    #endregion

    #region Components
    public IComponent NewComponent(string moniker) { return NewComponent(moniker, CurrentUser); }

    public IComponent NewComponent(string moniker, IAccessUser user)
    {
      Type t = ViewLoader.FindType(moniker);
      if (t == null)
        throw new TypeLoadException("No component " + moniker);
      var c = (IComponent) Activator.CreateInstance(t);
      c.CurrentUser = user;
      return c;
    }

    /// <summary>Sets a component property by its bind path, "ComponentId.Property[.Property]".</summary>
    public Result SetComponentProperty(string bind, object value)
    {
      int dot = bind.IndexOf('.');
      IComponent c = dot < 0 ? null : CompList.GetByID(bind.Substring(0, dot));
      if (c == null)
        return new Result(this, 1, ResultSeverity.Error, "No component for " + bind);
      Binding.SetPath(c, bind.Substring(dot + 1), value);
      return Result.Success;
    }

    internal object GetComponentProperty(string bind)
    {
      int dot = bind.IndexOf('.');
      IComponent c = CompList.GetByID(dot < 0 ? bind : bind.Substring(0, dot));
      if (c == null) return null;
      return dot < 0 ? c : Binding.GetPath(c, bind.Substring(dot + 1));
    }
    #endregion

    #region Views and messages
    public Result OpenWindow(string url) { return OpenView(url, "window", null); }
    public Result OpenWindow(string url, int width, int height) { return OpenView(url, "window", null); }
    public Result OpenModalWindow(string url, int width, int height, string title) { return OpenView(url, "modal window", title); }

    Result OpenView(string url, string kind, string title)
    {
      ViewUrl = url;
      Page = null;
      Session.Send(kind + " " + url + (string.IsNullOrEmpty(title) ? "" : " \"" + title + "\""));
      return Result.Success;
    }

    /// <summary>Closes this applet's window and hands the values to the parent's callback.</summary>
    public Result CloseModalView(params object[] values) { return Session.Close(this, values); }

    public Result OpenErrorBox(Exception e)
    {
      Session.Send("error box: " + e.Message);
      return new Result(this, 1, ResultSeverity.Error, e.Message);
    }

    public Result OpenMessageBox(string message)
    {
      Session.Send("message box: " + message);
      return Result.Success;
    }

    public void SetValidationMessage(string controlId, string message)
    {
      Session.Send("validation " + controlId + ": " + message);
    }

    /// <summary>Reads the local string of this applet, or the shared one, by key.</summary>
    public Result LoadLocalString(ref string text, string key)
    {
      text = LocalStrings.Get(GetType(), key) ?? key;
      return Result.Success;
    }
    #endregion

    #region Controls
    public System.Web.UI.Control FindControl(string id)
    {
      return Page == null ? null : Walk(Page).FirstOrDefault(c => c.ID == id);
    }

    public object GetControlValue(string id)
    {
      var c = FindControl(id) as ValueControl;
      return c == null ? null : c.Value;
    }

    /// <summary>The value of the first control whose id contains the text, as decorated ids do.</summary>
    public object GetControlValueContaining(string part)
    {
      var c = Page == null ? null : Walk(Page).OfType<ValueControl>().FirstOrDefault(x => x.ID != null && x.ID.Contains(part));
      return c == null ? null : c.Value;
    }

    static IEnumerable<System.Web.UI.Control> Walk(System.Web.UI.Control c)
    {
      foreach (System.Web.UI.Control child in c.Controls)
      {
        yield return child;
        foreach (var d in Walk(child)) yield return d;
      }
    }

    /// <summary>Checks that each required control of the page has a value.</summary>
    public bool ValidatePageControls()
    {
      bool ok = true;
      if (Page == null) return true;
      foreach (ValueControl c in Page.ValueControls())
      {
        if (c.Required && string.IsNullOrEmpty(Converter.CastToString(c.Value)))
        {
          string text = null;
          LoadLocalString(ref text, "RequiredField");
          SetValidationMessage(c.ID, text);
          ok = false;
        }
      }
      return ok;
    }
    #endregion

    #region Child applets
    public Result CallChildApplet(string name, EventDelegate callback, params object[] args)
    {
      return Session.Start(name, this, callback, args);
    }

    /// <summary>Lets contained children validate; a result above information severity suspends the operation.</summary>
    public Result ValidateChildApplets()
    {
      Result result = Result.Success;
      foreach (VisualApplet child in Children.Where(c => !c.IsClosed && c.ViewUrl == null))
        result += child.OnValidate();
      return result;
    }

    public VisualDelegate FindChild(string moniker)
    {
      VisualApplet child = Children.FirstOrDefault(c => !c.IsClosed && c.GetType().FullName == moniker);
      return child == null ? null : child.Delegate;
    }

    public object GetDelegateProperty(VisualDelegate target, string name)
    {
      if (target == null) return null;
      var p = target.Applet.GetType().GetProperty(name);
      return p == null ? null : p.GetValue(target.Applet, null);
    }
    #endregion
  }

  public class ChildVisualApplet : VisualApplet { }

  /// <summary>An applet that shows one component's record in an info viewer window.</summary>
  public class InfoViewerApplet : VisualApplet
  {
    protected object InfoViewerKey { get; private set; }
    protected string InfoViewerComponent { get; private set; }

    public virtual Result InitInfoViewer(object key, string componentName)
    {
      if (CompList.GetByID(componentName) == null)
        return new Result(this, 1, ResultSeverity.Error, "No component " + componentName);
      InfoViewerKey = key;
      InfoViewerComponent = componentName;
      return Result.Success;
    }
  }
}
