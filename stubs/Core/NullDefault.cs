// Stand-in for the platform's null defaults (Welririx.Core.Business): the values a component
// property holds when its column is empty. Keys of 1 or less stand for "none" in this product.
using System;

namespace Welririx.Core.Business
{
  public static partial class NullDefault
  {
    public const int IntDefault = 1;
    public const double DoubleDefault = 0.0;
    public const decimal DecimalDefault = 0m;
    public const string StringDefault = "";
    public const bool BoolDefault = false;
    public static readonly DateTime DateTimeDefault = DateTime.MinValue;
  }
}
