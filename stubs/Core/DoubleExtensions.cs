// Stand-in for the platform's number helpers (Welririx.Core.Extensions): comparing distances with
// an absolute tolerance, so that values a rounding apart count as equal.
using System;

namespace Welririx.Core.Extensions
{
  public static partial class DoubleExtensions
  {
    /// <summary>The tolerance under which two values count as equal.</summary>
    public const double AbsTolerance = 0.0001;

    /// <summary>-1, 0 or 1 as the value is below, within the tolerance of, or above the other.</summary>
    public static int CompareAbsTolerance(this double value, double other)
    {
      if (Math.Abs(value - other) <= AbsTolerance)
        return 0;
      return value < other ? -1 : 1;
    }
  }
}
