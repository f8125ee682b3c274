// Stand-in for the platform's value casts (Welririx.Core.Converter), for the asset controls: a
// text turned into a value of the type named by its full name.
using System;
using System.Globalization;

namespace Welririx.Core
{
  public static partial class Converter
  {
    /// <summary>The text as a value of the named type (e.g. "System.Int32"); null for an empty text.</summary>
    public static object StringToObject(string value, string typeName)
    {
      Type type = Type.GetType(typeName, true);
      if (string.IsNullOrEmpty(value))
        return type.IsValueType ? Activator.CreateInstance(type) : null;
      return System.Convert.ChangeType(value.Trim(), type, CultureInfo.InvariantCulture);
    }
  }
}
