// Stand-in for the web platform's applet classes (Welririx.UI.Web): the typed forms of the state,
// control and component accessors that the inspection applets use.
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

    /// <summary>A control of the view by id.</summary>
    public System.Web.UI.Control GetByID(string id)
    {
      return FindControl(id);
    }
  }
}
