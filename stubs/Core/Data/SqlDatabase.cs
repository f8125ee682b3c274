// Stand-in for the product's database server as the module's own SQL text reaches it
// (Welririx.Core.Data): the SQL runs in process on SQLite (Mono.Data.Sqlite) over a copy of the
// in-memory store's current rows. data/schema.txt names the physical tables and columns that
// this SQL reads and the store's tables and columns that hold their rows; each physical table
// is created in an attached database named by its schema ("WorkManagement.HISTORY"), and the
// store table's rows are copied into it. Flags (bools) are copied as 'Y' or 'N' and dates as
// "yyyy-MM-dd HH:mm:ss" text, as the database holds them; parameters are bound the same way.
// The text is read as the product's database (SQL Server) reads it: a number ends where a word
// starts ("10and" is 10 and), which SQLite's tokenizer would refuse.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Welririx.Core.Data
{
  public static class SqlDatabase
  {
    class PhysicalTable
    {
      public string Schema;
      public string Name;
      public string StoreTable;
      public List<KeyValuePair<string, string>> Columns = new List<KeyValuePair<string, string>>();
    }

    static List<PhysicalTable> s_Tables;

    /// <summary>Runs a statement and gives its rows as the first table of a new data set.</summary>
    public static Result Fill(string sql, DBParameterCollection parameters, out DataSet result)
    {
      result = new DataSet();
      try
      {
        using (SqliteConnection connection = Open())
        using (SqliteCommand command = new SqliteCommand(AsSqlServerReadsIt(sql), connection))
        {
          Bind(command, parameters);
          new SqliteDataAdapter(command).Fill(result);
        }
        return Result.Success;
      }
      catch (SqliteException e)
      {
        return new Result(null, 1, ResultSeverity.Error, e.Message);
      }
    }

    /// <summary>
    /// The keys of the rows of a store table that a condition in SQL text keeps: the condition
    /// is the where clause of a select from the table's (first) physical table, which the
    /// condition names as the platform's query does, by its table name without its schema, or
    /// as the stand-in's component names it (TableName), by the store table's name.
    /// </summary>
    public static HashSet<string> KeysWhere(string storeTable, string condition)
    {
      PhysicalTable table = Tables.FirstOrDefault(t => string.Equals(t.StoreTable, storeTable, StringComparison.OrdinalIgnoreCase));
      if (table == null)
        throw new NotSupportedException("data/schema.txt maps no physical table to " + storeTable + ".");
      string keyField = DataStore.KeyOf(storeTable);
      string key = table.Columns.First(c => string.Equals(c.Value, keyField, StringComparison.OrdinalIgnoreCase)).Key;
      string from = table.Schema + "." + table.Name + " " + table.Name;
      if (!string.Equals(table.Name, storeTable, StringComparison.OrdinalIgnoreCase))
      {
        from += " INNER JOIN " + table.Schema + "." + table.Name + " " + storeTable
          + " ON " + storeTable + "." + key + " = " + table.Name + "." + key;
      }
      var keys = new HashSet<string>();
      using (SqliteConnection connection = Open())
      using (SqliteCommand command = new SqliteCommand("SELECT " + table.Name + "." + key + " FROM " + from + " WHERE " + AsSqlServerReadsIt(condition), connection))
      using (SqliteDataReader reader = command.ExecuteReader())
      {
        while (reader.Read())
          keys.Add(Converter.CastToString(reader.GetValue(0)));
      }
      return keys;
    }

    /// <summary>The statement with a space after each number that a word follows, outside quoted text.</summary>
    static string AsSqlServerReadsIt(string sql)
    {
      return Regex.Replace(sql, @"'(?:[^']|'')*'|\b\d+(?:\.\d+)?(?=[A-Za-z_])", m => m.Value.StartsWith("'") ? m.Value : m.Value + " ");
    }

    /// <summary>An in-memory database holding the mapped tables with the store's current rows.</summary>
    static SqliteConnection Open()
    {
      var connection = new SqliteConnection("Data Source=:memory:");
      connection.Open();
      foreach (string schema in Tables.Select(t => t.Schema).Distinct(StringComparer.OrdinalIgnoreCase))
        Execute(connection, "ATTACH DATABASE ':memory:' AS " + schema, null);
      foreach (PhysicalTable t in Tables)
      {
        string name = t.Schema + "." + t.Name;
        Execute(connection, "CREATE TABLE " + name + " (" + string.Join(", ", t.Columns.Select(c => c.Key)) + ")", null);
        if (!DataStore.HasTable(t.StoreTable)) continue;
        string insert = "INSERT INTO " + name + " VALUES (" + string.Join(", ", t.Columns.Select((c, i) => "@p" + i)) + ")";
        foreach (StoreRow row in DataStore.Table(t.StoreTable))
          Execute(connection, insert, t.Columns.Select(c => DataStore.Get(row, c.Value)).ToArray());
      }
      return connection;
    }

    static void Execute(SqliteConnection connection, string sql, object[] values)
    {
      using (var command = new SqliteCommand(sql, connection))
      {
        for (int i = 0; values != null && i < values.Length; i++)
          command.Parameters.AddWithValue("@p" + i, Stored(values[i]));
        command.ExecuteNonQuery();
      }
    }

    static void Bind(SqliteCommand command, DBParameterCollection parameters)
    {
      if (parameters == null) return;
      foreach (DBParameter p in parameters)
        command.Parameters.AddWithValue(p.Name, Stored(p.Value));
    }

    /// <summary>A value as the database holds it.</summary>
    static object Stored(object value)
    {
      if (value == null) return DBNull.Value;
      if (value is bool) return (bool) value ? "Y" : "N";
      if (value is DateTime) return ((DateTime) value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
      if (value is System.Enum) return Convert.ToInt64(value, CultureInfo.InvariantCulture);
      return value;
    }

    /// <summary>The physical name of a store table's column (data/schema.txt), or null.</summary>
    public static string ColumnName(string storeTable, string storeColumn)
    {
      PhysicalTable table = Tables.FirstOrDefault(t => string.Equals(t.StoreTable, storeTable, StringComparison.OrdinalIgnoreCase));
      return table == null ? null : table.Columns.Where(c => c.Value == storeColumn).Select(c => c.Key).FirstOrDefault();
    }

    /// <summary>
    /// The mapping read from data/schema.txt (beside web/): "table SCHEMA.TABLE = StoreTable", then
    /// one "COLUMN = StoreColumn" line a column; a blank line ends the table, '#' starts a comment.
    /// </summary>
    static List<PhysicalTable> Tables
    {
      get
      {
        if (s_Tables != null) return s_Tables;
        var tables = new List<PhysicalTable>();
        PhysicalTable table = null;
        foreach (string raw in File.ReadAllLines(Path.Combine(Welririx.UI.Web.Controls.ServerApplication.Path, "..", "data", "schema.txt")))
        {
          string line = raw.Trim();
          if (line.StartsWith("#")) continue;
          if (line.Length == 0) { table = null; continue; }
          string[] sides = line.Split('=').Select(s => s.Trim()).ToArray();
          if (table == null)
          {
            string[] name = sides[0].Substring("table ".Length).Trim().Split('.');
            tables.Add(table = new PhysicalTable { Schema = name[0], Name = name[1], StoreTable = sides[1] });
          }
          else
            table.Columns.Add(new KeyValuePair<string, string>(sides[0], sides[1]));
        }
        return s_Tables = tables;
      }
    }
  }
}
