// Stand-in for the web platform's contained applets (Welririx.UI.Web): applets that show their view
// (a user control, .ascx) inside a container of their parent's page, such as the detail panes of
// the asset browser and the information panes of the inspection type setup.
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class ContainedVisualApplet : ChildVisualApplet
  {
    public ContainedVisualApplet()
    {
      PrimaryKey = 1;
    }

    /// <summary>The key of the record the applet shows; 1 while it shows none.</summary>
    public int PrimaryKey { get; set; }

    /// <summary>Shows the applet's view (PageUrl) in the container of the parent's page.</summary>
    public virtual Result InitViewEx(object key, string containerId)
    {
      if (key != null && Converter.CastToInt(key) > 1)
        PrimaryKey = Converter.CastToInt(key);
      if (ContainerId == null)
        ContainerId = containerId;
      if (PageUrl == null)
        return Result.Success;
      System.Web.UI.Control container = Parent == null ? null : Parent.FindControl(Parent.DecoratedId(containerId));
      if (container == null)
      {
        // The parent's page is not there yet: the view is loaded with it.
        ViewUrlPending = PageUrl;
        return Result.Success;
      }
      container.Controls.Clear();
      ViewLoader.LoadInto(container, PageUrl, ControlDecorator);
      return Result.Success;
    }

    public virtual Result InitViewEx(object key, UserControlContainer container)
    {
      return InitViewEx(key, container.ID);
    }

    /// <summary>A view to load into the container once the parent's page is built.</summary>
    internal string ViewUrlPending { get; set; }
  }

  /// <summary>A pane of the asset browser that shows one node's record.</summary>
  public partial class BrowserDetailApplet : ContainedVisualApplet
  {
  }
}
