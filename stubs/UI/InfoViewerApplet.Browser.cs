// Stand-in for the web platform's info viewer: its edit button and grid row deletion.
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class InfoViewerApplet
  {
    /// <summary>True after the user pressed the viewer's edit button.</summary>
    protected bool InEditMode { get; private set; }

    /// <summary>The viewer's edit button: the viewer goes into edit mode.</summary>
    public virtual Result InfoEditButtonClicked(string editID)
    {
      InEditMode = true;
      return Result.Success;
    }
  }

  public partial class VisualApplet
  {
    /// <summary>The user deleted rows of a grid: they leave the collection the grid is bound to.</summary>
    protected virtual Result DeleteGridRows(GridState grid)
    {
      return HandleDeleteGridRowsEvent(grid);
    }
  }
}

namespace Welririx.UI.Web
{
  using System.Reflection;
  using Welririx.UI.Web.Events;

  /// <summary>When a page checks its required fields.</summary>
  public enum PageValidationMode
  {
    None,
    Always,
    /// <summary>The page's own validation group rules (the required fields).</summary>
    Default
  }

  public partial class VisualApplet
  {
    /// <summary>When the page checks its required fields; None leaves it to the applet.</summary>
    public PageValidationMode PageValidationMode { get; set; }

    /// <summary>A message box whose answer goes to the callback.</summary>
    public Result OpenMessageBox(string message, EventDelegate callback, object tag)
    {
      return OpenMessageBox(message, CmdShowMessageBox.MessageBoxType.OK, callback);
    }

    /// <summary>Shows a failed result's message in an error box.</summary>
    public Result OpenErrorBox(Result result)
    {
      return OpenMessageBox(result == null ? "" : result.Description);
    }

    /// <summary>The window's close button: the view closes.</summary>
    public Result DefaultCloseRule()
    {
      return CloseView();
    }

    /// <summary>Makes every control under the one given read-only.</summary>
    public void DisableAllControls(System.Web.UI.Control root)
    {
      if (root == null)
        return;
      var web = root as System.Web.UI.WebControls.WebControl;
      if (web != null)
        web.Enabled = false;
      foreach (System.Web.UI.Control child in root.Controls)
        DisableAllControls(child);
    }

    /// <summary>Takes an extension's applet out of the applet's children.</summary>
    public Result RemoveExtensionChild(AgencyPageExtension extension, bool refresh)
    {
      VisualDelegate child = extension == null ? null : FindChild(extension.AppletMoniker);
      return child == null ? Result.Success : RemoveChild(child.AppletID);
    }

    /// <summary>Shows the bound components' current values in the window's controls again.</summary>
    public Result ToWindow(object data)
    {
      return UpdateGridStates();
    }
  }
}
