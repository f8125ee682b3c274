// Stand-in for the web platform's value converter (Welririx.Core): lenient casts of posted and
// stored values, where null, DBNull and text that does not parse give the type's empty value.
using System;
using System.Globalization;

namespace Welririx.Core
{
  public static partial class Converter
  {
    public static int CastToInt(object value)
    {
      if (value == null || value is DBNull) return 0;
      if (value is int) return (int) value;
      if (value is IConvertible && !(value is string))
      {
        // A fraction is cut off, as it is from a number given as text.
        if (value is double || value is float || value is decimal) value = Math.Truncate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
        try { return Convert.ToInt32(value, CultureInfo.InvariantCulture); } catch (Exception) { return 0; }
      }
      double d;
      return double.TryParse(value.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? (int) d : 0;
    }

    public static double CastToDouble(object value)
    {
      if (value == null || value is DBNull) return 0;
      if (value is IConvertible && !(value is string))
      {
        try { return Convert.ToDouble(value, CultureInfo.InvariantCulture); } catch (Exception) { return 0; }
      }
      double d;
      return double.TryParse(value.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
    }

    public static string CastToString(object value)
    {
      return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public static bool StringToBoolean(string value)
    {
      if (string.IsNullOrEmpty(value)) return false;
      string v = value.Trim().ToLowerInvariant();
      return v == "true" || v == "yes" || v == "y" || v == "1" || v == "on";
    }

    /// <summary>Converts a value to the given type, as the binding of controls to properties needs it.</summary>
    public static object ConvertToType(object value, Type type)
    {
      Type t = Nullable.GetUnderlyingType(type) ?? type;
      if (value == null || value is DBNull || (value is string && ((string) value).Length == 0 && t != typeof(string)))
        return t.IsValueType ? Activator.CreateInstance(t) : null;
      if (t.IsInstanceOfType(value)) return value;
      if (t == typeof(int)) return CastToInt(value);
      if (t == typeof(double)) return CastToDouble(value);
      if (t == typeof(string)) return CastToString(value);
      if (t == typeof(bool)) return value is string ? StringToBoolean((string) value) : Convert.ToBoolean(value);
      if (t == typeof(DateTime)) return value is string ? DateTime.Parse((string) value, CultureInfo.InvariantCulture) : Convert.ToDateTime(value);
      if (t.IsEnum) return value is string ? Enum.Parse(t, (string) value, true) : Enum.ToObject(t, value);
      return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
    }
  }
}
