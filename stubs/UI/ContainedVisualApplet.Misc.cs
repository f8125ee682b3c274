// Stand-in for the platform's contained applets (Welririx.UI.Web.ContainedVisualApplet): a contained
// applet finds its own controls by the ids its view gives them, as well as by their decorated ids.
namespace Welririx.UI.Web
{
  public partial class ContainedVisualApplet
  {
    /// <summary>The control of the id; else, in a container, the applet's own control of that id.</summary>
    public new System.Web.UI.Control FindControl(string id)
    {
      System.Web.UI.Control control = base.FindControl(id);
      if (control == null && ContainerId != null && id != null && !id.StartsWith(ControlDecorator))
        control = base.FindControl(DecoratedId(id));
      return control;
    }
  }
}
