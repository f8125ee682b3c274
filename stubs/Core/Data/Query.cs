// Stand-in for the web platform's query engine (Welririx.Core.Data): it evaluates operatives by
// common id over the rows of the in-memory store (DataStore) instead of building SQL.
//
// The stand-in's data model:
// - A table is a list of rows; a row maps column names (case-insensitive) to values. The first
//   column of every table is its key (DataStore.KeyOf): the seed loader registers it, and a
//   component registers the key field of its table (DataStore.Register).
// - Column names are the component property names. A column named like another table holds the
//   key of a row of that table: column Asset of AssetWarranty holds a key of table Asset, column
//   AssetType of Asset a key of table AssetType. DataStore.RegisterReference names the table for
//   a column whose name differs from it (e.g. AssignedTo holding keys of Employee).
// - A common id is "Table.Column" or a path "Table.Ref.Column..." such as
//   "InspectionSchedule.Asset.AssetType": each segment between the first and the last is a column
//   holding a key of the table of that name; it is resolved row by row. The module or family
//   given with an id ("AssetManagement", "AssetManagement.Water") is not part of the lookup.
// - Conditions are evaluated as SQL would: a null field fails every comparison but IsNull (a
//   null value likewise), And binds closer than Or. Plain operatives join the ones before them
//   with And; a nested group joins its own operatives with And only when both its concatinators
//   are And (otherwise with Or), and joins the ones before it with Or only when both are Or
//   (otherwise with And) -- the module passes the two in either order.
// - Conditions on another table than the one queried (e.g. "AssetTypeComponentType.AssetType"
//   while selecting ComponentType, or a value that is another column) join that table: a row
//   matches when some row of each joined table makes the whole condition true.
// - Text compares ignoring case unless an operative's IsCaseInsensitive is false; numbers
//   compare as numbers, dates as dates (text values are parsed), bools with Y/N, yes/no, true/false.
// - Sort orders (operatives with a Direction) sort the result in the order given, nulls first.
// - Raw SQL (IDOpFreeForm) is the text the platform adds to the where clause of the select it
//   builds (a leading AND joins it to the conditions before it): it is run on SQLite over the
//   store's rows (SqlDatabase) as the condition of a select from the queried table's physical
//   table, and a row meets it when its key is among the keys that select gives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Welririx.Core.Data
{
  public static partial class Query
  {
    /// <summary>The rows of a table that match the conditions, sorted by the sort orders among them.</summary>
    public static List<StoreRow> Select(string table, DBOperativeCollection ops)
    {
      return Select(table, ops, null);
    }

    /// <summary>
    /// The rows of a table that match the conditions in <paramref name="where"/>, sorted by the
    /// sort orders in <paramref name="orderBy"/> and in <paramref name="where"/>. Either may be null.
    /// </summary>
    public static List<StoreRow> Select(string table, DBOperativeCollection where, DBOperativeCollection orderBy)
    {
      if (!DataStore.HasTable(table))
        return new List<StoreRow>();
      Dictionary<IDOpFreeForm, HashSet<string>> freeForms = FreeForms(table, where);
      List<StoreRow> rows = DataStore.Table(table).Where(r => Matches(r, table, where, freeForms)).ToList();
      var sorts = new List<IDOperative>();
      if (orderBy != null) sorts.AddRange(orderBy.Where(o => o.Direction != null));
      if (where != null) sorts.AddRange(where.Where(o => o.Direction != null && !(o is IDOpNestCollection)));
      return Sort(rows, table, sorts);
    }

    /// <summary>Sorts rows of a table by sort operatives, the first one first; nulls come first in ascending order.</summary>
    public static List<StoreRow> Sort(IEnumerable<StoreRow> rows, string table, IEnumerable<IDOperative> sorts)
    {
      IOrderedEnumerable<StoreRow> sorted = null;
      foreach (IDOperative s in sorts)
      {
        IDOperative sort = s;
        var comparer = Comparer<object>.Create((a, b) => CompareForSort(a, b, sort.IsCaseInsensitive));
        Func<StoreRow, object> key = r => Resolve(r, table, sort.QualifiedCommonID);
        bool desc = sort.Direction == OrderByDirection.Descending;
        if (sorted == null)
          sorted = desc ? rows.OrderByDescending(key, comparer) : rows.OrderBy(key, comparer);
        else
          sorted = desc ? sorted.ThenByDescending(key, comparer) : sorted.ThenBy(key, comparer);
      }
      return sorted == null ? rows.ToList() : sorted.ToList();
    }

    /// <summary>
    /// Whether a row of a table meets the conditions (sort orders and selected columns are not
    /// conditions); <paramref name="freeForms"/> holds the keys each raw SQL condition keeps.
    /// </summary>
    static bool Matches(StoreRow row, string table, DBOperativeCollection ops, Dictionary<IDOpFreeForm, HashSet<string>> freeForms)
    {
      if (ops == null || ops.Count == 0)
        return true;
      var joined = new List<string>();
      CollectTables(ops, table, joined);
      var scope = new Scope { Table = table, FreeForms = freeForms };
      scope[table] = row;
      return AnyBinding(scope, joined, 0, ops);
    }

    /// <summary>The rows a condition is tested on, by table, with the keys the raw SQL conditions keep.</summary>
    class Scope : Dictionary<string, StoreRow>
    {
      public Scope() : base(StringComparer.OrdinalIgnoreCase) { }
      public string Table;
      public Dictionary<IDOpFreeForm, HashSet<string>> FreeForms;
    }

    /// <summary>Runs each raw SQL condition among the operatives once, for the keys of the table's rows it keeps.</summary>
    static Dictionary<IDOpFreeForm, HashSet<string>> FreeForms(string table, IEnumerable<IDOperative> ops)
    {
      var keys = new Dictionary<IDOpFreeForm, HashSet<string>>();
      foreach (IDOperative op in ops ?? Enumerable.Empty<IDOperative>())
      {
        var nest = op as IDOpNestCollection;
        if (nest != null)
          foreach (var k in FreeForms(table, nest.Collection)) keys[k.Key] = k.Value;
        var freeForm = op as IDOpFreeForm;
        if (freeForm != null)
          keys[freeForm] = SqlDatabase.KeysWhere(table, Regex.Replace(freeForm.Sql, @"^\s*AND\s", "", RegexOptions.IgnoreCase));
      }
      return keys;
    }

    /// <summary>
    /// The value a common id leads to from a row of a table: "Table.Column" gives the column,
    /// "Table.Ref.Column" follows Ref to the row of table Ref with that key, and so on. Null when
    /// a link is missing. The first segment names the table and is skipped when it is the row's
    /// table; an id of another table cannot be resolved from the row and gives null. A column the
    /// component holds as a code (DataStore.ColumnType) holds the code itself: "Table.Column.Code"
    /// is the column.
    /// </summary>
    public static object Resolve(StoreRow row, string table, string commonId)
    {
      var scope = new Dictionary<string, StoreRow>(StringComparer.OrdinalIgnoreCase);
      scope[table] = row;
      return Resolve(scope, commonId);
    }

    /// <summary>The table a common id starts from: its first segment.</summary>
    public static string TableOf(string commonId)
    {
      if (string.IsNullOrEmpty(commonId)) return commonId;
      int dot = commonId.IndexOf('.');
      return dot < 0 ? commonId : commonId.Substring(0, dot);
    }

    static object Resolve(Dictionary<string, StoreRow> scope, string commonId)
    {
      if (string.IsNullOrEmpty(commonId)) return null;
      string[] parts = commonId.Split('.');
      StoreRow row;
      if (parts.Length < 2 || !scope.TryGetValue(parts[0], out row))
        return null;
      string table = parts[0];
      for (int i = 1; i < parts.Length - 1; i++)
      {
        object key = DataStore.Get(row, parts[i]);
        if (IsNull(key)) return null;
        if (i == parts.Length - 2 && string.Equals(parts[i + 1], "Code", StringComparison.OrdinalIgnoreCase)
            && DataStore.ColumnType(table, parts[i]) == typeof(Welririx.Core.Business.IComponentCode))
          return key;
        string target = DataStore.ReferencedTable(table, parts[i]);
        if (!DataStore.HasTable(target)) return null;
        string keyField = DataStore.KeyOf(target);
        if (keyField == null) return null;
        row = DataStore.Table(target).FirstOrDefault(r => Compare(DataStore.Get(r, keyField), key, true) == 0);
        if (row == null) return null;
        table = target;
      }
      return DataStore.Get(row, parts[parts.Length - 1]);
    }

    static void CollectTables(IEnumerable<IDOperative> ops, string table, List<string> joined)
    {
      foreach (IDOperative op in ops)
      {
        if (op == null || !op.IsCondition) continue;
        var nest = op as IDOpNestCollection;
        if (nest != null) { CollectTables(nest.Collection, table, joined); continue; }
        AddTable(op.QualifiedCommonID, table, joined);
        var other = op.Value as IDOperative;
        if (other != null) AddTable(other.QualifiedCommonID, table, joined);
      }
    }

    static void AddTable(string commonId, string table, List<string> joined)
    {
      string t = TableOf(commonId);
      if (!string.IsNullOrEmpty(t) && !string.Equals(t, table, StringComparison.OrdinalIgnoreCase)
          && !joined.Contains(t, StringComparer.OrdinalIgnoreCase))
        joined.Add(t);
    }

    /// <summary>Tries every row of each joined table until one combination meets the conditions.</summary>
    static bool AnyBinding(Scope scope, List<string> joined, int index, DBOperativeCollection ops)
    {
      if (index == joined.Count)
        return Evaluate(ops, Concatinator.And, scope);
      if (!DataStore.HasTable(joined[index]))
        return false;
      foreach (StoreRow r in DataStore.Table(joined[index]))
      {
        scope[joined[index]] = r;
        if (AnyBinding(scope, joined, index + 1, ops))
          return true;
      }
      scope.Remove(joined[index]);
      return false;
    }

    /// <summary>
    /// Evaluates a list whose items join the ones before them with their own concatinator (plain
    /// operatives with <paramref name="join"/>); And binds closer than Or.
    /// </summary>
    static bool Evaluate(IEnumerable<IDOperative> ops, Concatinator join, Scope scope)
    {
      bool any = false;      // some Or-group was true
      bool group = true;     // the current And-group so far
      bool first = true;
      foreach (IDOperative op in ops)
      {
        if (op == null || !op.IsCondition) continue;
        var nest = op as IDOpNestCollection;
        Concatinator c = nest != null ? nest.Outer : join;
        if (!first && c == Concatinator.Or)
        {
          any |= group;
          group = true;
        }
        first = false;
        if (group)
          group = nest != null ? Evaluate(nest.Collection, nest.Inner, scope) : Test(op, scope);
      }
      return first || any || group;
    }

    static bool Test(IDOperative op, Scope scope)
    {
      var freeForm = op as IDOpFreeForm;
      if (freeForm != null)
        return scope.FreeForms[freeForm].Contains(Converter.CastToString(DataStore.Get(scope[scope.Table], DataStore.KeyOf(scope.Table))));
      object field = Resolve(scope, op.QualifiedCommonID);
      bool ci = op.IsCaseInsensitive;
      var function = op as IDOpFunction;
      if (function != null)
        return !IsNull(field) && Compare(field, function.Low, ci) >= 0 && Compare(field, function.High, ci) <= 0;
      object value = op.Value;
      var column = value as IDOperative;
      if (column != null)
        value = Resolve(scope, column.QualifiedCommonID);
      switch (op.Operator)
      {
        case ComparisonOperator.IsNull:
          return IsNull(field);
        case ComparisonOperator.IsNotNull:
          return !IsNull(field);
        case ComparisonOperator.Is:
          string s = value as string;
          if (IsNull(value) || (s != null && s.Trim().Equals("null", StringComparison.OrdinalIgnoreCase)))
            return IsNull(field);
          if (s != null && Regex.IsMatch(s.Trim(), @"^not\s+null$", RegexOptions.IgnoreCase))
            return !IsNull(field);
          return Compare(field, value, ci) == 0;
        case ComparisonOperator.InListOfValues:
          return !IsNull(field) && ListOf(value).Any(v => Compare(field, v, ci) == 0);
        case ComparisonOperator.NotInListOfValues:
          return !IsNull(field) && !ListOf(value).Any(v => IsNull(v) || Compare(field, v, ci) == 0);
        case ComparisonOperator.IsLike:
          return Like(field, value, "", ci);
        case ComparisonOperator.Starts:
          return Like(field, value, "%", ci);
        case ComparisonOperator.CT:
          return !IsNull(field) && !IsNull(value)
            && Text(field).IndexOf(Text(value), ci ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) >= 0;
        case ComparisonOperator.GreaterThanOrEqualsWithoutTimestamp:
          return CompareDates(field, value) >= 0;
        case ComparisonOperator.LteqDate:
        {
          int? d = CompareDates(field, value);
          return d != null && d <= 0;
        }
      }
      int? c = Compare(field, value, ci);
      if (c == null) return false;
      switch (op.Operator)
      {
        case ComparisonOperator.Equal: return c == 0;
        case ComparisonOperator.NotEquals: return c != 0;
        case ComparisonOperator.GreaterThan: return c > 0;
        case ComparisonOperator.GreaterThanOrEqual: return c >= 0;
        case ComparisonOperator.LessThan: return c < 0;
        case ComparisonOperator.LessThanOrEqual: return c <= 0;
      }
      throw new NotSupportedException("Comparison " + op.Operator + " is not supported.");
    }

    static bool IsNull(object v)
    {
      return v == null || v is DBNull;
    }

    static IEnumerable<object> ListOf(object value)
    {
      if (IsNull(value)) return Enumerable.Empty<object>();
      if (value is string || !(value is IEnumerable)) return new[] { value };
      return ((IEnumerable) value).Cast<object>();
    }

    static string Text(object v)
    {
      return v is char ? v.ToString() : Converter.CastToString(v);
    }

    /// <summary>SQL LIKE: % stands for any text, _ for one character; <paramref name="suffix"/> is added to the pattern.</summary>
    static bool Like(object field, object pattern, string suffix, bool ci)
    {
      if (IsNull(field) || IsNull(pattern)) return false;
      var re = new StringBuilder("^");
      foreach (char ch in Text(pattern) + suffix)
        re.Append(ch == '%' ? ".*" : ch == '_' ? "." : Regex.Escape(ch.ToString()));
      re.Append("$");
      return Regex.IsMatch(Text(field), re.ToString(), RegexOptions.Singleline | (ci ? RegexOptions.IgnoreCase : RegexOptions.None));
    }

    static int? CompareDates(object field, object value)
    {
      DateTime a, b;
      if (!ToDate(field, out a) || !ToDate(value, out b)) return null;
      return a.Date.CompareTo(b.Date);
    }

    static bool ToDate(object v, out DateTime d)
    {
      d = DateTime.MinValue;
      if (v is DateTime) { d = (DateTime) v; return true; }
      string s = v as string;
      return s != null && (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
        || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d));
    }

    static bool IsNumber(object v)
    {
      return v is int || v is long || v is short || v is byte || v is double || v is float || v is decimal
        || v is uint || v is ulong || v is ushort || v is sbyte;
    }

    static object Plain(object v)
    {
      if (v is char) return v.ToString();
      if (v is System.Enum) return Convert.ToInt64(v, CultureInfo.InvariantCulture);
      return v;
    }

    /// <summary>Compares two values as SQL would; null when either is null or they cannot be compared.</summary>
    static int? Compare(object a, object b, bool ci)
    {
      a = Plain(a);
      b = Plain(b);
      if (IsNull(a) || IsNull(b)) return null;
      if (a is DateTime || b is DateTime)
      {
        DateTime x, y;
        if (!ToDate(a, out x) || !ToDate(b, out y)) return null;
        return x.CompareTo(y);
      }
      if (a is bool || b is bool)
      {
        bool x = a is bool ? (bool) a : Converter.StringToBoolean(Text(a));
        bool y = b is bool ? (bool) b : Converter.StringToBoolean(Text(b));
        return x.CompareTo(y);
      }
      if (IsNumber(a) || IsNumber(b))
      {
        double x, y;
        if (ToNumber(a, out x) && ToNumber(b, out y)) return x.CompareTo(y);
      }
      return string.Compare(Text(a), Text(b), ci ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
    }

    static bool ToNumber(object v, out double d)
    {
      if (IsNumber(v)) { d = Convert.ToDouble(v, CultureInfo.InvariantCulture); return true; }
      return double.TryParse(Text(v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
    }

    static int CompareForSort(object a, object b, bool ci)
    {
      bool na = IsNull(a), nb = IsNull(b);
      if (na || nb) return na == nb ? 0 : na ? -1 : 1;
      return Compare(a, b, ci) ?? 0;
    }
  }
}
