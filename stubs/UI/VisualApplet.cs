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
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
  /// <summary>A handle on another applet of the session.</summary>
  public partial class VisualDelegate
  {
    internal VisualDelegate(VisualApplet applet) { Applet = applet; }
    internal VisualApplet Applet { get; private set; }
    public string Moniker { get { return Applet.GetType().FullName; } }
    public string AppletID { get { return Applet.AppletID; } }
    /// <summary>The component property a contained child applet is bound to.</summary>
    public string Bind { get; set; }
  }

  /// <summary>What every applet context has: the id of the applet instance it belongs to.</summary>
  public partial class Context
  {
    internal Context(string instanceId) { InstanceId = instanceId; }
    public string InstanceId { get; private set; }
  }

  /// <summary>The request an applet serves: the control that fired it and the posted control values.</summary>
  public partial class VisualContext : Context
  {
    internal VisualContext(string instanceId, System.Collections.Hashtable session) : base(instanceId)
    {
      Session = session;
      ControlValues = new System.Collections.Hashtable();
    }

    /// <summary>The id of the control whose event is being served.</summary>
    public string SourceID { get; internal set; }
    /// <summary>The values the browser posted, by control id.</summary>
    public System.Collections.Hashtable ControlValues { get; private set; }
    /// <summary>Values kept for the user's whole session.</summary>
    public System.Collections.Hashtable Session { get; private set; }
  }

  public partial class AppletContext
  {
    internal AppletContext(IAccessUser user) { CurrentUser = user; }
    public IAccessUser CurrentUser { get; private set; }
  }

  public abstract partial class VisualApplet
  {
    readonly Dictionary<string, object> m_State = new Dictionary<string, object>();

    protected VisualApplet()
    {
      CompList = new ComponentList(moniker => NewComponent(moniker));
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
    /// <summary>The container of the parent's view that a contained child lives in.</summary>
    internal string ContainerId { get; set; }

    public string AppletID { get; internal set; }
    public VisualContext VContext { get; internal set; }
    public ComponentList CompList { get; private set; }
    public AppletContext Context { get { return Session.Context; } }
    public IAccessUser CurrentUser { get { return Session.Context.CurrentUser; } }
    /// <summary>The applet a popup hands its result to: its parent, unless a delegate was set.</summary>
    public VisualDelegate ParentDelegate
    {
      get { return m_ParentDelegate ?? (Parent == null ? null : Parent.Delegate); }
      set { m_ParentDelegate = value; }
    }

    VisualDelegate m_ParentDelegate;
    public Page Page { get; internal set; }

    /// <summary>The module's page folder under the site root.</summary>
    public virtual string PagePath { get { return "/AssetManagementApplet"; } }

    #region Lifecycle the platform drives
    protected virtual Result RetrieveStateSettings() { return Result.Success; }
    protected virtual void SaveStateSettings(bool final) { SaveStateSettings(); }
    protected virtual void SaveStateSettings() { }
    protected virtual void CleanUpStateSettings() { }
    protected virtual Result SetDefaultValues() { return Result.Success; }
    protected virtual Result InitialLoad() { return Result.Success; }
    protected virtual Result CheckContinue() { return Result.Success; }
    public virtual Result OnValidate() { return Result.Success; }
    public virtual Result InitView() { return Result.Success; }
    public virtual Result InitView(object arg) { return Result.Success; }

    /// <summary>The view the applet opens by default.</summary>
    protected virtual string PageUrl { get { return null; } }

    internal Result DoRetrieveStateSettings()
    {
      Controls.Grid.Request++;
      return RetrieveStateSettings();
    }
    internal void DoSaveStateSettings(bool final) { SaveStateSettings(final); }
    internal void DoCleanUpStateSettings() { CleanUpStateSettings(); }
    internal Result DoSetDefaultValues() { return SetDefaultValues(); }
    internal Result DoInitialLoad() { return InitialLoad(); }
    internal Result DoValidate() { return OnValidate(); }
    /// <summary>A contained child whose view waits for its parent's page.</summary>
    internal bool NeedsLoad { get; set; }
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

    public IComponent NewComponent(string moniker, IAccessUser user) { return ServerApplication.NewComponent(moniker, user); }

    /// <summary>Sets a component property by its bind path, "ComponentId.Property[.Property]", or of the applet an "[appletId,moniker]" prefix names.</summary>
    public Result SetComponentProperty(string bind, object value)
    {
      VisualApplet owner = BindOwner(ref bind);
      if (owner != this && owner != null)
        return owner.SetComponentProperty(bind, value);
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

    /// <summary>The windows the applet opened earlier that its modal popups cover, innermost last.</summary>
    internal readonly List<KeyValuePair<string, Page>> CoveredWindows = new List<KeyValuePair<string, Page>>();

    Result OpenView(string url, string kind, string title)
    {
      // A modal window over a page the applet already shows is a popup of its own.
      if (kind == "modal window" && Page != null)
        CoveredWindows.Add(new KeyValuePair<string, Page>(ViewUrl, Page));
      ViewUrl = url;
      Page = null;
      Session.Send(kind + " " + url + (string.IsNullOrEmpty(title) ? "" : " \"" + title + "\""));
      return Result.Success;
    }

    /// <summary>Replaces the applet's view by another page.</summary>
    public Result SetViewPage(string url) { return OpenView(url, "view", null); }

    /// <summary>
    /// Closes this applet's window and hands the values to the parent's callback. When the window
    /// is the applet's own popup, the popup closes instead and the first value names the applet's
    /// method that runs next, with the other values (or the array they come in) as its arguments.
    /// </summary>
    public Result CloseModalView(params object[] values)
    {
      if (CoveredWindows.Count == 0)
        return Session.Close(this, values);
      Session.Send("closed " + ViewUrl);
      KeyValuePair<string, Page> below = CoveredWindows[CoveredWindows.Count - 1];
      CoveredWindows.RemoveAt(CoveredWindows.Count - 1);
      ViewUrl = below.Key;
      Page = below.Value;
      string rule = values != null && values.Length > 0 ? values[0] as string : null;
      if (rule == null || !GetType().GetMethods().Any(m => m.Name == rule))
        return Result.Success;
      object[] args = values.Length == 2 && values[1] is object[] ? (object[]) values[1] : values.Skip(1).ToArray();
      return AppletSession.Invoke(this, rule, args);
    }
    /// <summary>Closes the applet's window, or its own popup when one is open, as CloseModalView does.</summary>
    public Result CloseView(params object[] values) { return CloseModalView(values); }

    /// <summary>Opens another applet in a window of its own, with no callback.</summary>
    public Result OpenApplet(string name, params object[] args) { return Session.Start(name, null, null, args); }

    public Result OpenErrorBox(Exception e)
    {
      e = AppletSession.Cause(e);
      Session.Send("error box: " + e.GetType().Name + ": " + e.Message);
      return new Result(this, 1, ResultSeverity.Error, e.Message);
    }

    public Result OpenMessageBox(string message)
    {
      Session.Send("message box: " + message);
      return Result.Success;
    }

    public Result SetValidationMessage(string controlId, string message)
    {
      Session.Send("validation " + controlId + ": " + message);
      return Result.Success;
    }

    /// <summary>Reads the local string of this applet, or the shared one, by key.</summary>
    public Result LoadLocalString(ref string text, string key) { return LoadLocalString(ref text, this, key); }
    public string LoadLocalString(string key) { return LoadLocalString(key, this); }
    public string LoadLocalString(string key, object owner) { return ServerApplication.Strings.LoadLocalString(key, owner); }
    public Result LoadLocalString(ref string text, object owner, string key) { return ServerApplication.Strings.LoadLocalString(ref text, owner, key); }
    #endregion

    #region Controls
    /// <summary>The containers the applet swapped views into, whose controls it finds by their own ids too.</summary>
    readonly List<string> m_Swapped = new List<string>();

    public System.Web.UI.Control FindControl(string id)
    {
      if (Page == null)
        return null;
      return Walk(Page).FirstOrDefault(c => c.ID == id) ?? Walk(Page).FirstOrDefault(c => c.ID != null && m_Swapped.Any(s => c.ID == s + "_" + id));
    }

    public object GetControlValue(string id)
    {
      string column;
      Controls.Grid grid = EditorGrid(id, out column);
      if (grid != null)
      {
        GridState.GridCell cell = grid.State.FindRow(GridState.EditorRecordCode).Cells[column];
        return cell == null ? null : cell.Value;
      }
      var c = FindControl(id) as ValueControl;
      return c == null ? null : c.Value;
    }

    /// <summary>The grid of an id such as "gdAssets!gcAssetType", which names the cell of the column
    /// after the "!" in the grid's editor row; null for other ids.</summary>
    Controls.Grid EditorGrid(string id, out string column)
    {
      int bang = id == null ? -1 : id.IndexOf('!');
      column = bang < 0 ? null : id.Substring(bang + 1);
      return bang < 0 ? null : FindControl(id.Substring(0, bang)) as Controls.Grid;
    }

    /// <summary>The value of the first control whose id contains the text, as decorated ids do.</summary>
    public object GetControlValueContaining(string part)
    {
      ValueControl c = FindContaining(part);
      return c == null ? null : c.Value;
    }

    public T GetControlValueContaining<T>(string part) { return Cast<T>(GetControlValueContaining(part)); }
    public object GetControlValContaining(string part) { return GetControlValueContaining(part); }
    public T GetControlValContaining<T>(string part) { return Cast<T>(GetControlValueContaining(part)); }

    static T Cast<T>(object value)
    {
      if (value == null) return default(T);
      return value is T ? (T) value : (T) Converter.ConvertToType(value, typeof(T));
    }

    ValueControl FindContaining(string part)
    {
      return Page == null ? null : Walk(Page).OfType<ValueControl>().FirstOrDefault(x => x.ID != null && x.ID.Contains(part));
    }

    /// <summary>The id of the control of this applet's view (DecoratedId); null when the page holds no such control.</summary>
    public string GetDecoratedName(string name)
    {
      string id = DecoratedId(name);
      return Page == null || FindControl(id) != null ? id : null;
    }

    /// <summary>
    /// The id a control of this applet's view has, or would have, on the page; the view's own controls
    /// keep theirs, and a control of a view the applet loaded into one of its containers has the
    /// container's id before its own (a contained applet's controls are its own).
    /// </summary>
    internal string DecoratedId(string name)
    {
      string id = ControlDecorator + name;
      if (Page == null || Walk(Page).Any(c => c.ID == id))
        return id;
      System.Web.UI.Control held = Walk(Page).FirstOrDefault(c => c.ID != null && c.ID.StartsWith(ControlDecorator) && c.ID.EndsWith("_" + name)
        && !Children.Any(child => child.ContainerId != null && c.ID.StartsWith(child.ControlDecorator)));
      return held == null ? id : held.ID;
    }

    /// <summary>The prefix of the ids of this applet's controls on the page: its containers' ids.</summary>
    public string ControlDecorator
    {
      get { return ContainerId == null ? "" : (Parent == null ? "" : Parent.ControlDecorator) + ContainerId + "_"; }
    }

    /// <summary>
    /// Loads a user control's view into a container of this applet's view, in place of what it
    /// held; the loaded view then runs the applet's first load with its id (InitialLoad(id)).
    /// </summary>
    public Result SwapView(string containerId, string url)
    {
      System.Web.UI.Control container = FindControl(DecoratedId(containerId));
      if (container == null)
        return new Result(this, 1, ResultSeverity.Error, "No container " + containerId);
      container.Controls.Clear();
      ViewLoader.LoadInto(container, url, container.ID + "_");
      if (!m_Swapped.Contains(container.ID))
        m_Swapped.Add(container.ID);
      BindGrids(container);
      Session.Send("view " + containerId + " " + url);
      return InitialLoad(container.ID);
    }

    /// <summary>Shows a value in a control of the view.</summary>
    public Result SetControlValue(string id, object value)
    {
      string column;
      Controls.Grid grid = EditorGrid(id, out column);
      return grid != null ? grid.State.SetCellData(GridState.EditorRecordCode, column, value) : SetValue(FindControl(id) as ValueControl, id, value);
    }
    public Result SetControlValueContaining(string part, object value) { return SetValue(FindContaining(part), part, value); }

    Result SetValue(ValueControl c, string id, object value)
    {
      if (c == null)
        return new Result(this, 1, ResultSeverity.Error, "No control " + id);
      c.Value = value;
      return Result.Success;
    }

    public Result EnableControl(string id, bool enable)
    {
      System.Web.UI.Control c = FindControl(id);
      if (c == null)
        return new Result(this, 1, ResultSeverity.Error, "No control " + id);
      if (c is System.Web.UI.WebControls.WebControl)
        ((System.Web.UI.WebControls.WebControl) c).Enabled = enable;
      Session.Send((enable ? "enable " : "disable ") + id);
      return Result.Success;
    }

    /// <summary>
    /// Sets a browser attribute of a control, such as "disabled" or "readonly"; "Required" marks it
    /// required, "Visible", "Enabled" and "ReadOnly" show, enable or lock it, as its view would.
    /// </summary>
    public Result SetControlAttribute(string id, string attribute, bool value)
    {
      System.Web.UI.Control c = FindControl(id);
      if (c == null)
        return new Result(this, 1, ResultSeverity.Error, "No control " + id);
      if (c is ValueControl && attribute == "Required") ((ValueControl) c).Required = value;
      SetViewAttribute(c, attribute, value);
      Session.Send("attribute " + id + " " + attribute + "=" + value.ToString().ToLowerInvariant());
      return Result.Success;
    }

    /// <summary>Shows, enables or locks the control as its view's attribute of the name (any case) would.</summary>
    internal static void SetViewAttribute(System.Web.UI.Control c, string attribute, bool value)
    {
      var web = c as System.Web.UI.WebControls.WebControl;
      var box = c as System.Web.UI.WebControls.TextBox;
      switch (attribute.ToLowerInvariant())
      {
        case "visible": c.Visible = value; break;
        case "enabled": if (web != null) web.Enabled = value; break;
        case "readonly": if (box != null) box.ReadOnly = value; break;
      }
    }

    static IEnumerable<System.Web.UI.Control> Walk(System.Web.UI.Control c)
    {
      return Controls.Page.Walk(c);
    }

    /// <summary>Checks that each required control of the page has a value.</summary>
    public bool ValidatePageControls()
    {
      bool ok = true;
      if (Page == null) return true;
      foreach (ValueControl c in Page.ValueControls())
      {
        if (c.Required && (string.IsNullOrEmpty(Converter.CastToString(c.Value)) || Equals(c.Value, NullDefault.DateTimeDefault)
          || (c is Controls.TextBox && ((Controls.TextBox) c).IsBlank)))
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
      foreach (VisualApplet child in Children.Where(c => !c.IsClosed && c.ContainerId != null))
        result += child.DoValidate();
      return result;
    }

    /// <summary>Hosts a child applet in a container of this applet's view, bound to a component property.</summary>
    public Result AddChildAppletEx(object context, string moniker, string containerId, string bind, params object[] args)
    {
      return Session.Start(moniker, this, null, args ?? new object[0], containerId, bind);
    }

    public Result RemoveChild(string appletId)
    {
      VisualApplet child = Children.FirstOrDefault(c => c.AppletID == appletId);
      if (child == null)
        return new Result(this, 1, ResultSeverity.Error, "No child " + appletId);
      child.IsClosed = true;
      child.DoCleanUpStateSettings();
      Children.Remove(child);
      return Result.Success;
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

  public partial class ChildVisualApplet : VisualApplet { }

  /// <summary>An applet that shows one component's record in an info viewer window.</summary>
  public partial class InfoViewerApplet : VisualApplet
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
