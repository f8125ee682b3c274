// Stand-in for the web platform's applet host (Welririx.UI.Web), for the rows the user deleted from
// a grid bound to a component collection: when the window posts (a command runs, a grid event
// fires), the rows deleted from a grid that names no delete rule and binds a collection of the
// applet's list, or one of a stored component, reach the applet that holds the grid
// (DeleteGridRows), which deletes their components. Grids that name a delete rule, or whose owner
// is not stored yet, keep the deleted keys for the applet's own command of that request; when the
// request ends, the keys it posted are gone.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class AppletSession
  {
    /// <summary>Hands the rows deleted from the top window's bound grids to the applets holding them.</summary>
    Result PostDeletedRows()
    {
      VisualApplet window = Current;
      Result result = Result.Success;
      if (window == null || window.Page == null) return result;
      const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
      foreach (Controls.Grid grid in window.Page.ValueControls().OfType<Controls.Grid>().ToList())
      {
        if (grid.State.DeletedKeys.Count == 0) continue;
        m_DeletesPosted.Add(grid.State);
        if (!string.IsNullOrEmpty(grid.OnRowDeleteRuleId) || grid.Source == null) continue;
        VisualApplet holder = Holder(window, grid.ID);
        IComponent owner = Owner(holder, grid);
        bool direct = !string.IsNullOrEmpty(grid.Bind) && grid.Bind.IndexOf('.') < 0 && holder.CompList.GetByID(grid.Bind) != null;
        if (!direct && (owner == null || owner.PrimaryKey <= 1)) continue;
        MethodInfo delete = holder.GetType().GetMethod("DeleteGridRows", flags, null, new[] { typeof(GridState) }, null);
        result += (Result) delete.Invoke(holder, new object[] { grid.State });
      }
      return result;
    }

    /// <summary>The grids whose deleted keys the request posted.</summary>
    readonly List<GridState> m_DeletesPosted = new List<GridState>();

    /// <summary>The deleted keys belong to the request that posted them: when it ends, they are gone.</summary>
    void DropPostedDeletes()
    {
      foreach (GridState state in m_DeletesPosted)
        state.DeletedKeys.Clear();
      m_DeletesPosted.Clear();
    }
  }
}
