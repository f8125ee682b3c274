// Stand-in for the web platform's query operatives (Welririx.Core.Data): the conditions and sort
// orders that applets and components build by common id ("Table.Column" or a path
// "Table.Ref.Column"), in collections that may nest. Query (Query.cs) evaluates them over the
// rows of the in-memory store; see there for the data model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Welririx.Core.Data
{
  /// <summary>How a value is compared; the names that mean the same share one value.</summary>
  public enum ComparisonOperator
  {
    None = 0,
    Equal, EqualsTo = Equal, Equals = Equal, EqualTo = Equal, Eq = Equal, EQUAL = Equal, EQ = Equal,
    NotEquals,
    GreaterThan, Gt = GreaterThan, GT = GreaterThan,
    GreaterThanOrEqual, GreaterThanEqual = GreaterThanOrEqual, GreatThanEqual = GreaterThanOrEqual,
    GreaterOrEquals = GreaterThanOrEqual, GreaterOrEqual = GreaterThanOrEqual,
    GreaterThanEqualTo = GreaterThanOrEqual, GreaterThanOrEqualTo = GreaterThanOrEqual,
    MoreThanOrEqual = GreaterThanOrEqual,
    LessThan, Lt = LessThan, LESS_THAN = LessThan, Less = LessThan,
    LessThanOrEqual, LessThanEqual = LessThanOrEqual, LessThanEqualTo = LessThanOrEqual,
    LessThanOrEqualTo = LessThanOrEqual, LessOrEquals = LessThanOrEqual, LessEqual = LessThanOrEqual,
    /// <summary>The date parts compare (the time of day is left out).</summary>
    GreaterThanOrEqualsWithoutTimestamp,
    /// <summary>The date parts compare (the time of day is left out).</summary>
    LteqDate,
    /// <summary>With the value null or "null" the field is null; with "not null" it is not null; otherwise Equal.</summary>
    Is, IS = Is,
    IsNull, Null = IsNull, IS_NULL = IsNull,
    IsNotNull,
    /// <summary>The value is a list; the field equals one of its items.</summary>
    InListOfValues, IN = InListOfValues, In = InListOfValues, Include = InListOfValues,
    NotInListOfValues,
    /// <summary>SQL LIKE: % any text, _ one character.</summary>
    IsLike, Like = IsLike, LIKE = IsLike, Smlke = IsLike,
    /// <summary>The field starts with the value (which may hold LIKE wildcards).</summary>
    Starts, StartsWith = Starts,
    /// <summary>The field contains the value.</summary>
    CT, Contains = CT
  }

  /// <summary>How an operative joins the ones before it.</summary>
  public enum Concatinator
  {
    None = 0, NULL = None,
    And, AND = And,
    Or, OR = Or
  }

  public enum OrderByDirection
  {
    Ascending, Asc = Ascending, ASC = Ascending,
    Descending
  }

  public enum FunctionType
  {
    BETWEEN
  }

  /// <summary>
  /// A condition or sort order on a column. This base form names the column as "Table.Column";
  /// the common-id form below is the one the module uses.
  /// </summary>
  public partial class IDOperative
  {
    protected IDOperative() { IsCaseInsensitive = true; }

    public IDOperative(string module, string column, ComparisonOperator op, object value) : this()
    {
      Module = module;
      QualifiedCommonID = column;
      Operator = op;
      Value = value;
    }

    /// <summary>The product family or module the id belongs to (the store keeps all tables together).</summary>
    public string Module { get; set; }
    /// <summary>"Table.Column" or a path "Table.Ref...Column".</summary>
    public string QualifiedCommonID { get; set; }
    public ComparisonOperator Operator { get; set; }
    /// <summary>The value compared with; another IDOperativeByCommonID compares two columns.</summary>
    public object Value { get; set; }
    /// <summary>Set for a sort order; null for a condition.</summary>
    public OrderByDirection? Direction { get; set; }
    /// <summary>Text compares and sorts ignoring case (true by default).</summary>
    public bool IsCaseInsensitive { get; set; }

    /// <summary>Whether this operative is a condition (not a sort order nor a selected column).</summary>
    public virtual bool IsCondition { get { return Operator != ComparisonOperator.None && Direction == null; } }

    public override string ToString()
    {
      return QualifiedCommonID + (Direction != null ? " " + Direction : Operator != ComparisonOperator.None ? " " + Operator + " " + Value : "");
    }
  }

  /// <summary>A column by common id: a condition, a sort order, or (with no operator) a selected column.</summary>
  public partial class IDOperativeByCommonID : IDOperative
  {
    public IDOperativeByCommonID(string module, string commonId)
    {
      Module = module;
      QualifiedCommonID = commonId;
    }

    /// <summary>The column equals the value.</summary>
    public IDOperativeByCommonID(string module, string commonId, object value) : this(module, commonId, ComparisonOperator.Equal, value) { }

    public IDOperativeByCommonID(string module, string commonId, ComparisonOperator op, object value) : this(module, commonId)
    {
      Operator = op;
      Value = value;
    }

    public IDOperativeByCommonID(string module, string commonId, OrderByDirection direction) : this(module, commonId)
    {
      Direction = direction;
    }

    /// <summary>Turns the user's wildcards into LIKE ones: * into %, ? into _.</summary>
    public IDOperativeByCommonID CheckWildCard()
    {
      string s = Value as string;
      if (s != null)
        Value = s.Replace('*', '%').Replace('?', '_');
      return this;
    }
  }

  /// <summary>
  /// A group of operatives in parentheses. The callers give the two concatinators in either
  /// order (the group's own and the one to the operatives before it; see Query for how they are read).
  /// </summary>
  public partial class IDOpNestCollection : IDOperative
  {
    public IDOpNestCollection(DBOperativeCollection collection, Concatinator first, Concatinator second)
    {
      Collection = collection ?? new DBOperativeCollection();
      First = first;
      Second = second;
    }

    public DBOperativeCollection Collection { get; private set; }
    public Concatinator First { get; private set; }
    public Concatinator Second { get; private set; }

    /// <summary>The group joins its own operatives with And only when both concatinators are And; otherwise with Or.</summary>
    public Concatinator Inner
    {
      get { return First == Concatinator.And && Second == Concatinator.And ? Concatinator.And : Concatinator.Or; }
    }

    /// <summary>The group joins the operatives before it with Or only when both concatinators are Or; otherwise with And.</summary>
    public Concatinator Outer
    {
      get { return First == Concatinator.Or && Second == Concatinator.Or ? Concatinator.Or : Concatinator.And; }
    }

    public override bool IsCondition { get { return true; } }
  }

  /// <summary>A raw SQL fragment of a where clause; Query runs it on SQLite (SqlDatabase).</summary>
  public partial class IDOpFreeForm : IDOperative
  {
    public IDOpFreeForm(string sql)
    {
      Sql = sql;
    }

    public string Sql { get; private set; }
    public override bool IsCondition { get { return true; } }
  }

  /// <summary>A database function on a column; BETWEEN: the column lies between the two values.</summary>
  public partial class IDOpFunction : IDOperative
  {
    public IDOpFunction(FunctionType function, ComparisonOperator op, object low, IDOperativeByCommonID column, object high)
    {
      Function = function;
      Operator = op;
      Column = column;
      Low = low;
      High = high;
      Module = column == null ? null : column.Module;
      QualifiedCommonID = column == null ? null : column.QualifiedCommonID;
    }

    public FunctionType Function { get; private set; }
    public IDOperativeByCommonID Column { get; private set; }
    public object Low { get; private set; }
    public object High { get; private set; }
    public override bool IsCondition { get { return true; } }
  }

  /// <summary>A list of operatives; plain operatives join the ones before them with And.</summary>
  public partial class DBOperativeCollection : List<IDOperative>
  {
    /// <summary>
    /// Adds the condition a lambda on a component interface states, e.g.
    /// x => x.ExpireDate == null, x => x.Asset.AssetKey == key (table: the interface name without its I).
    /// </summary>
    public DBOperativeCollection Add<T>(Expression<Func<T, bool>> condition)
    {
      Add(ExpressionOperative.From(typeof(T), condition));
      return this;
    }
  }

  /// <summary>Turns a comparison lambda into an operative by common id.</summary>
  static class ExpressionOperative
  {
    public static IDOperative From(Type component, LambdaExpression lambda)
    {
      string table = component.Name.Length > 1 && component.IsInterface && component.Name[0] == 'I' && char.IsUpper(component.Name[1])
        ? component.Name.Substring(1) : component.Name;
      BinaryExpression b = Strip(lambda.Body) as BinaryExpression;
      if (b == null)
        throw new NotSupportedException("Only comparisons can be added as conditions: " + lambda);
      ParameterExpression p = lambda.Parameters[0];
      string left = PathOf(b.Left, p);
      string right = PathOf(b.Right, p);
      ComparisonOperator op = OperatorOf(b.NodeType);
      Expression valueSide = b.Right;
      if (left == null)
      {
        if (right == null)
          throw new NotSupportedException("A condition must name a property: " + lambda);
        left = right;
        right = null;
        valueSide = b.Left;
        op = Mirror(op);
      }
      string module = component.Namespace;
      if (right != null)
        return new IDOperativeByCommonID(module, table + "." + left, op, new IDOperativeByCommonID(module, table + "." + right));
      object value = Expression.Lambda(valueSide).Compile().DynamicInvoke();
      if (value == null && op == ComparisonOperator.Equal) op = ComparisonOperator.IsNull;
      else if (value == null && op == ComparisonOperator.NotEquals) op = ComparisonOperator.IsNotNull;
      return new IDOperativeByCommonID(module, table + "." + left, op, value);
    }

    static Expression Strip(Expression e)
    {
      while (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked)
        e = ((UnaryExpression) e).Operand;
      return e;
    }

    /// <summary>The property path "A.B" of x.A.B on the lambda's parameter; null for anything else.</summary>
    static string PathOf(Expression e, ParameterExpression p)
    {
      var names = new List<string>();
      e = Strip(e);
      while (e is MemberExpression)
      {
        var m = (MemberExpression) e;
        names.Insert(0, m.Member.Name);
        e = Strip(m.Expression);
      }
      return e == p && names.Count > 0 ? string.Join(".", names) : null;
    }

    static ComparisonOperator OperatorOf(ExpressionType t)
    {
      switch (t)
      {
        case ExpressionType.Equal: return ComparisonOperator.Equal;
        case ExpressionType.NotEqual: return ComparisonOperator.NotEquals;
        case ExpressionType.GreaterThan: return ComparisonOperator.GreaterThan;
        case ExpressionType.GreaterThanOrEqual: return ComparisonOperator.GreaterThanOrEqual;
        case ExpressionType.LessThan: return ComparisonOperator.LessThan;
        case ExpressionType.LessThanOrEqual: return ComparisonOperator.LessThanOrEqual;
      }
      throw new NotSupportedException("Unsupported comparison " + t + ".");
    }

    static ComparisonOperator Mirror(ComparisonOperator op)
    {
      switch (op)
      {
        case ComparisonOperator.GreaterThan: return ComparisonOperator.LessThan;
        case ComparisonOperator.GreaterThanOrEqual: return ComparisonOperator.LessThanOrEqual;
        case ComparisonOperator.LessThan: return ComparisonOperator.GreaterThan;
        case ComparisonOperator.LessThanOrEqual: return ComparisonOperator.GreaterThanOrEqual;
      }
      return op;
    }
  }
}
