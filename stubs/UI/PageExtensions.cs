// Stand-in for the web platform's agency page extensions: extra pages (an applet and its view)
// that an agency adds to a module's page, as tabs or as controls put on the form.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  /// <summary>One page extension: its applet, its view's component and the tab title.</summary>
  public partial class AgencyPageExtension
  {
    public string ClassName { get; set; }
    public string AppletMoniker { get; set; }
    public string ChildMoniker { get; set; }
    public string Title { get; set; }
    /// <summary>The id in the applet's component list of the component the extension hangs off.</summary>
    public string ParentCompListID { get; set; }
    public object ParentComponent { get; set; }
  }

  /// <summary>The page extensions added to one page.</summary>
  public partial class AgencyPageExtensionColl : IEnumerable<AgencyPageExtension>
  {
    public AgencyPageExtensionColl()
    {
      List = new List<AgencyPageExtension>();
    }

    public List<AgencyPageExtension> List { get; private set; }

    public void Add(AgencyPageExtension extension)
    {
      List.Add(extension);
    }

    public IEnumerator<AgencyPageExtension> GetEnumerator() { return List.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
  }

  /// <summary>Puts page extensions on a page: as controls of its form, or as tabs of a tab pane.</summary>
  public static partial class ServerControlUtils
  {
    /// <summary>Each extension's view goes on the form in a container named after its applet.</summary>
    public static Result AddPageExtensionCollection(AgencyPageExtensionColl extensions, string pageName, System.Web.UI.Control form)
    {
      if (form == null)
        return new Result(null, 1, ResultSeverity.Error, "No form on " + pageName);
      foreach (AgencyPageExtension ext in extensions)
        form.Controls.Add(new UserControlContainer { ID = (ext.AppletMoniker ?? ext.ClassName ?? "").Replace(".", "_") });
      return Result.Success;
    }

    /// <summary>Adds a tab to the tab pane for the extension, named by the handle, with its title.</summary>
    public static Result AddPageExtensionTabCommand(AgencyPageExtension ext, VisualContext context, string tabPaneId, string handle)
    {
      var pane = context.Page == null ? null : context.Page.FindById(tabPaneId) as TabPane;
      if (pane == null)
        return new Result(null, 1, ResultSeverity.Error, "No tab pane " + tabPaneId);
      pane.Pages.Add(new TabPage(string.IsNullOrEmpty(ext.Title) ? handle : ext.Title) { Title = ext.Title, Moniker = ext.AppletMoniker });
      return Result.Success;
    }
  }
}
