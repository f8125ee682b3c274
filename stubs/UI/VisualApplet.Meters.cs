// Stand-in for the web platform's applet classes (Welririx.UI.Web): the members the meter reading
// and scheduled maintenance applets use: typed state values and message boxes with a type, whose
// answer goes to a callback of the applet; the info viewer's moves and its save.
using System;
using System.Linq;
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {
    /// <summary>A state value cast to the type; the type's empty value when there is none.</summary>
    public T GetStateValue<T>(string key)
    {
      object v = GetStateValue(key);
      if (v == null) return default(T);
      return v is T ? (T) v : (T) Converter.ConvertToType(v, typeof(T));
    }

    /// <summary>Shows a message box of a type (OK, Yes/No, ...).</summary>
    public Result OpenMessageBox(string message, CmdShowMessageBox.MessageBoxType type)
    {
      Session.Send("message box (" + type + "): " + message);
      return Result.Success;
    }

    /// <summary>
    /// Shows a message box whose answer goes to the callback: the browser calls it with the
    /// answer ("true" for Yes/OK, "false" otherwise) as its first argument.
    /// </summary>
    public Result OpenMessageBox(string message, CmdShowMessageBox.MessageBoxType type, EventDelegate callback, params CmdShowMessageBox.MessageBoxButton[] buttons)
    {
      string answer = callback == null ? "" : " -> " + callback.Method.Name;
      string extra = buttons == null || buttons.Length == 0 ? "" : "; " + string.Join(", ", buttons.Select(b => b.ToString()));
      Session.Send("message box (" + type + extra + answer + "): " + message);
      if (callback != null) Session.AwaitAnswer(this, callback);
      return Result.Success;
    }
  }
}

namespace Welririx.UI.Web
{
  public partial class InfoViewerApplet
  {
    /// <summary>The viewer moves to the record of the key it is given: the component loads it.</summary>
    public virtual Result InfoNextButtonClicked(object key, bool windowClosed)
    {
      return ShowRecord(key);
    }

    public virtual Result InfoPreviousButtonClicked(object key, bool windowClosed)
    {
      return ShowRecord(key);
    }

    /// <summary>
    /// The viewer's save: checks the page's required fields and stores the shown component's
    /// values over its record.
    /// </summary>
    public virtual Result DefaultUpdateRule()
    {
      if (!ValidatePageControls())
        return new Result(this, 1, ResultSeverity.Error, "A required field is empty.");
      Core.Business.IComponent component = CompList.GetByID(InfoViewerComponent);
      if (component == null)
        return new Result(this, 1, ResultSeverity.Error, "No record to save.");
      return component.Update();
    }

    Result ShowRecord(object key)
    {
      Core.Business.IComponent component = CompList.GetByID(InfoViewerComponent);
      if (component == null || key == null)
        return new Result(this, 1, ResultSeverity.Error, "No record to show.");
      InfoViewerKey = key;
      component.PrimaryKey = Converter.CastToInt(key);
      return component.LoadByKey();
    }
  }
}

namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {
    /// <summary>
    /// Stores the grid's changed rows: each updated row's cell values go into the component the
    /// row shows (by the columns' bind paths) and the component is updated; then the rows are shown
    /// again, the changed rows readable until the applet's own handler has run (StoredEdits).
    /// </summary>
    protected virtual Result UpdateGridRows(GridState grid)
    {
      if (grid == null)
        return Result.Success;
      Result result = Result.Success;
      foreach (GridState.GridRow row in grid.UpdatedRows)
      {
        var item = row.Item as Core.Business.IComponent;
        if (item == null)
          continue;
        foreach (GridState.GridCell cell in row.Cells)
          if (cell.Column != null && !string.IsNullOrEmpty(cell.Column.Bind) && !cell.Column.ReadOnly)
            result += item.SetProperty(cell.Column.Bind, cell.Value);
        result += item.Update();
      }
      if (result.IsSuccess)
      {
        StoredEdits = grid;
        result += grid.Refresh(false);
      }
      return result;
    }

    /// <summary>UpdateGridRows of a grid bound to the component of the id.</summary>
    protected virtual Result UpdateGridRows(GridState grid, string componentId)
    {
      return UpdateGridRows(grid);
    }

    /// <summary>AddGridRows of a grid bound to the component of the id.</summary>
    protected virtual Result AddGridRows(GridState grid, string componentId)
    {
      return AddGridRows(grid);
    }
  }
}
