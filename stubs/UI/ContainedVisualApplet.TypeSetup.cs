// Stand-in for the web platform's contained applets (Welririx.UI.Web): the grids of a contained
// applet's view show the applet's components, as a window's grids show its applet's (the
// inspection type setup's panes list the types and observation codes).
using System.Collections;
using System.Linq;
using Welririx.Core;

namespace Welririx.UI.Web
{
  public partial class ContainedVisualApplet
  {
    /// <summary>Binds the grids of the applet's container to its components and fills them.</summary>
    protected override Result InitialLoad()
    {
      Result result = base.InitialLoad();
      System.Web.UI.Control container = Parent == null || ContainerId == null ? null : Parent.FindControl(Parent.DecoratedId(ContainerId));
      if (container == null)
        return result;
      foreach (Controls.Grid grid in PaneControls(container).OfType<Controls.Grid>().Where(g => g.Source == null && !string.IsNullOrEmpty(g.Bind)))
      {
        Controls.Grid g = grid;
        g.Source = () => GetComponentProperty(g.Bind) as IEnumerable;
        g.State.Refresh(true);
      }
      return result;
    }

    static System.Collections.Generic.IEnumerable<System.Web.UI.Control> PaneControls(System.Web.UI.Control c)
    {
      foreach (System.Web.UI.Control child in c.Controls)
      {
        yield return child;
        foreach (System.Web.UI.Control d in PaneControls(child))
          yield return d;
      }
    }
  }
}
