// Stand-in for the Property module's address component (Welririx.Property), for the asset info
// viewer: the address as one line of text.
using Welririx.Core;

namespace Welririx.Property
{
  public partial interface IAddress
  {
    /// <summary>The address as text (its description); NoDataFound and "" when there is no address.</summary>
    Result AsString(out string text);
  }

  public partial class Address
  {
    public Result AsString(out string text)
    {
      text = Converter.CastToString(GetValue("Description")) ?? "";
      return KeyValue <= 0 ? Result.NoDataFound : Result.Success;
    }
  }
}
