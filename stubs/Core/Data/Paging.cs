// Stand-in for the web platform's paged query results (Welririx.Core.Data.Paging): wrappers of
// System.Data tables that the queries return and the grids show. The stand-in does not page: a
// pager holds all the rows.

namespace Welririx.Core.Data.Paging
{
  /// <summary>The result of a select: a data set whose first table holds the rows.</summary>
  public partial class DataSetPager
  {
    public DataSetPager(System.Data.DataSet dataSet)
    {
      DataSet = dataSet ?? new System.Data.DataSet();
    }

    public System.Data.DataSet DataSet { get; private set; }
    public System.Data.DataTableCollection Tables { get { return DataSet.Tables; } }
  }

  /// <summary>One table of rows, as a search hands it to a grid.</summary>
  public partial class DataTablePager
  {
    public DataTablePager(System.Data.DataTable table)
    {
      DataTable = table ?? new System.Data.DataTable();
    }

    public System.Data.DataTable DataTable { get; private set; }
    public System.Data.DataRowCollection Rows { get { return DataTable.Rows; } }
    public System.Data.DataColumnCollection Columns { get { return DataTable.Columns; } }
  }

  /// <summary>The rows a grid shows (a grid's data source).</summary>
  public partial class DataViewPager
  {
    public DataViewPager(DataTablePager table)
    {
      Table = table ?? new DataTablePager(null);
    }

    public DataViewPager(System.Data.DataTable table) : this(new DataTablePager(table)) { }

    public DataTablePager Table { get; private set; }

    /// <summary>The number of rows in all pages.</summary>
    public int GetTotalCount()
    {
      return Table.Rows.Count;
    }
  }
}
