// Stand-in for the web platform's applet classes (Welririx.UI.Web): the typed forms of the state,
// control and component accessors that the inspection applets use.
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {
    /// <summary>A state value as T; the type's default when none is kept.</summary>
    public T GetStateValue<T>(string key)
    {
      object v = GetStateValue(key);
      if (v == null) return default(T);
      return v is T ? (T) v : (T) Converter.ConvertToType(v, typeof(T));
    }

    /// <summary>A control of the view as T; null when there is none or it is of another kind.</summary>
    public T FindControl<T>(string id) where T : class
    {
      return FindControl(id) as T;
    }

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

    /// <summary>A control of the view by id.</summary>
    public System.Web.UI.Control GetByID(string id)
    {
      return FindControl(id);
    }
  }
}
