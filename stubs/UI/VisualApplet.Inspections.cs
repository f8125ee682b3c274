// Stand-in for the web platform's applet classes (Welririx.UI.Web): the typed forms of the state,
// control and component accessors that the inspection applets use; storing a grid's added rows and the
// end of a grid's row rearrangement, which applets extend; whether the view holds unsaved edits;
// running an applet's method by name; local strings of another class with their arguments.
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {

    /// <summary>Reloads the rows of each grid of the view that is bound to a component from it.</summary>
    public Result UpdateGridStates()
    {
      Result result = Result.Success;
      if (Page == null) return result;
      foreach (Controls.Grid grid in System.Linq.Enumerable.OfType<Controls.Grid>(Page.ValueControls()))
        if (!string.IsNullOrEmpty(grid.Bind))
          result += grid.State.Refresh(false);
      return result;
    }

    /// <summary>True while the applet's view is being loaded for the first time.</summary>
    protected bool m_InitialLoad;

    /// <summary>Runs the applet's public method of the name with the arguments; its Result is answered.</summary>
    public Result Execute(string method, params object[] args)
    {
      args = args ?? new object[0];
      System.Reflection.MethodInfo m = System.Linq.Enumerable.FirstOrDefault(GetType().GetMethods(), x =>
        x.Name == method && x.GetParameters().Length == args.Length);
      if (m == null)
        return new Result(this, 1, ResultSeverity.Error, GetType().Name + " has no method " + method + ".");
      return m.Invoke(this, args) as Result ?? Result.Success;
    }

    /// <summary>The owner's local string of the key with {0}, {1}, ... filled from the arguments.</summary>
    public string LoadLocalString(string key, object owner, params string[] args)
    {
      string text = null;
      Controls.ServerApplication.Strings.LoadLocalString(ref text, owner, key, args);
      return text;
    }

    /// <summary>True when the view holds no edits that are not saved.</summary>
    public bool IsClean { get; set; }

    /// <summary>The grid whose edits the base handler stored in this request; accepted once the applet's handler has run.</summary>
    internal Controls.GridState StoredEdits { get; set; }

    /// <summary>
    /// Stores the rows the user added to the grid: each becomes a new item of the collection the
    /// grid is bound to, its properties set from the cells, and is added to the store; then the
    /// rows are shown again. The added rows stay readable until the applet's own handler has run,
    /// then the host accepts the edits (StoredEdits).
    /// </summary>
    protected virtual Result AddGridRows(Controls.GridState grid)
    {
      if (grid == null)
        return Result.Success;
      var items = grid.DataSource as IItemListAdder;
      Result result = Result.Success;
      foreach (Controls.GridState.GridRow row in items == null ? new Controls.GridState.GridRowCollection() : grid.AddedRows)
      {
        IComponent item = items.NewListItem();
        item.CurrentUser = CurrentUser;
        result += GridItems.WriteCells(item, row);
        if (result.HasFailed) return result;
        result += item.BeginTransaction();
        result += item.Add();
        result += result.IsSuccess ? item.CommitTransaction() : item.RollBackTransaction();
        if (result.HasFailed) return result;
        items.AddToList(item);
      }
      StoredEdits = grid;
      return result + grid.Refresh(false);
    }

    /// <summary>After the user rearranged a grid's rows: the bound grids show their rows again.</summary>
    public virtual Result GridRearrangeClosed(params object[] args)
    {
      return UpdateGridStates();
    }

    /// <summary>A control of the view by id.</summary>
    public System.Web.UI.Control GetByID(string id)
    {
      return FindControl(id);
    }
  }
}

namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {
    /// <summary>The local string of the key with {0} filled from the argument.</summary>
    public Result LoadLocalString(ref string text, string key, string arg0)
    {
      return LoadLocalString(ref text, key, new[] { arg0 });
    }

    /// <summary>The local string of the key with {0} and {1} filled from the arguments.</summary>
    public Result LoadLocalString(ref string text, string key, string arg0, string arg1)
    {
      return LoadLocalString(ref text, key, new[] { arg0, arg1 });
    }

    /// <summary>Calls the parent applet's public method (a rule) of the name without arguments.</summary>
    public Result CallParentDelegate(string rule)
    {
      return CallParentDelegate(rule, new object[0]);
    }
  }
}

namespace Welririx.UI.Web
{
  using Welririx.Core.AccessControl;

  // For inspection creation, inspection type setup and bulk update: components made with the
  // user's settings, how often a detail pane was opened, and the component property a control's
  // value is bound to.
  public abstract partial class VisualApplet
  {
    /// <summary>A component of the moniker for the applet's user (the settings are the user's).</summary>
    public IComponent NewComponent(string moniker, UserInfo userInfo)
    {
      return NewComponent(moniker, CurrentUser);
    }
  }

  public partial class BrowserDetailApplet
  {
    /// <summary>How many times the pane was opened for a record.</summary>
    public int ReferenceCount { get; set; }
  }

  public partial class VisualContext
  {
    /// <summary>
    /// The common property a posted control is bound to: the short name of its moniker (or its
    /// bound component's id) and the bound property path, e.g. "ServiceInspection.Comments";
    /// bind is the bound component's id. Both null for a control that is not bound.
    /// </summary>
    public void GetCommonValue(string controlId, out string commonProperty, out string bind)
    {
      commonProperty = null;
      bind = null;
      System.Web.UI.Control control = ViewPage == null ? null : ViewPage.FindById(controlId);
      if (control == null)
        return;
      string path = ReadText(control, "Bind");
      if (string.IsNullOrEmpty(path))
        return;
      int dot = path.IndexOf('.');
      bind = dot < 0 ? path : path.Substring(0, dot);
      string moniker = ReadText(control, "Moniker");
      string owner = string.IsNullOrEmpty(moniker) ? bind : moniker.Substring(moniker.LastIndexOf('.') + 1);
      commonProperty = dot < 0 ? owner : owner + path.Substring(dot);
    }

    static string ReadText(object control, string property)
    {
      var p = control.GetType().GetProperty(property);
      return p == null ? null : p.GetValue(control, null) as string;
    }
  }
}
