// Stand-in for the platform's applet class (Welririx.UI.Web), for inspection costs: storing the
// rows a user edited in a grid into the components the grid is bound to, and the system popup
// of an edit box (the values of the column it is bound to) that puts the chosen value back; the
// grids of a view swapped into a container bound like the page's own.
using System.Collections;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
  public partial class VisualApplet
  {
    const string SystemPopupSourceKey = "SystemPopupSource";

    /// <summary>
    /// Opens the popup of the values of a common id of a component class (moniker), for the
    /// control that fired the event; SystemPopupClosed puts the chosen value into it.
    /// </summary>
    public Result SystemPopupSearch(string moniker, string commonId)
    {
      SaveStateValue(SystemPopupSourceKey, VContext.SourceID);
      return OpenGenericSearchWindow(new EventDelegate(SystemPopupClosed), true, true, moniker, commonId, "");
    }

    /// <summary>The popup of the control that fired the event, over the component property it is bound to.</summary>
    public Result SystemPopupSearch()
    {
      var box = FindControl(VContext.SourceID) as EditBox;
      if (box == null || string.IsNullOrEmpty(box.Bind))
        return Result.Success;
      string componentId = box.Bind.Split('.')[0];
      IComponent component = CompList.GetByID(componentId) as IComponent;
      if (component == null)
        return Result.Success;
      return SystemPopupSearch(component.MonikerName, box.Bind);
    }

    /// <summary>Puts the first cell of the chosen row into the control that opened the popup.</summary>
    public Result SystemPopupClosed(params object[] values)
    {
      string source = GetStateValue<string>(SystemPopupSourceKey);
      ClearStateValue(SystemPopupSourceKey);
      GridState grid = values != null && values.Length > 0 ? values[0] as GridState : null;
      if (string.IsNullOrEmpty(source) || grid == null || grid.SelectedRows.Count == 0 || grid.SelectedRows[0].Cells.Count == 0)
        return Result.Success;
      return SetControlValue(source, grid.SelectedRows[0].Cells[0].Value);
    }
  }
}

namespace Welririx.UI.Web
{
  public partial class VisualApplet
  {
    /// <summary>Binds the grids of a view swapped into a container to the applet's components and fills them, as the page's own grids are.</summary>
    void BindGrids(System.Web.UI.Control container)
    {
      foreach (Controls.Grid grid in Descendants(container).OfType<Controls.Grid>())
      {
        Controls.Grid g = grid;
        if (g.Source == null && !string.IsNullOrEmpty(g.Bind))
        {
          g.Source = () => GetComponentProperty(g.Bind) as IEnumerable;
          g.State.Refresh(true);
        }
      }
    }

    static System.Collections.Generic.IEnumerable<System.Web.UI.Control> Descendants(System.Web.UI.Control c)
    {
      foreach (System.Web.UI.Control child in c.Controls)
      {
        yield return child;
        foreach (System.Web.UI.Control d in Descendants(child))
          yield return d;
      }
    }
  }
}

namespace Welririx.UI.Web
{
  public partial class VisualApplet
  {
    /// <summary>Sets a browser attribute of a control by its name and value (such as "enabled" "False").</summary>
    public Result SetControlAttribute(string id, string attribute, string name, string value)
    {
      if (FindControl(id) == null)
        return new Result(this, 1, ResultSeverity.Error, "No control " + id);
      Session.Send("attribute " + id + " " + name + "=" + (value ?? "").ToLowerInvariant());
      return Result.Success;
    }

    /// <summary>The local string of the key with {0} to {3} filled from the arguments.</summary>
    public Result LoadLocalString(ref string text, string key, string arg0, string arg1, string arg2, string arg3)
    {
      return Controls.ServerApplication.Strings.LoadLocalString(ref text, this, key, arg0, arg1, arg2, arg3);
    }

  }
}
