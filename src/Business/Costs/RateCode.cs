using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A code of a resource code table that has a rate: a job class, pay type, tool, extra item, or
  /// a vehicle or equipment type. Its table has the columns Code, Description and Rate.
  /// </summary>
  public partial interface IRateCode : IComponent, IComponentCode
  {
    decimal Rate { get; }
    /// <summary>The unit the code is used and charged in (its UsageUnit column).</summary>
    IComponentCode UsageUnit { get; }
    /// <summary>The unit a vehicle or equipment type's work is counted in (its UnitOfWork column).</summary>
    IComponentCode UnitOfWork { get; }
  }

  /// <summary>
  /// A rate code held on its own, or held in a column of its owner's row (the owner reads and
  /// writes the code, the description and rate come from the code table).
  /// </summary>
  public partial class RateCode : DataComponent, IRateCode
  {
    readonly string m_CodeTable;
    readonly Func<object> m_Get;
    readonly Action<object> m_Set;

    public RateCode(string codeTable) : base(codeTable, "CodeKey")
    {
      m_CodeTable = codeTable;
    }

    public RateCode(string codeTable, Func<object> get, Action<object> set) : this(codeTable)
    {
      m_Get = get;
      m_Set = set;
    }

    public string Code
    {
      get { return Converter.CastToString(m_Get != null ? m_Get() : GetValue("Code")) ?? ""; }
      set
      {
        if (m_Set != null)
          m_Set(value);
        else
          SetValue("Code", value);
      }
    }

    StoreRow Row
    {
      get { return Code.Length == 0 ? null : DataStore.Find(m_CodeTable, "Code", Code); }
    }

    public string Description { get { return Converter.CastToString(DataStore.Get(Row, "Description")) ?? ""; } }

    public decimal Rate { get { return (decimal) Converter.ConvertToType(DataStore.Get(Row, "Rate"), typeof(decimal)); } }

    public IComponentCode UsageUnit { get { return UnitCode("UsageUnit"); } }
    public IComponentCode UnitOfWork { get { return UnitCode("UnitOfWork"); } }

    /// <summary>A unit of the code's row, read only (a code of the UsageUnit table).</summary>
    IComponentCode UnitCode(string column)
    {
      return new ComponentCode("UsageUnit", () => DataStore.Get(Row, column), v => { });
    }

    /// <summary>Finds the code in its table; NoDataFound when it is not there.</summary>
    public override Result LoadByKey()
    {
      StoreRow row = Row;
      if (row == null)
        return Result.NoDataFound;
      if (m_Get == null)
        LoadFrom(row);
      return Result.Success;
    }

    public override Result LoadByID() { return LoadByKey(); }
    public override Result Load() { return LoadByKey(); }

    public override string ToString() { return Code; }
  }
}
