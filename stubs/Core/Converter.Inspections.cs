// Stand-in for the platform's value casts (Welririx.Core): the typed form of ConvertToType.
namespace Welririx.Core
{
  public static partial class Converter
  {
    public static T ConvertToType<T>(object value)
    {
      return (T) ConvertToType(value, typeof(T));
    }
  }
}
