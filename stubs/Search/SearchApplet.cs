// Stand-in for the platform's lookup applet (Welririx.Search): a search form whose controls name
// common ids (their Moniker), a result grid ("sGrid" unless the applet names another) whose
// columns name the common ids they show, a search that selects the matching rows of the store
// into the grid, and a selection that goes back to the caller.
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
  public partial class SearchApplet : ChildVisualApplet
  {
    protected const string DefaultGridName = "sGrid";
    bool m_Modal;
    bool m_InitialSearch;

    /// <summary>The most rows a search keeps; 0 keeps all.</summary>
    public int MaxRecords { get; set; }
    protected virtual bool UseDistinctSelect { get; set; }
    protected virtual string DefaultTitle { get; set; }
    /// <summary>What the caller handed in to search within, if anything.</summary>
    protected object DataSource { get; private set; }

    public override Result InitView() { return InitView(true, false); }
    public Result InitView(bool modal, bool initialSearch) { return InitView(modal, initialSearch, PageUrl); }
    public Result InitView(bool modal, string pageUrl) { return InitView(modal, false, pageUrl); }

    /// <summary>The lookup of a component's values (its class, the common id of the value): the
    /// applet opens its own page, as InitView() does, whose grid names the common ids it shows.</summary>
    public Result InitView(bool modal, bool initialSearch, string moniker, string commonId) { return InitView(); }

    public Result InitView(bool modal, bool initialSearch, string pageUrl, object dataSource = null)
    {
      m_Modal = modal;
      m_InitialSearch = initialSearch;
      DataSource = dataSource;
      if (pageUrl == null)
        return new Result(this, 1, ResultSeverity.Error, GetType().Name + " has no search page.");
      return modal ? OpenModalWindow(pageUrl, 800, 600, DefaultTitle) : OpenWindow(pageUrl, 800, 600);
    }

    protected override Result InitialLoad()
    {
      Result result = base.InitialLoad();
      // Rows the caller handed in as a table are what the grid shows.
      if (result.IsSuccess && DataSource is DataTable && SearchGrid != null)
        result += SearchGrid.State.AddData((DataTable) DataSource);
      if (result.IsSuccess && m_InitialSearch)
      {
        // The criteria the opener left in the session narrow the first search only.
        var initial = VContext.Session[SessionInitialValues] as DBOperativeCollection;
        VContext.Session.Remove(SessionInitialValues);
        result += initial == null ? PerformSearch() : PerformSearch(initial, false);
      }
      return result;
    }

    protected virtual string GetGridName() { return DefaultGridName; }

    /// <summary>
    /// The result grid: the one GetGridName names, else the first grid of the view whose columns
    /// name common ids (a lookup's view has one result grid, whatever its id).
    /// </summary>
    protected Grid SearchGrid
    {
      get
      {
        string name = GetGridName();
        Grid grid = name == null ? null : FindControl(DecoratedId(name)) as Grid ?? FindControl(name) as Grid;
        if (grid != null || Page == null) return grid;
        return Page.ValueControls().OfType<Grid>().FirstOrDefault(g => g.Columns.Any(c => !string.IsNullOrEmpty(c.Moniker)));
      }
    }

    public virtual Result PerformSearch() { return PerformSearch(new DBOperativeCollection(), false); }

    public Result PerformSearchAddingWhereOps(DBOperativeCollection wheres) { return PerformSearch(wheres, false); }

    /// <summary>
    /// Selects the rows that match the form's criteria and the given operatives (only these when
    /// substitute is set) into the grid.
    /// </summary>
    protected virtual Result PerformSearch(DBOperativeCollection wheres, bool substitute)
    {
      Grid grid = SearchGrid;
      if (grid == null)
        return new Result(this, 1, ResultSeverity.Error, "No search grid " + (GetGridName() ?? DefaultGridName));
      var select = new DBOperativeCollection();
      var where = new DBOperativeCollection();
      var order = new DBOperativeCollection();
      Result result = GetSearchParams(select, where, order, false);
      if (!result.IsSuccess) return result;
      if (substitute) where.Clear();
      if (wheres != null) where.AddRange(wheres);
      if (select.Count == 0)
        return new Result(this, 1, ResultSeverity.Error, "Grid " + grid.ID + " names no common ids to search.");
      string table = Query.TableOf(select[0].QualifiedCommonID);

      var data = new DataTable();
      var columns = grid.Columns.Where(c => !string.IsNullOrEmpty(c.Moniker)).ToList();
      foreach (GridColumn c in columns)
        data.Columns.Add(c.ID, typeof(object));
      var seen = new System.Collections.Generic.HashSet<string>();
      ContainedVisualApplet.Qualify(where, table);
      foreach (StoreRow row in Query.Select(table, where, order))
      {
        object[] values = columns.Select(c => Query.Resolve(row, table, CommonId(c.Moniker, c.Bind)) ?? (object) DBNull.Value).ToArray();
        if (UseDistinctSelect && !seen.Add(string.Join("|", values.Select(v => Convert.ToString(v)))))
          continue;
        data.Rows.Add(values);
        if (MaxRecords > 0 && data.Rows.Count >= MaxRecords) break;
      }
      GridState state = grid.State;
      state.ClearData();
      result += LoadGridData(new DataTablePager(data), state);
      return result.IsNoDataFound ? Result.Success : result;
    }

    /// <summary>
    /// The common id a control names: its Moniker, or, when that names a component class
    /// ("Welririx.Module.Component"), its Bind, the path from that component's table.
    /// </summary>
    static string CommonId(string moniker, string bind)
    {
      return moniker != null && moniker.StartsWith("Welririx.") && !string.IsNullOrEmpty(bind) ? bind : moniker;
    }

    /// <summary>
    /// What to search: the grid columns' common ids to select, the filled form controls' common ids
    /// and values as criteria (text starts with, other values equal), and the grid's sort.
    /// </summary>
    protected virtual Result GetSearchParams(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection order, bool keysOnly)
    {
      Grid grid = SearchGrid;
      if (grid == null)
        return new Result(this, 1, ResultSeverity.Error, "No search grid " + (GetGridName() ?? DefaultGridName));
      foreach (GridColumn c in grid.Columns.Where(c => !string.IsNullOrEmpty(c.Moniker)))
        select.Add(new IDOperativeByCommonID("", CommonId(c.Moniker, c.Bind)));
      foreach (System.Web.UI.Control c in Page.ValueControls().Cast<System.Web.UI.Control>())
      {
        if (c is Grid) continue;
        var moniker = c.GetType().GetProperty("Moniker");
        var bind = c.GetType().GetProperty("Bind");
        string commonId = moniker == null ? null : CommonId(moniker.GetValue(c, null) as string, bind == null ? null : bind.GetValue(c, null) as string);
        object value = ((ValueControl) c).Value;
        if (string.IsNullOrEmpty(commonId) || value == null || Converter.CastToString(value).Length == 0)
          continue;
        // A box bound from another table than the searched one holds what its popup searches,
        // which the applet reads itself (the unit type of the schedule lookup's asset type).
        string from = commonId.Split('.')[0];
        if (commonId != moniker.GetValue(c, null) as string && select.Count > 0 && DataStore.HasTable(from)
          && !string.Equals(from, Query.TableOf(select[0].QualifiedCommonID), StringComparison.OrdinalIgnoreCase))
          continue;
        where.Add(value is string
          ? new IDOperativeByCommonID("", commonId, ComparisonOperator.Starts, value)
          : new IDOperativeByCommonID("", commonId, ComparisonOperator.Equal, value));
      }
      return Result.Success;
    }

    protected virtual Result LoadGridData(DataTablePager table, GridState gridState)
    {
      return gridState.AddData(table.DataTable);
    }

    /// <summary>Empties the form's criteria and the results.</summary>
    public virtual Result ClearForm()
    {
      foreach (ValueControl c in Page.ValueControls())
        if (!(c is Grid)) c.Value = null;
      Grid grid = SearchGrid;
      return grid == null ? Result.Success : grid.State.ClearData();
    }

    /// <summary>Hands the grid state with the selected row back to the caller and closes.</summary>
    public virtual Result SelectRecord()
    {
      Grid grid = SearchGrid;
      if (grid == null || grid.State.SelectedRows.Count == 0)
      {
        string text = null;
        LoadLocalString(ref text, "RecordNotSelected");
        return OpenMessageBox(text);
      }
      return CloseModalView(grid.State);
    }
  }
}
