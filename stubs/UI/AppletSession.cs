// Stand-in for the web platform's applet host: it creates applets by class name, drives their
// lifecycle, loads the pages they open, posts the browser's control values to the bound component
// properties, calls an applet's method for a button's command and records what goes back to the
// browser (windows, message boxes, validation messages, changed control values).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
  public partial class AppletSession
  {
    readonly List<VisualApplet> m_Applets = new List<VisualApplet>();
    readonly List<string> m_Sent = new List<string>();
    readonly HashSet<ValueControl> m_Posted = new HashSet<ValueControl>();
    readonly System.Collections.Hashtable m_SessionValues = new System.Collections.Hashtable();
    int m_NextId = 1;

    public AppletSession(IAccessUser user)
    {
      Context = new AppletContext(user);
      Controls.ServerApplication.RequestUser = user;
    }

    public AppletContext Context { get; private set; }

    /// <summary>The applet whose window is on top, the one the browser's events go to.</summary>
    public VisualApplet Current
    {
      get { return m_Applets.LastOrDefault(a => !a.IsClosed && a.ViewUrl != null); }
    }

    internal void Send(string line) { m_Sent.Add(line); }

    /// <summary>What went back to the browser since the last call, and clears it.</summary>
    public List<string> TakeSent()
    {
      var sent = new List<string>(m_Sent);
      m_Sent.Clear();
      return sent;
    }

    #region Browser events
    /// <summary>Opens an applet from a menu: create, set defaults, InitView(args).</summary>
    public Result Open(string className, params object[] args)
    {
      return Event(null, () => Start(className, null, null, args));
    }

    /// <summary>The user types a value into a control of the top window.</summary>
    public Result Set(string controlId, object value)
    {
      if (controlId.IndexOf('!') > 0) return SetNewRowCell(controlId, value);
      var c = CurrentControl(controlId) as ValueControl;
      if (c == null) return new Result(this, 1, ResultSeverity.Error, "No control " + controlId);
      if (!Usable((System.Web.UI.Control) c))
        return new Result(this, 1, ResultSeverity.Error, "Control " + controlId + " is disabled or hidden");
      if (!Holds(c, value))
        return new Result(this, 1, ResultSeverity.Error, "Control " + controlId + " holds no " + (c is Tree ? "node " : "item ") + value);
      c.Value = value;
      m_Posted.Add(c);
      return Result.Success;
    }

    /// <summary>The user selects grid rows (by position, from 0) in the top window.</summary>
    public Result Select(string gridId, params int[] rows)
    {
      var g = CurrentControl(gridId) as Controls.Grid;
      if (g == null) return new Result(this, 1, ResultSeverity.Error, "No grid " + gridId);
      if (rows.Any(r => r < 0 || r >= g.State.Rows.Count)) return new Result(this, 1, ResultSeverity.Error, "No such row");
      g.State.SelectedRows.Clear();
      g.State.SelectedRows.AddRange(rows.Select(r => g.State.Rows[r]));
      return Result.Success;
    }

    /// <summary>A message box waiting for the user's answer, and the callback the answer goes to.</summary>
    internal void AwaitAnswer(VisualApplet applet, EventDelegate callback)
    {
      m_Asking = applet;
      m_Answer = callback;
    }

    VisualApplet m_Asking;
    EventDelegate m_Answer;

    /// <summary>The user answers the open message box: Yes or OK is true, No or Cancel false.</summary>
    public Result Answer(bool yes)
    {
      VisualApplet applet = m_Asking;
      EventDelegate callback = m_Answer;
      m_Asking = null;
      m_Answer = null;
      if (callback == null) return new Result(this, 1, ResultSeverity.Error, "No message box waits for an answer");
      return Event(applet, () => callback(yes));
    }

    /// <summary>The user deletes a grid row (by position) in the top window; its key goes to DeletedKeys.</summary>
    public Result DeleteRow(string gridId, int row)
    {
      var g = CurrentControl(gridId) as Controls.Grid;
      if (g == null) return new Result(this, 1, ResultSeverity.Error, "No grid " + gridId);
      if (row < 0 || row >= g.State.Rows.Count) return new Result(this, 1, ResultSeverity.Error, "No such row");
      return Unoffered(g, g.CanDelete, "delete") ?? g.State.DeleteRow(row);
    }

    /// <summary>A button's command: posts the control values, then calls the applet's method.</summary>
    public Result Call(string method, params object[] args) { return Call(null, method, args); }

    /// <summary>A command fired by a control (a grid row button, a drop-down), as its SourceID.</summary>
    public Result Call(string sourceId, string method, params object[] args)
    {
      VisualApplet applet = Current;
      if (applet == null) return new Result(this, 1, ResultSeverity.Error, "No window is open");
      if (!Offers(applet, method, args))
        return new Result(this, 1, ResultSeverity.Error, "The window offers no command " + method);
      applet = Handler(applet, method, sourceId);
      applet.VContext.SourceID = sourceId;
      var grid = sourceId == null ? null : CurrentControl(sourceId) as Controls.Grid;
      if (grid != null) grid.PopupColumn = grid.Columns.FirstOrDefault(c => c.Command == method);
      return Event(applet, () =>
      {
        Result posted = Post(applet);
        if (posted.IsSuccess && !PageControlsValid(applet, method, sourceId)) return posted;
        return posted.IsSuccess ? Invoke(applet, method, args) : posted;
      });
    }

    /// <summary>
    /// A button that validates the page's controls checks the required ones before its command runs;
    /// an empty one gets its validation message and the command does not run.
    /// </summary>
    static bool PageControlsValid(VisualApplet applet, string method, string sourceId)
    {
      if (applet.Page == null) return true;
      Controls.Button button = Controls.Page.Walk(applet.Page).OfType<Controls.Button>()
        .FirstOrDefault(b => sourceId != null ? b.ID == sourceId : b.Command == method || b.ClickRuleId == method);
      return button == null || !button.ValidatesPageControls || applet.ValidatePageControls();
    }

    /// <summary>
    /// The applet whose rule a command of the window fires: the window's own, else that of the pane
    /// (a contained applet) that has it, the one holding the firing control first.
    /// </summary>
    static VisualApplet Handler(VisualApplet applet, string method, string sourceId)
    {
      if (applet.GetType().GetMethods().Any(m => m.Name == method))
        return applet;
      var panes = new List<VisualApplet>();
      for (int i = -1; i < panes.Count; i++)
        panes.AddRange((i < 0 ? applet : panes[i]).Children.Where(c => !c.IsClosed && c.ContainerId != null));
      return panes.Where(p => p.GetType().GetMethods().Any(m => m.Name == method))
        .OrderByDescending(p => sourceId != null && sourceId.StartsWith(p.ControlDecorator)).FirstOrDefault() ?? applet;
    }

    /// <summary>
    /// The user closes the top window: an applet's own popup closes back to its page (the applet, a
    /// pane too, stays open); else the applet closes and its parent's callback runs with no values.
    /// </summary>
    public Result CloseCurrent()
    {
      VisualApplet applet = Current;
      if (applet == null) return new Result(this, 1, ResultSeverity.Error, "No window is open");
      if (applet.CoveredWindows.Count > 0) return Event(null, () => applet.CloseModalView());
      return Event(null, () => Close(applet, new object[0]));
    }

    /// <summary>The controls of the top window, or one of them, as "id = value" lines.</summary>
    public List<string> Show(string controlId)
    {
      VisualApplet applet = Current;
      if (applet == null || applet.Page == null) return new List<string>();
      if (controlId != null && controlId.IndexOf('!') > 0 && applet.FindControl(controlId.Split('!')[0]) is Controls.Grid)
        return new List<string> { controlId + " = " + Format(applet.GetControlValue(controlId)) };
      return applet.Page.ValueControls().Where(c => controlId == null || c.ID == controlId).Select(Describe).ToList();
    }
    #endregion

    #region Lifecycle
    Result Event(VisualApplet target, Func<Result> body)
    {
      var before = Snapshot();
      Result result;
      try
      {
        if (target != null)
        {
          NewRequest(target);
          target.DoRetrieveStateSettings();
        }
        result = body();
        if (target != null && !target.IsClosed) target.DoSaveStateSettings(false);
        result += LoadPages();
        RenderTop(before);
        // The panes show their components' values again, as a page renders after a postback.
        foreach (VisualApplet pane in m_Applets.Where(a => !a.IsClosed && a.ContainerId != null && a.Parent.Page != null && a.Page == a.Parent.Page))
          RenderContained(pane, before);
      }
      catch (Exception e)
      {
        result = Failed(e);
      }
      m_Posted.Clear();
      DropPostedDeletes();
      foreach (VisualApplet a in m_Applets.Where(a => a.Page != null && a.ContainerId == null))
        foreach (Command c in a.Page.TakeCommands())
          Send(c.ToString());
      foreach (var line in Snapshot())
      {
        string old;
        if (!before.TryGetValue(line.Key, out old) || old != line.Value)
          Send("value " + line.Value);
      }
      return result;
    }

    Result Failed(Exception e)
    {
      e = Cause(e);
      Send("error box: " + e.GetType().Name + ": " + e.Message);
      return new Result(this, 1, ResultSeverity.Error, e.Message);
    }

    /// <summary>The exception a method called by reflection threw, however deep the calls that wrap it.</summary>
    internal static Exception Cause(Exception e)
    {
      while (e is TargetInvocationException && e.InnerException != null)
        e = e.InnerException;
      return e;
    }

    internal Result Start(string className, VisualApplet parent, EventDelegate callback, object[] args, string containerId = null, string bind = null)
    {
      Type t = ViewLoader.FindType(className);
      if (t == null || !typeof(VisualApplet).IsAssignableFrom(t))
        return new Result(this, 1, ResultSeverity.Error, "No applet " + className);
      var applet = (VisualApplet) Activator.CreateInstance(t);
      applet.Session = this;
      applet.Parent = parent;
      applet.Callback = callback;
      applet.AppletID = t.Name + "_" + m_NextId++;
      applet.VContext = new VisualContext(applet.AppletID, m_SessionValues);
      if (parent != null) parent.Children.Add(applet);
      if (containerId != null)
      {
        applet.ContainerId = containerId;
        applet.Delegate.Bind = bind;
        applet.Page = parent.Page;
      }
      m_Applets.Add(applet);
      Result result = applet.DoSetDefaultValues();
      if (containerId != null && applet is ContainedVisualApplet)
      {
        // A contained applet gets the value its parent binds it to as its key.
        object key = bind == null ? null : parent.GetComponentProperty(bind);
        object[] initArgs = new object[] { key, containerId }.Concat(args ?? new object[0]).ToArray();
        // One with no InitViewEx for all the extra arguments gets the leading ones its InitViewEx takes
        // (a floor's detail page its key, without the browser's cost values).
        object[] call;
        int count = initArgs.Length;
        while (count > 2 && !applet.GetType().GetMethods().Any(m => m.Name == "InitViewEx" && Fit(m.GetParameters(), initArgs.Take(count).ToArray(), out call)))
          count--;
        result += Invoke(applet, "InitViewEx", initArgs.Take(count).ToArray());
      }
      else
      {
        // Likewise an applet with no InitView for all the arguments gets the leading ones it takes
        // (an inspection opened from a to-do list with its key and the list's flag).
        object[] initArgs = args ?? new object[0];
        object[] call;
        int count = initArgs.Length;
        while (count > 1 && !applet.GetType().GetMethods().Any(m => m.Name == "InitView" && Fit(m.GetParameters(), initArgs.Take(count).ToArray(), out call)))
          count--;
        result += Invoke(applet, "InitView", initArgs.Take(count).ToArray());
      }
      // What InitView set is kept before a contained applet's load reads its state back.
      if (!applet.IsClosed) applet.DoSaveStateSettings(false);
      if (containerId != null)
        result += LoadContained(applet);
      if (!applet.IsClosed) applet.DoSaveStateSettings(false);
      return result;
    }

    /// <summary>Loads the pages of the windows opened during the event, runs their InitialLoad and starts their asset pickers.</summary>
    Result LoadPages()
    {
      Result result = Result.Success;
      foreach (VisualApplet a in m_Applets.Where(a => !a.IsClosed && a.ViewUrl != null && a.Page == null).ToList())
      {
        Page page;
        try
        {
          page = ViewLoader.Load(a.ViewUrl);
        }
        catch (Exception e)
        {
          // The window did not open, so it does not stay on top: a popup uncovers the applet's
          // page, another applet's window is gone.
          result += Failed(e);
          if (a.CoveredWindows.Count == 0)
            a.IsClosed = true;
          else
          {
            a.ViewUrl = a.CoveredWindows[a.CoveredWindows.Count - 1].Key;
            a.Page = a.CoveredWindows[a.CoveredWindows.Count - 1].Value;
            a.CoveredWindows.RemoveAt(a.CoveredWindows.Count - 1);
          }
          continue;
        }
        page.CurrentUser = Context.CurrentUser;
        foreach (Controls.Grid g in page.ValueControls().OfType<Controls.Grid>())
        {
          Controls.Grid grid = g;
          grid.Source = () => a.GetComponentProperty(grid.Bind) as System.Collections.IEnumerable;
        }
        page.Start();
        a.Page = page;
        a.VContext.Page = page;
        a.DoRetrieveStateSettings();
        result += a.DoInitialLoad();
        a.FillLists();
        result += StartAssetControls(a);
        foreach (Controls.Grid g in page.ValueControls().OfType<Controls.Grid>())
          result += g.State.Refresh(true);
        Render(a);
        if (!a.IsClosed) a.DoSaveStateSettings(false);
      }
      foreach (VisualApplet c in m_Applets.Where(c => !c.IsClosed && c.NeedsLoad && c.Parent.Page != null).ToList())
      {
        result += LoadContained(c);
        c.DoSaveStateSettings(false);
      }
      return result;
    }

    /// <summary>Runs a contained child's InitialLoad once its parent's page is there.</summary>
    Result LoadContained(VisualApplet child)
    {
      child.Page = child.Parent.Page;
      child.NeedsLoad = child.Page == null;
      if (child.NeedsLoad) return Result.Success;
      var contained = child as ContainedVisualApplet;
      if (contained != null && contained.ViewUrlPending != null)
      {
        System.Web.UI.Control container = child.Parent.FindControl(child.Parent.DecoratedId(child.ContainerId));
        if (container == null) return new Result(this, 1, ResultSeverity.Error, "No container " + child.ContainerId);
        ViewLoader.LoadInto(container, contained.ViewUrlPending, child.ControlDecorator);
        contained.ViewUrlPending = null;
      }
      child.DoRetrieveStateSettings();
      Result result = child.DoInitialLoad();
      RenderContained(child);
      return result;
    }

    /// <summary>Writes the posted control values to the components they are bound to.</summary>
    Result Post(VisualApplet applet)
    {
      Result result = Result.Success;
      applet.VContext.ControlValues.Clear();
      if (applet.Page != null)
        foreach (ValueControl c in applet.Page.ValueControls().Where(c => c.ID != null))
          applet.VContext.ControlValues[c.ID] = c.Value;
      // A search form's boxes bound to a component it does not hold are criteria only.
      foreach (ValueControl c in m_Posted.Where(c => !(c is Controls.Grid) && !string.IsNullOrEmpty(c.Bind)
        && !(applet is Welririx.Search.SearchApplet && applet.CompList.GetByID(c.Bind.Split('.')[0]) == null)))
        result += applet.SetComponentProperty(c.Bind, c.Value);
      // The values the applet put into its bound controls are posted as the browser shows them.
      foreach (ValueControl c in m_SetByApplet.Where(c => !m_Posted.Contains(c) && (Binds(applet, c) || c.Bind.StartsWith("["))).ToList())
      {
        result += applet.SetComponentProperty(c.Bind, c.Value);
        m_SetByApplet.Remove(c);
      }
      result += PostDeletedRows();
      return result;
    }

    readonly HashSet<ValueControl> m_SetByApplet = new HashSet<ValueControl>();

    /// <summary>True when the control is on the applet's page and bound to one of its components.</summary>
    static bool Binds(VisualApplet applet, ValueControl c)
    {
      return !(c is Controls.Grid) && !string.IsNullOrEmpty(c.Bind) && applet.Page != null
        && applet.Page.ValueControls().Contains(c) && applet.CompList.GetByID(c.Bind.Split('.')[0]) != null;
    }

    /// <summary>
    /// The top window shows its components' values again after an event, as its page renders after
    /// a postback: its bound controls (but those the user typed into, or the applet set, until they
    /// are posted), its bound grids with no edits pending and its lists (a view swapped in too).
    /// </summary>
    void RenderTop(Dictionary<ValueControl, string> before)
    {
      VisualApplet top = Current;
      if (top == null || top.Page == null) return;
      top.FillLists();
      foreach (ValueControl c in top.Page.ValueControls().Where(c => Binds(top, c) || c is Controls.Grid).ToList())
      {
        var g = c as Controls.Grid;
        string old;
        if (g != null)
        {
          if (g.Source != null && !string.IsNullOrEmpty(g.Bind) && top.CompList.GetByID(g.Bind.Split('.')[0]) != null
            && g.State.AddedRows.Count == 0 && g.State.UpdatedRows.Count == 0)
            g.State.Refresh(false);
        }
        else if (before.TryGetValue(c, out old) && old != Describe(c))
          m_SetByApplet.Add(c);
        else if (!m_Posted.Contains(c) && !m_SetByApplet.Contains(c))
          ShowBound(c, top.GetComponentProperty(c.Bind));
      }
    }

    /// <summary>Shows the bound component values in the controls when the page loads.</summary>
    static void Render(VisualApplet applet)
    {
      foreach (ValueControl c in applet.Page.ValueControls().Where(c => !(c is Controls.Grid) && !string.IsNullOrEmpty(c.Bind)))
        c.Value = applet.GetComponentProperty(c.Bind);
    }

    /// <summary>
    /// Shows a contained child's bound values in the controls of its container, and those bound to
    /// another applet's components ("[appletId,moniker]..." binds) but the ones the event changed,
    /// which are posted with the next event.
    /// </summary>
    void RenderContained(VisualApplet child, Dictionary<ValueControl, string> before = null)
    {
      System.Web.UI.Control container = child.Parent.FindControl(child.Parent.DecoratedId(child.ContainerId));
      if (container == null) return;
      string old;
      foreach (ValueControl c in Walk(container).OfType<ValueControl>().Where(c => !(c is Controls.Grid) && !string.IsNullOrEmpty(c.Bind)))
      {
        bool other = c.Bind.StartsWith("[");
        if (other && before != null && before.TryGetValue(c, out old) && old != Describe(c))
          m_SetByApplet.Add(c);
        else if (other || child.CompList.GetByID(c.Bind.Split('.')[0]) != null)
          ShowBound(c, child.GetComponentProperty((object) c.Bind));
      }
    }

    /// <summary>
    /// A bound control shows its component's value again, but a box the user emptied stays empty, as
    /// the browser shows it, while the component holds what an empty box posts (0 for a number).
    /// </summary>
    static void ShowBound(ValueControl c, object value)
    {
      var box = c as Controls.TextBox;
      if (box == null || !box.IsBlank || value == null || !Equals(value, Converter.ConvertToType("", value.GetType())))
        c.Value = value;
    }

    static IEnumerable<System.Web.UI.Control> Walk(System.Web.UI.Control c)
    {
      foreach (System.Web.UI.Control child in c.Controls)
      {
        yield return child;
        foreach (var d in Walk(child)) yield return d;
      }
    }

    internal Result Close(VisualApplet applet, object[] values)
    {
      foreach (VisualApplet child in applet.Children.Where(c => !c.IsClosed).ToList())
        Close(child, new object[0]);
      applet.IsClosed = true;
      applet.DoCleanUpStateSettings();
      Send("closed " + (applet.ViewUrl ?? applet.GetType().Name));
      Result result = Result.Success;
      VisualApplet parent = applet.Parent;
      if (applet.Callback != null && parent != null && !parent.IsClosed)
      {
        parent.DoRetrieveStateSettings();
        result = applet.Callback(values);
        parent.DoSaveStateSettings(false);
      }
      return result;
    }
    #endregion

    #region Helpers
    System.Web.UI.Control CurrentControl(string id)
    {
      VisualApplet applet = Current;
      return applet == null ? null : applet.FindControl(id);
    }

    /// <summary>
    /// Calls a public method by name, choosing the overload whose parameters fit the arguments'
    /// types best, as the compiler would: a parameter of the argument's own type before one of type
    /// object, and that before one the argument converts to.
    /// </summary>
    internal static Result Invoke(VisualApplet applet, string name, object[] args)
    {
      MethodInfo best = null;
      object[] bestCall = null;
      int bestRank = -1;
      foreach (MethodInfo m in applet.GetType().GetMethods().Where(m => m.Name == name).OrderByDescending(m => m.DeclaringType == applet.GetType()))
      {
        object[] call;
        if (Fit(m.GetParameters(), args, out call) && Rank(m.GetParameters(), args) > bestRank)
        {
          best = m;
          bestCall = call;
          bestRank = Rank(m.GetParameters(), args);
        }
      }
      if (best != null)
        return best.Invoke(applet, bestCall) as Result ?? Result.Success;
      return new Result(applet, 1, ResultSeverity.Error, applet.GetType().Name + " has no method " + name + " for " + args.Length + " argument(s)");
    }

    static int Rank(ParameterInfo[] ps, object[] args)
    {
      int rank = 0;
      for (int i = 0; i < ps.Length && i < args.Length; i++)
      {
        Type t = ps[i].ParameterType;
        if (ps[i].IsDefined(typeof(ParamArrayAttribute), false)) break;
        rank += t == typeof(object) ? 1 : args[i] != null && t.IsInstanceOfType(args[i]) ? 2 : 0;
      }
      return rank;
    }

    static bool Fit(ParameterInfo[] ps, object[] args, out object[] call)
    {
      call = null;
      bool isParams = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
      int fixedCount = isParams ? ps.Length - 1 : ps.Length;
      if (args.Length < fixedCount || (!isParams && args.Length != fixedCount)) return false;
      var list = new List<object>();
      try
      {
        for (int i = 0; i < fixedCount; i++)
        {
          Type t = ps[i].ParameterType;
          if (args[i] != null && t != typeof(object) && !t.IsInstanceOfType(args[i]) && !(args[i] is string || args[i] is IConvertible))
            return false;
          list.Add(t == typeof(object) ? args[i] : Converter.ConvertToType(args[i], t));
        }
      }
      catch (Exception) { return false; }
      if (isParams) list.Add(args.Skip(fixedCount).ToArray());
      call = list.ToArray();
      return true;
    }

    Dictionary<ValueControl, string> Snapshot()
    {
      var d = new Dictionary<ValueControl, string>();
      foreach (VisualApplet a in m_Applets.Where(a => !a.IsClosed && a.Page != null))
        foreach (ValueControl c in a.Page.ValueControls())
          d[c] = Describe(c);
      return d;
    }

    public static string Describe(ValueControl c)
    {
      var g = c as Controls.Grid;
      var box = c as Controls.TextBox;
      if (g == null) return c.ID + " = " + (box != null && box.IsBlank ? "" : Format(c.Value));
      var rows = g.State.Rows.Select((r, i) => "  [" + i + "]" + (g.State.SelectedRows.Contains(r) ? "*" : "")
        + (r.Key == null ? "" : " key=" + Format(r.Key)) + string.Concat(r.Cells.Select(x => " " + x.ColumnID + "=" + Format(x.Value))));
      return c.ID + " = " + g.State.Rows.Count + " row(s)" + string.Concat(rows.Select(r => System.Environment.NewLine + r));
    }

    static string Format(object v)
    {
      if (v is DateTime && (DateTime) v == Welririx.Core.Business.NullDefault.DateTimeDefault) return "";
      if (v is DateTime) return ((DateTime) v).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
      return Convert.ToString(v, CultureInfo.InvariantCulture);
    }
    #endregion
  }
}
