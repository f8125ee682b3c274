// Stand-in for the product's database (Welririx.Core.Data): an in-memory store of named tables,
// each a list of rows keyed by column name. The host fills it from the seed file in data/; the
// components load, insert, update and delete their rows here. A transaction keeps a copy of every
// table and puts it back on rollback. The first column of a table is its key: the seed loader
// registers it, and a component registers the key field of the table it creates. A column named
// like another table holds a key of that table (RegisterReference names the table where the
// column's name differs); the queries in Data/ follow such columns along common ids.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Welririx.Core.Data
{
  public partial class StoreRow : Dictionary<string, object>
  {
    public StoreRow() : base(StringComparer.OrdinalIgnoreCase) { }
    public StoreRow(IDictionary<string, object> values) : base(values, StringComparer.OrdinalIgnoreCase) { }
  }

  public static partial class DataStore
  {
    static readonly Dictionary<string, string> s_Keys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    static readonly Dictionary<string, string> s_References = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    static Dictionary<string, List<StoreRow>> s_Tables = new Dictionary<string, List<StoreRow>>(StringComparer.OrdinalIgnoreCase);
    static readonly Stack<KeyValuePair<string, Dictionary<string, List<StoreRow>>>> s_Transactions =
      new Stack<KeyValuePair<string, Dictionary<string, List<StoreRow>>>>();

    public static List<StoreRow> Table(string name)
    {
      List<StoreRow> rows;
      name = TableNamed(name);
      if (!s_Tables.TryGetValue(name, out rows))
        s_Tables[name] = rows = new List<StoreRow>();
      return rows;
    }

    /// <summary>Whether a table exists (has been created, filled or registered).</summary>
    public static bool HasTable(string name)
    {
      return name != null && s_Tables.ContainsKey(TableNamed(name));
    }

    /// <summary>Registers the key field of a table, its first column; a component calls it for its table.</summary>
    public static void Register(string table, string keyField)
    {
      s_Keys[table] = keyField;
      Table(table);
    }

    /// <summary>
    /// Registers that a column of a table holds keys of a table with another name (by default a
    /// column holds keys of the table named like the column).
    /// </summary>
    public static void RegisterReference(string table, string column, string referencedTable)
    {
      s_References[table + "." + column] = referencedTable;
    }

    /// <summary>The key field of a table: the registered one, else the first column of its first row.</summary>
    public static string KeyOf(string table)
    {
      string key;
      table = TableNamed(table);
      if (table != null && s_Keys.TryGetValue(table, out key)) return key;
      List<StoreRow> rows;
      if (table != null && s_Tables.TryGetValue(table, out rows) && rows.Count > 0)
        return rows[0].Keys.FirstOrDefault();
      return null;
    }

    /// <summary>The table whose keys a column holds: the registered one, else the table named like the column.</summary>
    public static string ReferencedTable(string table, string column)
    {
      string target;
      return s_References.TryGetValue(table + "." + column, out target) ? target : column;
    }

    public static StoreRow Find(string table, string keyField, object key)
    {
      return Table(table).FirstOrDefault(r => Equals(Get(r, keyField), key) || (key != null && Converter.CastToString(Get(r, keyField)) == Converter.CastToString(key)));
    }

    /// <summary>The values of one column of the table's rows whose other column holds the text given.</summary>
    public static List<object> Values(string table, string column, string text, string valueColumn)
    {
      return Table(table).Where(r => Converter.CastToString(Get(r, column)) == text).Select(r => Get(r, valueColumn)).ToList();
    }

    /// <summary>The next free key of a table; keys start at 2, since 1 and below stand for "none".</summary>
    public static int NextKey(string table, string keyField)
    {
      int max = 1;
      foreach (StoreRow r in Table(table))
        max = Math.Max(max, Converter.CastToInt(Get(r, keyField)));
      return max + 1;
    }

    public static object Get(StoreRow row, string field)
    {
      object v;
      return row != null && row.TryGetValue(field, out v) ? v : null;
    }

    public static void Clear()
    {
      s_Tables.Clear();
      s_Transactions.Clear();
    }

    public static void BeginTransaction(string name)
    {
      s_Transactions.Push(new KeyValuePair<string, Dictionary<string, List<StoreRow>>>(name ?? "", Copy(s_Tables)));
    }

    public static Result Commit(string name)
    {
      if (s_Transactions.Count == 0) return new Result(1, ResultSeverity.Error, "No transaction to commit.");
      s_Transactions.Pop();
      return Result.Success;
    }

    public static Result Rollback(string name)
    {
      if (s_Transactions.Count == 0) return new Result(1, ResultSeverity.Error, "No transaction to roll back.");
      s_Tables = s_Transactions.Pop().Value;
      return Result.Success;
    }

    static Dictionary<string, List<StoreRow>> Copy(Dictionary<string, List<StoreRow>> tables)
    {
      var copy = new Dictionary<string, List<StoreRow>>(StringComparer.OrdinalIgnoreCase);
      foreach (var t in tables)
        copy[t.Key] = t.Value.Select(r => new StoreRow(r)).ToList();
      return copy;
    }

    /// <summary>
    /// Reads a seed file: "table NAME", then a line of column names and one line a row, fields
    /// split by '|'; a blank line ends the table and '#' starts a comment. Whole numbers, decimals,
    /// true/false and yyyy-MM-dd dates are typed, but in a column the table's component holds as
    /// text (HoldsText), which keeps its text; an empty field is null. A line
    /// "reference TABLE.COLUMN TARGET" says that the column holds keys of the target table. A
    /// seed table is the table of its own name, even where a component class of that name keeps
    /// another table (the valve type's table WaterValve, its component keeping Asset).
    /// </summary>
    public static void LoadFile(string path)
    {
      string table = null;
      string[] columns = null;
      bool[] text = null;
      foreach (string raw in File.ReadAllLines(path))
      {
        string line = raw.Trim();
        if (line.StartsWith("#")) continue;
        if (line.Length == 0) { table = null; columns = null; continue; }
        if (table == null && line.StartsWith("reference "))
        {
          string[] words = line.Split(new[] { ' ', '.' }, StringSplitOptions.RemoveEmptyEntries);
          RegisterReference(words[1], words[2], words[3]);
        }
        else if (table == null)
        {
          if (!line.StartsWith("table ")) throw new FormatException(path + ": expected 'table NAME', got '" + line + "'");
          table = line.Substring(6).Trim();
          if (!s_Tables.ContainsKey(table)) s_Tables[table] = new List<StoreRow>();
        }
        else if (columns == null)
        {
          columns = line.Split('|').Select(c => c.Trim()).ToArray();
          Register(table, columns[0]);
          text = columns.Select(c => HoldsText(table, c)).ToArray();
        }
        else
        {
          string[] fields = line.Split('|');
          var row = new StoreRow();
          for (int i = 0; i < columns.Length; i++)
            row[columns[i]] = i < fields.Length ? Parse(fields[i].Trim(), text[i]) : null;
          Table(table).Add(row);
        }
      }
    }

    static object Parse(string s, bool text)
    {
      int i; double d; DateTime t;
      if (s.Length == 0) return null;
      if (text) return s;
      if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
      if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
      if (s == "true" || s == "false") return s == "true";
      if (DateTime.TryParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) return t;
      return s;
    }
  }
}
