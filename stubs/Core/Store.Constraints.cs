// Stand-in for the database's foreign keys (Welririx.Core.Data): a row cannot be deleted while a
// column of another row holds its key (a column refers to the table it is named like, or the one
// RegisterReference names).
using System.Linq;

namespace Welririx.Core.Data
{
  public static partial class DataStore
  {
    /// <summary>Runs the action (components being made to register their references), then drops
    /// the tables and key fields it registered, so the store holds what it held before.</summary>
    public static void KeepingTables(System.Action action)
    {
      var tables = s_Tables.Keys.ToList();
      var keys = s_Keys.ToList();
      action();
      foreach (string table in s_Tables.Keys.Except(tables).ToList())
        if (s_Tables[table].Count == 0) s_Tables.Remove(table);
      s_Keys.Clear();
      foreach (var key in keys) s_Keys[key.Key] = key.Value;
    }

    /// <summary>Whether a row other than the one of the key refers to that row of the table.</summary>
    public static bool IsReferenced(string table, string keyField, object key)
    {
      string k = Converter.CastToString(key);
      if (string.IsNullOrEmpty(k) || k == "0") return false;
      foreach (var t in s_Tables)
        foreach (string column in t.Value.SelectMany(r => r.Keys).Distinct().ToList())
        {
          bool own = string.Equals(t.Key, table, System.StringComparison.OrdinalIgnoreCase) && string.Equals(column, keyField, System.StringComparison.OrdinalIgnoreCase);
          if (!own && string.Equals(ReferencedTable(t.Key, column), table, System.StringComparison.OrdinalIgnoreCase)
            && t.Value.Any(r => Converter.CastToString(Get(r, column)) == k))
            return true;
        }
      return false;
    }
  }
}
