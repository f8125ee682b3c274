// Stand-in for the web platform's select builders (Welririx.Core.Data): SqlBuilder, DataSource
// with its schema, the provider and parameter types. Instead of building SQL they select the
// chosen common ids from the rows of the in-memory store that match the conditions (Query), as
// one table whose columns are named by the common ids, in the order they were added.
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Data.Paging;

namespace Welririx.Core.Data
{
  public enum PlatformVendor
  {
    SqlServer,
    Oracle
  }

  /// <summary>A user's database connection; the stand-in has one store, on the SQL Server platform.</summary>
  public partial class DBProvider
  {
    public DBProvider()
    {
      PlatformVendor = PlatformVendor.SqlServer;
    }

    public PlatformVendor PlatformVendor { get; set; }
  }

  /// <summary>A named parameter of a SQL statement.</summary>
  public partial class DBParameter
  {
    public DBParameter(string name, object value)
    {
      Name = name;
      Value = value;
    }

    public string Name { get; private set; }
    public object Value { get; set; }
  }

  public partial class DBParameterCollection : List<DBParameter> { }

  /// <summary>Builds a select: columns, conditions and sort orders by common id.</summary>
  public partial class SqlBuilder
  {
    public SqlBuilder(DBProvider provider)
    {
      Provider = provider;
      SelectColumns = new DBOperativeCollection();
      WhereOperatives = new DBOperativeCollection();
      OrderByOperatives = new DBOperativeCollection();
    }

    public DBProvider Provider { get; private set; }
    public DBOperativeCollection SelectColumns { get; private set; }
    public DBOperativeCollection WhereOperatives { get; private set; }
    public DBOperativeCollection OrderByOperatives { get; private set; }

    public void AddSelectColumn(string module, string commonId)
    {
      SelectColumns.Add(new IDOperativeByCommonID(module, commonId));
    }

    public void AddWhereIDOperativeByCommonID(IDOperative operative)
    {
      WhereOperatives.Add(operative);
    }

    public void AddOrderBy(IDOperative operative)
    {
      OrderByOperatives.Add(operative);
    }

    /// <summary>Runs the select; the table it reads is the one of the first selected column.</summary>
    public Result ExecuteSql(out DataSetPager result)
    {
      result = null;
      if (SelectColumns.Count == 0)
        return new Result(this, 1, ResultSeverity.Error, "No columns to select.");
      result = Selection.Run(Query.TableOf(SelectColumns[0].QualifiedCommonID), SelectColumns, WhereOperatives, OrderByOperatives);
      return Result.Success;
    }
  }

  /// <summary>The tables a select may read: the table of the first common id and the ones its paths join.</summary>
  public partial class CDBSchema
  {
    public CDBSchema(string rootTable)
    {
      RootTable = rootTable;
      CommonIDs = new List<string>();
    }

    public string RootTable { get; private set; }
    public List<string> CommonIDs { get; private set; }
  }

  /// <summary>Builds the schema a DataSource selects from.</summary>
  public partial class SchemaLoader
  {
    public SchemaLoader(DBProvider provider)
    {
      Provider = provider;
    }

    public DBProvider Provider { get; private set; }

    /// <summary>Starts a schema at the table of the common id, with the tables its path joins.</summary>
    public Result GenerateSchemaByCommonID(string module, string commonId, ref CDBSchema schema)
    {
      schema = new CDBSchema(Query.TableOf(commonId));
      schema.CommonIDs.Add(commonId);
      return Result.Success;
    }

    /// <summary>Adds the tables a common id's path joins (starts the schema when there is none).</summary>
    public Result AddToSchemaByCommonID(string module, string commonId, ref CDBSchema schema)
    {
      if (schema == null)
        return GenerateSchemaByCommonID(module, commonId, ref schema);
      schema.CommonIDs.Add(commonId);
      return Result.Success;
    }
  }

  /// <summary>Selects from a schema as one table.</summary>
  public partial class DataSource
  {
    CDBSchema m_Schema;

    public DBProvider Provider { get; private set; }

    public Result Init(CDBSchema schema, DBProvider provider)
    {
      m_Schema = schema;
      Provider = provider;
      return Result.Success;
    }

    /// <summary>
    /// Selects the columns of the rows that meet the conditions, sorted by the sort orders (either
    /// collection may be null), as one table; it reads the schema's first table.
    /// </summary>
    public Result Select_AsSingleTable(DBOperativeCollection selects, DBOperativeCollection wheres, DBOperativeCollection orderBys, ref DataSetPager result)
    {
      string table = m_Schema != null ? m_Schema.RootTable
        : selects != null && selects.Count > 0 ? Query.TableOf(selects[0].QualifiedCommonID) : null;
      if (table == null)
        return new Result(this, 1, ResultSeverity.Error, "The data source has no schema.");
      result = Selection.Run(table, selects ?? new DBOperativeCollection(), wheres, orderBys);
      return Result.Success;
    }
  }

  static class Selection
  {
    /// <summary>
    /// One table named after the queried table, with a column per selected common id (a repeated
    /// id gets "#2", "#3"...), typed by its values when they share one type; a column of the table
    /// itself that data/schema.txt names is named so, captioned by its common id.
    /// </summary>
    public static DataSetPager Run(string table, DBOperativeCollection selects, DBOperativeCollection wheres, DBOperativeCollection orderBys)
    {
      List<StoreRow> rows = Query.Select(table, wheres, orderBys);
      var columns = selects.Where(s => !(s is IDOpNestCollection) && !string.IsNullOrEmpty(s.QualifiedCommonID)).ToList();
      var values = rows.Select(r => columns.Select(c => Query.Resolve(r, table, c.QualifiedCommonID)).ToArray()).ToList();

      var result = new System.Data.DataTable(table);
      for (int i = 0; i < columns.Count; i++)
      {
        string id = columns[i].QualifiedCommonID;
        string name = id.StartsWith(table + ".") && id.IndexOf('.', table.Length + 1) < 0 ? SqlDatabase.ColumnName(table, id.Substring(table.Length + 1)) ?? id : id;
        for (int n = 2; result.Columns.Contains(name); n++)
          name = columns[i].QualifiedCommonID + "#" + n;
        var types = values.Select(v => v[i]).Where(v => v != null && !(v is DBNull)).Select(v => v.GetType()).Distinct().ToList();
        result.Columns.Add(name, types.Count == 1 ? types[0] : typeof(object)).Caption = id;
      }
      foreach (object[] v in values)
        result.Rows.Add(v.Select(x => x ?? DBNull.Value).ToArray());

      var set = new System.Data.DataSet();
      set.Tables.Add(result);
      return new DataSetPager(set);
    }
  }
}
