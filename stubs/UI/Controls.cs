// Stand-in for the web platform's page and control classes (Welririx.UI.Web.Controls). A page is
// built from its .aspx view by ViewLoader; its controls hold the values the browser shows and
// posts, bound to component properties by their Bind path, and grids hold rows and selections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
  public class Page : System.Web.UI.Page
  {
    public string HeaderTitle { get; set; }

    /// <summary>The view's path as the applet opened it.</summary>
    public string ViewPath { get; set; }

    /// <summary>Runs the page's init and load, as the platform does when the browser asks for it.</summary>
    public void Start()
    {
      OnInit(EventArgs.Empty);
      OnLoad(EventArgs.Empty);
    }

    /// <summary>All value controls of the page, in view order.</summary>
    public IEnumerable<ValueControl> ValueControls()
    {
      return Walk(this).OfType<ValueControl>();
    }

    static IEnumerable<System.Web.UI.Control> Walk(System.Web.UI.Control c)
    {
      foreach (System.Web.UI.Control child in c.Controls)
      {
        yield return child;
        foreach (var d in Walk(child)) yield return d;
      }
    }
  }

  public class InfoViewerPage : Page { }

  /// <summary>A control that shows and posts a value, optionally bound to a component property.</summary>
  public class ValueControl : System.Web.UI.Control
  {
    public string Bind { get; set; }
    public bool Required { get; set; }
    public virtual object Value { get; set; }
  }

  public class EditBox : ValueControl { }
  public class HTMLComments : ValueControl { }

  public class Button : System.Web.UI.Control
  {
    /// <summary>The applet method the button calls.</summary>
    public string Command { get; set; }
  }

  public class GroupBox : System.Web.UI.Control { }
  /// <summary>Holds the controls of a child applet's view inside a page.</summary>
  public class UserControlContainer : System.Web.UI.Control
  {
    /// <summary>Empties the container before a child applet loads its view into it.</summary>
    public void PreLoad(VisualContext context)
    {
      Controls.Clear();
    }
  }
  public class NavigationBar : System.Web.UI.Control { }

  public class GridColumn : System.Web.UI.Control
  {
    /// <summary>The property of a row's item that the column shows.</summary>
    public string Bind { get; set; }
  }

  /// <summary>A grid bound to a component collection; its value is its GridState.</summary>
  public class Grid : ValueControl
  {
    public Grid()
    {
      CanAdd = CanEdit = CanDelete = true;
      State = new GridState(this);
    }

    public bool CanAdd { get; set; }
    public bool CanEdit { get; set; }
    public bool CanDelete { get; set; }

    /// <summary>The item property that keys a row.</summary>
    public string KeyField { get; set; }

    public List<GridColumn> Columns { get { return Controls.OfType<GridColumn>().ToList(); } }
    public GridState State { get; private set; }

    public override object Value
    {
      get { return State; }
      set { }
    }

    /// <summary>Finds the bound collection; the page's loader sets it.</summary>
    public Func<IEnumerable> Source { get; set; }
  }

  /// <summary>The rows a grid shows and the ones the user selected.</summary>
  public class GridState
  {
    readonly Grid m_Grid;

    public GridState(Grid grid)
    {
      m_Grid = grid;
      Rows = new GridRowCollection();
      SelectedRows = new GridRowCollection();
    }

    public string ID { get { return m_Grid.ID; } }
    public GridRowCollection Rows { get; private set; }
    public GridRowCollection SelectedRows { get; private set; }

    /// <summary>Reloads the rows from the bound collection; the selection is dropped when asked.</summary>
    public Result Refresh(bool clearSelection)
    {
      if (m_Grid.Source == null)
        return new Result(this, 1, ResultSeverity.Error, "Grid " + m_Grid.ID + " is bound to nothing.");
      IEnumerable items = m_Grid.Source();
      Rows.Clear();
      if (clearSelection) SelectedRows.Clear();
      if (items == null) return Result.NoDataFound;
      foreach (object item in items)
      {
        var row = new GridRow { Item = item };
        if (!string.IsNullOrEmpty(m_Grid.KeyField))
          row.Key = Binding.GetPath(item, m_Grid.KeyField);
        foreach (GridColumn col in m_Grid.Columns)
          row.Cells.Add(new GridCell { ColumnID = col.ID, Value = Binding.GetPath(item, col.Bind) });
        Rows.Add(row);
      }
      return Result.Success;
    }

    public class GridCell
    {
      public string ColumnID { get; set; }
      public object Value { get; set; }
    }

    public class GridCellCollection : List<GridCell>
    {
      public GridCell this[string columnId] { get { return Find(c => c.ColumnID == columnId); } }
    }

    public class GridRow
    {
      public GridRow() { Cells = new GridCellCollection(); }
      public object Item { get; set; }
      public object Key { get; set; }
      public GridCellCollection Cells { get; private set; }
    }

    public class GridRowCollection : List<GridRow> { }
  }

  /// <summary>Reads and writes dotted property paths, as the platform's binding does.</summary>
  public static class Binding
  {
    public static object GetPath(object target, string path)
    {
      foreach (string part in path.Split('.'))
      {
        if (target == null) return null;
        var p = target.GetType().GetProperty(part);
        if (p == null) throw new ArgumentException("No property " + part + " on " + target.GetType().Name);
        target = p.GetValue(target, null);
      }
      return target;
    }

    public static void SetPath(object target, string path, object value)
    {
      string[] parts = path.Split('.');
      for (int i = 0; i < parts.Length - 1 && target != null; i++)
        target = GetPath(target, parts[i]);
      if (target == null) throw new ArgumentException("Nothing to set " + path + " on");
      var p = target.GetType().GetProperty(parts[parts.Length - 1]);
      if (p == null) throw new ArgumentException("No property " + parts[parts.Length - 1] + " on " + target.GetType().Name);
      p.SetValue(target, Converter.ConvertToType(value, p.PropertyType), null);
    }
  }
}
