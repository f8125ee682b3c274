// Stand-in for the web platform's applet classes (Welririx.UI.Web): the typed forms of the state,
// control and component accessors that the inspection applets use; filling a grid's rows and the
// end of a grid's row rearrangement, which applets extend; whether the view holds unsaved edits.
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

    /// <summary>True when the view holds no edits that are not saved.</summary>
    public bool IsClean { get; set; }

    /// <summary>Fills the grid's rows from the component it is bound to.</summary>
    protected virtual Result AddGridRows(Controls.GridState grid)
    {
      return grid == null ? Result.Success : grid.Refresh(false);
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
