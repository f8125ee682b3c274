// Stand-in for the platform's business component base (Welririx.Core.Business), for inspection
// costs: a component a caller assigns as a reference (a budget number set on a cost) is kept as
// the one the column refers to, and its key is stored with the record; whether a value is empty.
namespace Welririx.Core.Business
{
  public abstract partial class DataComponent
  {
    /// <summary>
    /// Makes the component the one a column refers to; null leaves the column empty (a later read
    /// gives a fresh component without a key).
    /// </summary>
    protected void SetRef(string column, DataComponent value)
    {
      if (value == null)
      {
        m_Refs.Remove(column);
        SetValue(column, null);
        return;
      }
      m_Refs[column] = value;
      SetValue(column, value.KeyValue);
    }
  }
}

namespace Welririx.AssetManagement
{
  public abstract partial class Component
  {
    /// <summary>True for a value that holds nothing: null, empty text or a date or number left at its default.</summary>
    public static bool IsEmptyValue(object value)
    {
      if (value == null || value is System.DBNull) return true;
      if (value is string) return ((string) value).Length == 0;
      if (value is System.DateTime) return (System.DateTime) value == Welririx.Core.Business.NullDefault.DateTimeDefault;
      if (value is int) return (int) value == 0;
      if (value is double) return (double) value == 0;
      if (value is decimal) return (decimal) value == 0;
      return false;
    }
  }
}

namespace Welririx.Core.Business
{
  public partial interface IComponentCollection
  {
  }

  public abstract partial class DataComponentCollection<T>
  {
  }
}
