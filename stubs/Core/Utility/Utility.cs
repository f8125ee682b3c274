// Stand-in for the platform's general helpers (Welririx.Core.Utility.Utility); the module names the
// class (as an alias) and calls nothing of it yet.
namespace Welririx.Core.Utility
{
  public static partial class Utility
  {
  }
}
