// Stand-in for the platform's value casts (Welririx.Core.Converter), for inspection costs: a value
// as a decimal amount.
namespace Welririx.Core
{
  public static partial class Converter
  {
    /// <summary>The value as a decimal; 0 for null or text that is no number.</summary>
    public static decimal ConvertToDecimal(object value)
    {
      return (decimal) ConvertToType(value, typeof(decimal));
    }
  }
}
