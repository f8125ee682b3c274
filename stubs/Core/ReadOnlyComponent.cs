// Stand-in for the web platform's business component base (Welririx.Core.Business): a component
// that is only read, such as a list loaded for display.
namespace Welririx.Core.Business
{
  /// <summary>A component that can be loaded.</summary>
  public interface IReadOnlyComponent
  {
    Result Load();
  }
}
