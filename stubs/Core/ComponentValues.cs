// Stand-in for the platform's component helpers (Welririx.Core.Business.Component): whether a
// component's value is empty, its type's null default.
using System;

namespace Welririx.Core.Business
{
  public static partial class Component
  {
    /// <summary>True for null and for a value equal to its type's null default (no date, key 1 or less, "").</summary>
    public static bool IsEmptyValue(object value)
    {
      if (value == null || value is DBNull) return true;
      if (value is DateTime) return (DateTime) value == NullDefault.DateTimeDefault;
      if (value is int) return (int) value <= NullDefault.IntDefault;
      if (value is string) return ((string) value).Length == 0;
      return false;
    }
  }
}
