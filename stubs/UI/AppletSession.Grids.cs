// Stand-in for the web platform's applet host (Welririx.UI.Web), for the grids' row events: the
// user adds a row to a grid of the open window (its own or a pane's) or changes a row's cells; each
// cell takes the type of its column; then the grid's event reaches the applet that holds the grid:
// the rule the grid names (OnRowAddRuleId, OnRowChangeRuleId; a change rule that takes the row's
// key gets it, opens the row's editor and leaves the cells as they were), else the applet's own
// handler, which stores the rows (AddGridRows, UpdateGridRows) or, while the component owning the
// grid's collection is not stored yet, binds them to it (BindAddedGridRows, BindUpdatedGridRows). A
// grid takes the row events it offers only, as the applet set its add, edit and delete flags, and
// cells of its shown columns that are not read-only. The user types into the cells of the new row
// of a grid that offers add.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class AppletSession
  {
    /// <summary>The user adds a row to a grid of the top window, typing its cells ("columnId=value").</summary>
    public Result AddRow(string gridId, params string[] cells)
    {
      return GridEvent(gridId, -1, cells);
    }

    /// <summary>The user changes cells ("columnId=value") of a grid row (by position, from 0) of the top window.</summary>
    public Result ChangeRow(string gridId, int row, params string[] cells)
    {
      return GridEvent(gridId, row, cells);
    }

    Result GridEvent(string gridId, int rowIndex, string[] cells)
    {
      VisualApplet window = Current;
      var grid = window == null ? null : window.FindControl(gridId) as Controls.Grid;
      if (grid == null) return new Result(this, 1, ResultSeverity.Error, "No grid " + gridId);
      if (rowIndex >= grid.State.Rows.Count) return new Result(this, 1, ResultSeverity.Error, "No such row");
      bool added = rowIndex < 0;
      Result refused = Unoffered(grid, added ? grid.CanAdd : grid.CanEdit, added ? "add" : "change");
      if (refused != null) return refused;
      string locked = cells.Select(c => c.Split('=')[0]).FirstOrDefault(id => Locked(grid, id));
      if (locked != null) return new Result(this, 1, ResultSeverity.Error, "Column " + locked + " of grid " + gridId + " is hidden or read-only");
      string rule = added ? grid.OnRowAddRuleId : grid.OnRowChangeRuleId;
      VisualApplet owner = Holder(window, gridId);
      VisualApplet handler = string.IsNullOrEmpty(rule) ? owner : Handler(window, rule, gridId);
      handler.VContext.SourceID = gridId;
      // A change rule that takes the row's key opens the row's editor: the grid's cells stay as they are.
      bool byKey = !added && !string.IsNullOrEmpty(rule) && !handler.GetType().GetMethods().Any(m => m.Name == rule && m.GetParameters().Length == 0);
      return Event(handler, () =>
      {
        Result result = Post(handler);
        if (!result.IsSuccess) return result;
        if (byKey) return result + Invoke(handler, rule, new[] { grid.State.Rows[rowIndex].Key });
        GridState state = grid.State;
        // Rows added before that a refresh has taken out of the grid are no longer pending.
        state.AddedRows.RemoveAll(r => !state.Rows.Contains(r));
        GridState.GridRow row = added ? state.AddNewRow() : state.Rows[rowIndex];
        if (!added && !state.UpdatedRows.Contains(row)) state.UpdatedRows.Add(row);
        foreach (string cell in cells)
        {
          int eq = cell.IndexOf('=');
          if (eq <= 0)
            return new Result(this, 1, ResultSeverity.Error, "A cell is given as columnId=value, not " + cell);
          result += state.SetCellData(row.Code, cell.Substring(0, eq), cell.Substring(eq + 1));
        }
        foreach (GridState.GridCell c in row.Cells)
        {
          Type type = CellType(grid, c);
          // An empty cell posts as empty text.
          c.Value = type == null ? c.Value ?? "" : Converter.ConvertToType(c.Value, type);
        }
        if (!result.IsSuccess) return result;
        if (!string.IsNullOrEmpty(rule)) return result + Invoke(handler, rule, new object[0]);
        return result + RowHandler(owner, grid, added);
      });
    }

    /// <summary>
    /// The user types into a cell ("gridId!columnId") of the new row of a grid of the top window that
    /// offers add, a shown column the user may edit; the page posts it, and the applet reads it as
    /// the control "gridId!columnId" (the grid's editor row), which the row added next takes.
    /// </summary>
    Result SetNewRowCell(string cellId, object value)
    {
      int bang = cellId.IndexOf('!');
      var grid = CurrentControl(cellId.Substring(0, bang)) as Controls.Grid;
      GridColumn column = grid == null ? null : grid.Columns[cellId.Substring(bang + 1)];
      if (column == null) return new Result(this, 1, ResultSeverity.Error, "No control " + cellId);
      if (!Usable(column) || column.ReadOnly)
        return new Result(this, 1, ResultSeverity.Error, "Control " + cellId + " is disabled or hidden");
      return Unoffered(grid, grid.CanAdd, "add") ?? grid.State.SetCellData(GridState.EditorRecordCode, column.ID, value);
    }

    /// <summary>The refusal of a row event the grid does not offer (its CanAdd, CanEdit or CanDelete off); null when it offers it.</summary>
    Result Unoffered(Controls.Grid grid, bool offered, string edit)
    {
      return offered ? null : new Result(this, 1, ResultSeverity.Error, "The grid " + grid.ID + " offers no row " + edit);
    }

    /// <summary>True for a column (by id or bind) the user cannot type into: hidden (HideAlways) or read-only.</summary>
    static bool Locked(Controls.Grid grid, string columnId)
    {
      GridColumn column = grid.Columns[columnId] ?? grid.Columns.FirstOrDefault(c => c.Bind == columnId);
      return column != null && (column.HideAlways || column.ReadOnly);
    }

    /// <summary>The applet whose view holds the control: the innermost pane whose prefix it has, else the window's.</summary>
    static VisualApplet Holder(VisualApplet window, string controlId)
    {
      foreach (VisualApplet pane in window.Children.Where(c => !c.IsClosed && c.ContainerId != null && c.Page == window.Page))
        if (controlId.StartsWith(pane.ControlDecorator))
          return Holder(pane, controlId);
      return window;
    }

    /// <summary>The applet's own handler of the grid's added or changed rows, protected as it is.</summary>
    static Result RowHandler(VisualApplet applet, Controls.Grid grid, bool added)
    {
      string componentId = string.IsNullOrEmpty(grid.Bind) ? null : grid.Bind.Split('.')[0];
      IComponent owner = Owner(applet, grid);
      const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
      if (owner != null && owner.PrimaryKey <= 1 && applet is ChildVisualApplet)
      {
        MethodInfo bind = applet.GetType().GetMethod(added ? "BindAddedGridRows" : "BindUpdatedGridRows", flags, null,
          new[] { typeof(GridState), typeof(bool).MakeByRefType() }, null);
        return (Result) bind.Invoke(applet, new object[] { grid.State, false });
      }
      MethodInfo store = applet.GetType().GetMethod(added ? "AddGridRows" : "UpdateGridRows", flags, null,
        new[] { typeof(GridState), typeof(string) }, null);
      Result result = (Result) store.Invoke(applet, new object[] { grid.State, componentId });
      // The rows the base handler stored were readable to the applet's own; now they are saved.
      if (applet.StoredEdits != null) applet.StoredEdits.AcceptEdits();
      applet.StoredEdits = null;
      return result;
    }

    /// <summary>The component owning the collection the grid binds ("Component.Collection"), in the applet's list; null when none.</summary>
    static IComponent Owner(VisualApplet applet, Controls.Grid grid)
    {
      if (string.IsNullOrEmpty(grid.Bind) || grid.Bind.IndexOf('.') < 0) return null;
      return applet.CompList.GetByID(grid.Bind.Split('.')[0]);
    }

    /// <summary>The type of a cell: its column's data type, else that of the plain value the column binds in the grid's items; null keeps the text.</summary>
    static Type CellType(Controls.Grid grid, GridState.GridCell cell)
    {
      switch (cell.Column == null ? DataType.String : cell.Column.DataType)
      {
        case DataType.Integer: return typeof(int);
        case DataType.Numeric: return typeof(double);
        case DataType.DateTime: return typeof(DateTime);
        case DataType.Boolean: return typeof(bool);
      }
      object items = grid.State.DataSource;
      Type item = items == null ? null : items.GetType().GetInterfaces()
        .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
        .Select(i => i.GetGenericArguments()[0]).FirstOrDefault();
      if (item == null || cell.Column == null || string.IsNullOrEmpty(cell.Column.Bind)) return null;
      string[] parts = cell.Column.Bind.Split('.');
      // A bind such as "Component.Property" names the items' component first.
      for (int i = PropertyPath.Find(item, parts[0]) == null ? 1 : 0; i < parts.Length && item != null; i++)
      {
        PropertyInfo p = PropertyPath.Find(item, parts[i]);
        item = p == null ? null : p.PropertyType;
      }
      return item != null && (item.IsPrimitive || item == typeof(DateTime) || item == typeof(decimal)) ? item : null;
    }
  }
}
