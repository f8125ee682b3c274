// Stand-in for the web platform's grid (Welririx.UI.Web.Controls.Grid) and its posted state. A grid
// gets its rows from its bound component collection (Refresh) or from data the applet adds
// (DataTable, DataView, DataSet, DataRow[], component items), keeps the user's selection and the
// rows the user added, changed or deleted until the applet accepts the edits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web.UI.WebControls;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
  /// <summary>The kind of value a grid column shows and edits.</summary>
  public enum DataType { String, Text, Integer, Numeric, DateTime, Code, Combo, Boolean }

  public partial class GridColumn : WebControl
  {
    public GridColumn() { }

    public GridColumn(string id, string displayName) : this(id, displayName, null) { }

    public GridColumn(string id, string displayName, string bind)
    {
      ID = id;
      DisplayName = displayName;
      Bind = bind;
    }

    /// <summary>The property of a row's item that the column shows.</summary>
    public string Bind { get; set; }
    /// <summary>The column's caption.</summary>
    public string DisplayName { get; set; }
    public DataType DataType { get; set; }
    public EditBox.TextFormats Format { get; set; }
    public int DecimalPlaces { get; set; }
    /// <summary>The value a new row gets in this column.</summary>
    public string DefaultValue { get; set; }
    /// <summary>The column is never shown, but its values are kept and posted.</summary>
    public bool HideAlways { get; set; }
    /// <summary>The component whose values the column looks up.</summary>
    public string Moniker { get; set; }
    /// <summary>The applet whose columns this column stands for, and how it shows them.</summary>
    public string SourceMoniker { get; set; }
    public string SourceMode { get; set; }
    /// <summary>The column's values are links: Zoom names the target, ZoomColumn the column whose
    /// value is passed, ZoomRule the applet method called.</summary>
    public string Zoom { get; set; }
    public string ZoomColumn { get; set; }
    public string ZoomRule { get; set; }
    public bool HasPopup { get; set; }
    public string PopupRule { get; set; }
    /// <summary>The applet method the column's popup button calls.</summary>
    public string Command { get; set; }
    /// <summary>The user cannot edit the column's cells.</summary>
    public bool ReadOnly { get; set; }
  }

  /// <summary>The columns of a grid, kept as the grid's child controls.</summary>
  public partial class GridColumnCollection : IEnumerable<GridColumn>
  {
    readonly Grid m_Grid;
    internal GridColumnCollection(Grid grid) { m_Grid = grid; }

    List<GridColumn> All { get { return m_Grid.Controls.OfType<GridColumn>().ToList(); } }

    public int Count { get { return All.Count; } }
    public GridColumn this[int index] { get { return All[index]; } }
    /// <summary>The column with the id, or null.</summary>
    public GridColumn this[string id] { get { return All.FirstOrDefault(c => c.ID == id); } }

    public void Add(GridColumn column) { m_Grid.Controls.Add(column); }

    /// <summary>Puts the column at the position among the grid's columns.</summary>
    public void InsertAt(int index, GridColumn column)
    {
      List<GridColumn> all = All;
      if (index >= all.Count) { Add(column); return; }
      m_Grid.Controls.AddAt(m_Grid.Controls.IndexOf(all[Math.Max(index, 0)]), column);
    }

    public void Remove(GridColumn column) { m_Grid.Controls.Remove(column); }

    public void Clear()
    {
      foreach (GridColumn c in All) m_Grid.Controls.Remove(c);
    }

    public IEnumerator<GridColumn> GetEnumerator() { return All.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  /// <summary>A grid bound to a component collection or filled with data; its value is its GridState.</summary>
  public partial class Grid : ValueWebControl
  {
    public Grid()
    {
      CanAdd = CanEdit = CanDelete = true;
      Columns = new GridColumnCollection(this);
      State = new GridState(this);
    }

    public bool CanAdd { get; set; }
    public bool CanEdit { get; set; }
    public bool CanDelete { get; set; }

    /// <summary>The item property, or the column, that keys a row.</summary>
    public string KeyField { get; set; }
    /// <summary>The column whose values key the rows, when the rows come as data.</summary>
    public string KeyColumn { get; set; }
    /// <summary>Column ids are their bind paths.</summary>
    public bool UseBindForId { get; set; }

    public string Title { get; set; }
    public bool MultiSelect { get; set; }
    /// <summary>The selected row's cells are posted with the selection.</summary>
    public bool SendSelectedRow { get; set; }
    public bool InlineEdit { get; set; }
    public bool CanPage { get; set; }
    public int PagerRows { get; set; }

    /// <summary>The access rights needed to add, edit and delete rows; 0 for none.</summary>
    public int AddAccessID { get; set; }
    public int EditAccessID { get; set; }
    public int DeleteAccessID { get; set; }

    /// <summary>The applet methods called on a double click and on row edits.</summary>
    public string OnDoubleClickRuleId { get; set; }
    public string OnRowAddRuleId { get; set; }
    public string OnRowChangeRuleId { get; set; }
    public string OnRowDeleteRuleId { get; set; }

    public GridColumnCollection Columns { get; private set; }
    public GridState State { get; private set; }

    /// <summary>The column whose popup the user opened last.</summary>
    public GridColumn PopupColumn { get; set; }

    /// <summary>A value handed to the grid (a popup's choice) goes into the popup column's cell of
    /// the row being edited: the selected row, else the editor row.</summary>
    public override object Value
    {
      get { return State; }
      set
      {
        if (value is GridState || PopupColumn == null) return;
        GridState.GridRow row = State.SelectedRows.FirstOrDefault() ?? State.FindRow(GridState.EditorRecordCode);
        State.SetCellData(row.Code, PopupColumn.ID, value);
        if (row != State.EditorRow && !State.AddedRows.Contains(row) && !State.UpdatedRows.Contains(row)) State.UpdatedRows.Add(row);
      }
    }

    /// <summary>Finds the bound collection; the page's loader sets it.</summary>
    public Func<IEnumerable> Source { get; set; }

    public Result AddData(object data) { return State.AddData(data); }
    public Result AddData(object data, bool append) { return State.AddData(data, append); }
    public Result ClearData() { return State.ClearData(); }
    /// <summary>Counts the browser's requests; the page, and with it a grid, is built anew for each.</summary>
    internal static int Request;
    int m_RowsRequest;

    /// <summary>Adds a row to the grid as the page is built: the first row added in a request
    /// replaces the rows shown before.</summary>
    public string AddRow(object key)
    {
      if (m_RowsRequest != Request)
      {
        State.Rows.Clear();
        State.SelectedRows.Clear();
        m_RowsRequest = Request;
      }
      return State.AddRow(key);
    }
    public Result SetCellData(string rowCode, string columnId, object value) { return State.SetCellData(rowCode, columnId, value); }
    public Result SetRowForeground(string rowCode, Color color) { return State.SetRowForeground(rowCode, color); }
  }

  /// <summary>
  /// The rows a grid shows and what the user did with them: the selection, the rows added and
  /// changed, and the keys of the rows deleted. The applet reads them and calls AcceptEdits when
  /// it has saved them.
  /// </summary>
  public partial class GridState
  {
    /// <summary>The code of the row in the grid's editor (the row being added or edited).</summary>
    public const string EditorRecordCode = "_EDITOR_RECORD_";

    readonly Grid m_Grid;
    object m_DataSource;
    object m_EditorKey;
    int m_NextCode;
    string m_Filter = "";

    public GridState(Grid grid)
    {
      m_Grid = grid;
      Rows = new GridRowCollection();
      SelectedRows = new GridRowCollection();
      AddedRows = new GridRowCollection();
      UpdatedRows = new GridRowCollection();
      DeletedKeys = new KeyList();
    }

    public string ID { get { return m_Grid.ID; } }
    public GridColumnCollection Columns { get { return m_Grid.Columns; } }

    public GridRowCollection Rows { get; private set; }
    public GridRowCollection SelectedRows { get; private set; }
    public GridRowCollection AddedRows { get; private set; }
    public GridRowCollection UpdatedRows { get; private set; }
    public KeyList DeletedKeys { get; private set; }

    /// <summary>The keys of deleted rows: a plain list that the applets also walk as objects.</summary>
    public partial class KeyList : ArrayList, IEnumerable<object>
    {
      IEnumerator<object> IEnumerable<object>.GetEnumerator() { foreach (object key in (IEnumerable) this) yield return key; }
    }

    /// <summary>The row in the grid's editor, created when first asked for.</summary>
    public GridRow EditorRow { get; private set; }

    /// <summary>The key of the first selected row, or null.</summary>
    public object SelectedKey { get { return SelectedRows.Count == 0 ? null : SelectedRows[0].Key; } }

    /// <summary>The key of the row in the editor; the selected row's key when none was set.</summary>
    public object EditorKey
    {
      get { return m_EditorKey ?? SelectedKey; }
      set { m_EditorKey = value; }
    }

    /// <summary>The column of the link the user last followed.</summary>
    public string LastZoomColumn { get; set; }

    public int TotalRecordCount { get { return Rows.Count; } }

    /// <summary>The bound collection, or the data last added.</summary>
    public object DataSource
    {
      get
      {
        if (m_Grid.Source != null && !string.IsNullOrEmpty(m_Grid.Bind)) return m_Grid.Source();
        return m_DataSource;
      }
    }

    /// <summary>The rows as a table view, one column per cell column, filtered as last synchronized.</summary>
    public DataView Data
    {
      get
      {
        var table = new DataTable(ID ?? "Grid");
        foreach (GridRow row in Rows)
          foreach (GridCell cell in row.Cells)
            if (!table.Columns.Contains(cell.ColumnID))
              table.Columns.Add(cell.ColumnID, cell.Value == null || cell.Value == DBNull.Value ? typeof(object) : cell.Value.GetType());
        foreach (GridRow row in Rows)
        {
          DataRow r = table.NewRow();
          foreach (GridCell cell in row.Cells)
            r[cell.ColumnID] = cell.Value ?? DBNull.Value;
          table.Rows.Add(r);
        }
        var view = new DataView(table);
        if (m_Filter.Length > 0) view.RowFilter = m_Filter;
        return view;
      }
    }

    /// <summary>Sets the filter of the Data view; an empty filter shows all rows.</summary>
    public Result SynchronizeDataView(string filter)
    {
      m_Filter = filter ?? "";
      try
      {
        DataView check = Data;
        return Result.Success;
      }
      catch (Exception e)
      {
        m_Filter = "";
        return new Result(this, 1, ResultSeverity.Error, e.Message);
      }
    }

    /// <summary>Reloads the rows from the bound collection; the selection is dropped when asked,
    /// kept by key otherwise. A grid bound to nothing keeps the rows added to it.</summary>
    public Result Refresh(bool clearSelection)
    {
      if (string.IsNullOrEmpty(m_Grid.Bind))
      {
        if (clearSelection) SelectedRows.Clear();
        return Result.Success;
      }
      if (m_Grid.Source == null)
        return new Result(this, 1, ResultSeverity.Error, "Grid " + m_Grid.ID + " is bound to nothing.");
      IEnumerable items = m_Grid.Source();
      var selectedKeys = SelectedRows.Select(r => r.Key).ToList();
      Rows.Clear();
      SelectedRows.Clear();
      if (items == null) return Result.NoDataFound;
      foreach (object item in items)
      {
        var row = NewRow();
        row.Item = item;
        if (!string.IsNullOrEmpty(m_Grid.KeyField))
          row.Key = Binding.GetPath(item, m_Grid.KeyField);
        foreach (GridColumn col in m_Grid.Columns)
          row.Cells.Add(new GridCell { ColumnID = col.ID, Column = col, Value = string.IsNullOrEmpty(col.Bind) ? null : Binding.GetPath(item, col.Bind) });
        Rows.Add(row);
        if (!clearSelection && row.Key != null && selectedKeys.Contains(row.Key)) SelectedRows.Add(row);
      }
      return Result.Success;
    }

    #region Data the applet adds
    public Result AddData(object data) { return AddData(data, false); }

    /// <summary>
    /// Shows the rows of a DataTable, DataView, DataSet (its first table), DataRow array, or a
    /// collection of items read through the columns' bind paths: in place of the present rows, or
    /// after them when appending. Cells are keyed by the data's column names (the grid's column
    /// ids); the row key comes from the KeyColumn (or the KeyField).
    /// </summary>
    public Result AddData(object data, bool append)
    {
      if (data == null)
        return new Result(this, 1, ResultSeverity.Error, "No data to add to grid " + ID + ".");
      if (!append)
      {
        Rows.Clear();
        SelectedRows.Clear();
      }
      IEnumerable<DataRow> dataRows = AsDataRows(data);
      // Rows given as data are held in a pager of their table, the grid's data source as the applets read it.
      m_DataSource = dataRows == null ? data : new Welririx.Core.Data.Paging.DataViewPager(data as DataTable ?? (data is DataView ? ((DataView) data).Table : dataRows.Select(r => r.Table).FirstOrDefault()));
      int before = Rows.Count;
      if (dataRows != null)
      {
        foreach (DataRow dr in dataRows)
        {
          var row = NewRow();
          row.Item = dr;
          foreach (DataColumn dc in dr.Table.Columns)
            row.Cells.Add(new GridCell { ColumnID = dc.ColumnName, Column = ColumnFor(dc.Caption), Value = dr[dc] == DBNull.Value ? null : dr[dc] });
          row.Key = KeyOf(row);
          Rows.Add(row);
        }
      }
      else if (data is IEnumerable && !(data is string))
      {
        foreach (object item in (IEnumerable) data)
        {
          var row = NewRow();
          row.Item = item;
          foreach (GridColumn col in m_Grid.Columns)
            row.Cells.Add(new GridCell { ColumnID = col.ID, Column = col, Value = string.IsNullOrEmpty(col.Bind) ? null : Binding.GetPath(item, LastPart(col.Bind, item)) });
          row.Key = !string.IsNullOrEmpty(m_Grid.KeyField) ? Binding.GetPath(item, m_Grid.KeyField) : KeyOf(row);
          Rows.Add(row);
        }
      }
      else
        return new Result(this, 1, ResultSeverity.Error, "Grid " + ID + " cannot show a " + data.GetType().Name + ".");
      return Rows.Count == before ? Result.NoDataFound : Result.Success;
    }

    static IEnumerable<DataRow> AsDataRows(object data)
    {
      if (data is DataTable) return ((DataTable) data).Rows.Cast<DataRow>();
      if (data is DataView) return ((DataView) data).Cast<DataRowView>().Select(v => v.Row);
      if (data is DataSet) return ((DataSet) data).Tables.Count == 0 ? new DataRow[0] : ((DataSet) data).Tables[0].Rows.Cast<DataRow>();
      if (data is IEnumerable<DataRow>) return (IEnumerable<DataRow>) data;
      if (data is System.ComponentModel.IListSource)
      {
        var list = ((System.ComponentModel.IListSource) data).GetList();
        if (list is DataView) return ((DataView) list).Cast<DataRowView>().Select(v => v.Row);
      }
      // Pagers hand their page as a Table or as Tables.
      var p = data.GetType().GetProperty("Table");
      if (p != null && typeof(DataTable).IsAssignableFrom(p.PropertyType)) return AsDataRows(p.GetValue(data, null));
      p = data.GetType().GetProperty("Tables");
      if (p != null && typeof(DataTableCollection).IsAssignableFrom(p.PropertyType))
      {
        var tables = (DataTableCollection) p.GetValue(data, null);
        return tables.Count == 0 ? new DataRow[0] : tables[0].Rows.Cast<DataRow>();
      }
      return null;
    }

    /// <summary>A column bind such as "Component.Property" read from an item of the component.</summary>
    static string LastPart(string bind, object item)
    {
      int dot = bind.IndexOf('.');
      return dot > 0 && item.GetType().GetProperty(bind.Substring(0, dot)) == null ? bind.Substring(dot + 1) : bind;
    }

    GridColumn ColumnFor(string id)
    {
      return m_Grid.Columns[id] ?? m_Grid.Columns.FirstOrDefault(c => c.Bind == id) ?? new GridColumn(id, id, id);
    }

    object KeyOf(GridRow row)
    {
      GridCell cell = null;
      if (!string.IsNullOrEmpty(m_Grid.KeyColumn)) cell = row.Cells[m_Grid.KeyColumn] ?? row.Cells.Find(c => c.Column != null && c.Column.ID == m_Grid.KeyColumn);
      if (cell == null && !string.IsNullOrEmpty(m_Grid.KeyField)) cell = row.Cells[m_Grid.KeyField] ?? row.Cells.GetByBindName(b => b == m_Grid.KeyField || b.EndsWith("." + m_Grid.KeyField));
      return cell == null ? null : cell.Value;
    }

    GridRow NewRow() { return new GridRow { Code = "R" + (++m_NextCode) }; }

    /// <summary>Adds an empty row with the key; returns the row's code for SetCellData.</summary>
    public string AddRow(object key)
    {
      var row = NewRow();
      row.Key = key;
      // The column bound to the grid's key field shows the row's key.
      foreach (GridColumn col in m_Grid.Columns)
        row.Cells.Add(new GridCell { ColumnID = col.ID, Column = col, Value = col.Bind != null && col.Bind == m_Grid.KeyField ? key : col.DefaultValue });
      Rows.Add(row);
      return row.Code;
    }

    /// <summary>The row with the code (or the editor row), or null.</summary>
    public GridRow FindRow(string rowCode)
    {
      if (rowCode == EditorRecordCode)
      {
        if (EditorRow == null)
        {
          EditorRow = new GridRow { Code = EditorRecordCode, Key = m_EditorKey };
          foreach (GridColumn col in m_Grid.Columns)
            EditorRow.Cells.Add(new GridCell { ColumnID = col.ID, Column = col, Value = col.DefaultValue });
        }
        return EditorRow;
      }
      return Rows.FirstOrDefault(r => r.Code == rowCode) ?? Rows.FirstOrDefault(r => r.Key != null && r.Key.ToString() == rowCode);
    }

    public Result SetCellData(string rowCode, string columnId, object value)
    {
      GridRow row = FindRow(rowCode);
      if (row == null)
        return new Result(this, 1, ResultSeverity.Error, "Grid " + ID + " has no row " + rowCode + ".");
      GridCell cell = row.Cells[columnId];
      if (cell == null)
        row.Cells.Add(cell = new GridCell { ColumnID = columnId, Column = ColumnFor(columnId) });
      cell.Value = value;
      return Result.Success;
    }

    public Result SetCellValue(string rowCode, GridColumn column, object value)
    {
      if (column == null)
        return new Result(this, 1, ResultSeverity.Error, "Grid " + ID + ": no such column.");
      return SetCellData(rowCode, column.ID, value);
    }

    public Result SetRowForeground(string rowCode, Color color)
    {
      GridRow row = FindRow(rowCode);
      if (row == null)
        return new Result(this, 1, ResultSeverity.Error, "Grid " + ID + " has no row " + rowCode + ".");
      row.Foreground = color;
      return Result.Success;
    }

    /// <summary>Removes all rows, the selection and the pending edits.</summary>
    public Result ClearData()
    {
      Rows.Clear();
      SelectedRows.Clear();
      AcceptEdits();
      EditorRow = null;
      m_EditorKey = null;
      m_DataSource = null;
      return Result.Success;
    }
    #endregion

    #region What the user did
    public Result ClearSelections()
    {
      SelectedRows.Clear();
      return Result.Success;
    }

    /// <summary>Selects count rows from the start index on (all up to the end when fewer).</summary>
    public Result SelectRows(int start, int count)
    {
      SelectedRows.Clear();
      SelectedRows.AddRange(Rows.Skip(Math.Max(start, 0)).Take(Math.Max(count, 0)));
      return SelectedRows.Count == 0 ? Result.NoDataFound : Result.Success;
    }

    /// <summary>The selected rows by key.</summary>
    public Hashtable GetSelectedList()
    {
      var list = new Hashtable();
      foreach (GridRow row in SelectedRows.Where(r => r.Key != null))
        list[row.Key] = row;
      return list;
    }

    /// <summary>
    /// The user adds the row of the grid's editor: it gets the values put there (the columns'
    /// default values, a popup's choice) and counts as added; the editor starts anew.
    /// </summary>
    public GridRow AddNewRow()
    {
      GridRow row = FindRow(AddRow(null));
      if (EditorRow != null)
        foreach (GridCell cell in EditorRow.Cells.Where(c => c.Value != null))
          SetCellData(row.Code, cell.ColumnID, cell.Value);
      EditorRow = null;
      AddedRows.Add(row);
      return row;
    }

    /// <summary>The user deletes a row; its key is kept in DeletedKeys for the next request that posts the page.</summary>
    public Result DeleteRow(int rowIndex)
    {
      if (rowIndex < 0 || rowIndex >= Rows.Count)
        return new Result(this, 1, ResultSeverity.Error, "Grid " + ID + " has no row " + rowIndex + ".");
      GridRow row = Rows[rowIndex];
      Rows.Remove(row);
      SelectedRows.Remove(row);
      UpdatedRows.Remove(row);
      if (!AddedRows.Remove(row) && row.Key != null) DeletedKeys.Add(row.Key);
      return Result.Success;
    }

    /// <summary>The applet saved the edits: the added, updated and deleted lists are emptied.</summary>
    public Result AcceptEdits()
    {
      AddedRows.Clear();
      UpdatedRows.Clear();
      DeletedKeys.Clear();
      return Result.Success;
    }
    #endregion

    public partial class GridCell
    {
      public string ColumnID { get; set; }
      public GridColumn Column { get; set; }
      public object Value { get; set; }

      /// <summary>The bind path of the cell's column, or its id.</summary>
      public string Bind { get { return Column != null && !string.IsNullOrEmpty(Column.Bind) ? Column.Bind : ColumnID; } }
      /// <summary>The common id of the cell's column, or empty.</summary>
      public string Moniker { get { return Column == null ? "" : Column.Moniker ?? ""; } }
    }

    public partial class GridCellCollection : List<GridCell>
    {
      /// <summary>The cell of the column with the id, or else of the column with the common id.</summary>
      public GridCell this[string columnId] { get { return Find(c => c.ColumnID == columnId) ?? Find(c => c.Moniker == columnId); } }

      /// <summary>The cell of the column with the id, or whose common id or bind path ends in it.</summary>
      public GridCell GetByInternalColumnID(string id)
      {
        return this[id] ?? Find(c => c.Bind == id || c.Bind.EndsWith("." + id) || c.Moniker.EndsWith("." + id));
      }

      /// <summary>The first cell whose column's bind path matches.</summary>
      public GridCell GetByBindName(Predicate<string> match)
      {
        return Find(c => match(c.Bind));
      }
    }

    public partial class GridRow
    {
      public GridRow() { Cells = new GridCellCollection(); }
      /// <summary>The row's handle in the grid.</summary>
      public string Code { get; set; }
      public object Item { get; set; }
      public object Key { get; set; }
      public Color Foreground { get; set; }
      public GridCellCollection Cells { get; private set; }
    }

    public partial class GridRowCollection : List<GridRow> { }
  }
}
