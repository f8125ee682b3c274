// Stand-in for the platform's lookup applet (Welririx.Search), for the asset lookups: the
// criterion that keeps only active (not expired) records; a lookup's control named by the end of
// its id, as the search forms decorate them ("SearchCombo_ddbStatus" for "ddbStatus"); the
// form's criteria as a SQL builder, with the grid's sort; a search by such a builder and more
// operatives; the check of how many records a search found.
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
  public partial class SearchApplet
  {
    /// <summary>The code of the warning that a search found more records than a lookup shows.</summary>
    public const long TooManyRecordsCode = 32024;

    /// <summary>
    /// Adds to the where list that the record's expire date (the column of the table given) is
    /// empty or today or later: the record is active.
    /// </summary>
    public Result AddExpireOperative(DBOperativeCollection where, string family, string table, string column = "ExpireDate")
    {
      if (where == null)
        return new Result(this, 1, ResultSeverity.Error, "No criteria to add the expire date to.");
      string commonId = table + "." + column;
      var active = new DBOperativeCollection();
      active.Add(new IDOperativeByCommonID(family, commonId, ComparisonOperator.IsNull, null));
      active.Add(new IDOperativeByCommonID(family, commonId, ComparisonOperator.GreaterThanOrEqual, Welririx.UI.Web.Controls.ServerApplication.GetDateToday()));
      where.Add(new IDOpNestCollection(active, Concatinator.Or, Concatinator.And));
      return Result.Success;
    }

    /// <summary>
    /// The id a control of the lookup's form has on the page: the decorated name when there is
    /// such a control, else the id of the control whose id ends with "_" + name (the form's
    /// prefixes: "SearchEdit_", "SearchCombo_", the containers'); null when the page has none.
    /// Before the page is there, the decorated name.
    /// </summary>
    public new string GetDecoratedName(string name)
    {
      string decorated = DecoratedId(name);
      if (Page == null || string.IsNullOrEmpty(name) || base.FindControl(decorated) != null)
        return decorated;
      System.Web.UI.Control c = Controls(Page).FirstOrDefault(x => x.ID != null && x.ID.EndsWith("_" + name, StringComparison.Ordinal));
      return c == null ? null : c.ID;
    }

    static System.Collections.Generic.IEnumerable<System.Web.UI.Control> Controls(System.Web.UI.Control parent)
    {
      foreach (System.Web.UI.Control child in parent.Controls)
      {
        yield return child;
        foreach (System.Web.UI.Control d in Controls(child)) yield return d;
      }
    }

    /// <summary>
    /// Adds the grid's sort to the builder: the stand-in's grid keeps no sort of its own, so its
    /// rows are sorted by the first column that names a common id.
    /// </summary>
    protected virtual void AddOrderByOps(GridState gridState, ref SqlBuilder builder)
    {
      if (gridState == null || builder == null) return;
      GridColumn first = gridState.Columns.FirstOrDefault(c => !string.IsNullOrEmpty(c.Moniker));
      if (first != null)
        builder.AddOrderBy(new IDOperativeByCommonID("", first.Moniker, OrderByDirection.Ascending));
    }

    /// <summary>
    /// The form's search as a SQL builder: the grid's columns to select, the form's criteria and
    /// the grid's sort; fromParams holds the tables the criteria draw from.
    /// </summary>
    protected Result GetSearchWheres(out SqlBuilder builder, out ArrayList fromParams)
    {
      builder = new SqlBuilder(CurrentUser == null ? new DBProvider() : CurrentUser.GetProvider());
      fromParams = new ArrayList();
      var select = new DBOperativeCollection();
      var where = new DBOperativeCollection();
      var order = new DBOperativeCollection();
      Result result = GetSearchParams(select, where, order, false);
      if (!result.IsSuccess) return result;
      foreach (IDOperative op in select) builder.SelectColumns.Add(op);
      foreach (IDOperative op in where)
      {
        builder.AddWhereIDOperativeByCommonID(op);
        string table = Query.TableOf(op.QualifiedCommonID);
        if (!string.IsNullOrEmpty(table) && !fromParams.Contains(table)) fromParams.Add(table);
      }
      foreach (IDOperative op in order) builder.AddOrderBy(op);
      Grid grid = SearchGrid;
      if (builder.OrderByOperatives.Count == 0 && grid != null)
        AddOrderByOps(grid.State, ref builder);
      return Result.Success;
    }

    /// <summary>
    /// Searches by a builder from GetSearchWheres and more operatives (only these when substitute
    /// is set) into the result grid.
    /// </summary>
    protected Result PerformSearch(DBOperativeCollection wheres, SqlBuilder builder, ArrayList fromParams, bool substitute)
    {
      Grid grid = SearchGrid;
      if (grid == null)
        return new Result(this, 1, ResultSeverity.Error, "No search grid " + (GetGridName() ?? DefaultGridName));
      var columns = grid.Columns.Where(c => !string.IsNullOrEmpty(c.Moniker)).ToList();
      if (columns.Count == 0)
        return new Result(this, 1, ResultSeverity.Error, "Grid " + grid.ID + " names no common ids to search.");
      var where = new DBOperativeCollection();
      if (!substitute && builder != null) where.AddRange(builder.WhereOperatives);
      if (wheres != null) where.AddRange(wheres);
      string table = Query.TableOf(columns[0].Moniker);
      var data = new DataTable();
      foreach (GridColumn c in columns)
        data.Columns.Add(c.ID, typeof(object));
      Welririx.UI.Web.ContainedVisualApplet.Qualify(where, table);
      foreach (StoreRow row in Query.Select(table, where, builder == null ? new DBOperativeCollection() : builder.OrderByOperatives))
      {
        data.Rows.Add(columns.Select(c => Query.Resolve(row, table, c.Moniker) ?? (object) DBNull.Value).ToArray());
        if (MaxRecords > 0 && data.Rows.Count >= MaxRecords) break;
      }
      grid.State.ClearData();
      Result result = LoadGridData(new DataTablePager(data), grid.State);
      return result.IsNoDataFound ? Result.Success : result;
    }

    /// <summary>
    /// Checks how many records a search loaded: a warning (code 32024) when they are more than
    /// the collection's limit (MaxRecords) lets a lookup show; success otherwise.
    /// </summary>
    public static Result AssertRecordCount(IComponentCollection records)
    {
      if (records == null)
        return new Result(null, 1, ResultSeverity.Error, "No records to count.");
      int count = records.Cast<object>().Count();
      int max = records.MaxRecords;
      if (max > 0 && count > max)
        return new Result(null, TooManyRecordsCode, ResultSeverity.Warning,
          "The search found " + count + " records, more than the " + max + " a lookup shows at once; narrow the search.");
      return Result.Success;
    }
  }
}
