// Stand-in for the web platform's info viewer (Welririx.UI.Web.InfoViewerApplet), for the
// inspection update viewer: printing a page, the viewer's group box title, and handing the
// shown record on to the contained child applets.
using System.Linq;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class InfoViewerApplet
  {
    /// <summary>The viewer's print button: the browser prints the named page of the viewer.</summary>
    public virtual Result DefaultPrintRule(string sPageName)
    {
      Session.Send("print " + (string.IsNullOrEmpty(sPageName) ? ViewUrl : sPageName));
      return Result.Success;
    }

    /// <summary>
    /// Titles the viewer's group boxes that have no title of their own with the shown record:
    /// its kind and key.
    /// </summary>
    public void SetGroupBoxTitle()
    {
      Core.Business.IComponent component = InfoViewerComponent == null ? null : CompList.GetByID(InfoViewerComponent);
      if (Page == null || component == null)
        return;
      string title = component.GetType().Name + " " + component.PrimaryKey;
      foreach (GroupBox box in Controls.Page.Walk(Page).OfType<GroupBox>())
        if (string.IsNullOrEmpty(box.GroupBoxTitle))
          box.GroupBoxTitle = title;
    }

    /// <summary>The contained child applets show the viewer's components again after a change.</summary>
    public Result ToChildApplets()
    {
      Result result = Result.Success;
      foreach (VisualApplet child in Children.Where(c => !c.IsClosed && c.ContainerId != null).ToList())
        result += child.UpdateGridStates();
      return result;
    }
  }
}
