// Stand-in for the web platform's child applet (Welririx.UI.Web): a user control swapped into a
// container of the child's view shows the applet's components, as the view's own grids do.
using System.Collections;
using System.Linq;
using Welririx.Core;

namespace Welririx.UI.Web
{
  public partial class ChildVisualApplet
  {
    /// <summary>
    /// Loads the user control's view into the container; its grids that are bound to a component
    /// of the applet show that component's items.
    /// </summary>
    public new Result SwapView(string containerId, string url)
    {
      Result result = base.SwapView(containerId, url);
      System.Web.UI.Control container = FindControl(GetDecoratedName(containerId));
      if (!result.IsSuccess || container == null)
        return result;
      foreach (Controls.Grid grid in Descendants(container).OfType<Controls.Grid>().Where(g => g.Source == null && !string.IsNullOrEmpty(g.Bind)))
      {
        Controls.Grid bound = grid;
        bound.Source = () => GetComponentProperty(bound.Bind) as IEnumerable;
      }
      return result;
    }

    static System.Collections.Generic.IEnumerable<System.Web.UI.Control> Descendants(System.Web.UI.Control control)
    {
      foreach (System.Web.UI.Control child in control.Controls)
      {
        yield return child;
        foreach (System.Web.UI.Control inner in Descendants(child))
          yield return inner;
      }
    }
  }
}
