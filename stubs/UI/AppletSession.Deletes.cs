// Stand-in for the web platform's applet host (Welririx.UI.Web), for the rows the user deleted from
// a grid bound to a component collection: when the window posts (a command runs, a grid event
// fires), the rows deleted from a grid that names no delete rule and whose owning component is
// stored reach the applet that holds the grid (DeleteGridRows), which deletes their components.
// Grids that name a delete rule, or whose owner is not stored yet, keep the deleted keys for the
// applet's own command.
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
        if (grid.State.DeletedKeys.Count == 0 || !string.IsNullOrEmpty(grid.OnRowDeleteRuleId) || grid.Source == null)
          continue;
        VisualApplet holder = Holder(window, grid.ID);
        IComponent owner = Owner(holder, grid);
        if (owner == null || owner.PrimaryKey <= 1) continue;
        MethodInfo delete = holder.GetType().GetMethod("DeleteGridRows", flags, null, new[] { typeof(GridState) }, null);
        result += (Result) delete.Invoke(holder, new object[] { grid.State });
      }
      return result;
    }
  }
}
