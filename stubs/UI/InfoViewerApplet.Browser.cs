// Stand-in for the web platform's info viewer: its edit button and grid row deletion.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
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
    /// <summary>
    /// The user deleted rows of a grid: the stored items of the collection the grid is bound to whose
    /// keys were deleted are deleted, then the items leave the collection.
    /// </summary>
    protected virtual Result DeleteGridRows(GridState grid)
    {
      Controls.Grid g = grid == null ? null : grid.Grid;
      IEnumerable items = g == null || g.Source == null || string.IsNullOrEmpty(g.KeyField) ? null : g.Source();
      var keys = grid == null ? new List<string>() : grid.DeletedKeys.Select(k => Converter.CastToString(k)).ToList();
      Result result = Result.Success;
      foreach (IComponent item in (items ?? new object[0]).OfType<IComponent>().Where(i => keys.Contains(Converter.CastToString(Binding.GetPath(i, g.KeyField)))).ToList())
      {
        result += item.BeginTransaction();
        result += item.Delete();
        result += result.IsSuccess ? item.CommitTransaction() : item.RollBackTransaction();
        if (result.HasFailed)
        {
          grid.AcceptEdits();
          return result + grid.Refresh(false);
        }
      }
      return result + HandleDeleteGridRowsEvent(grid);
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
