// Stand-in for the platform's application strings as some callers name them
// (Welririx.Core.ServerApplication.Strings): the same local strings as the application object's.
namespace Welririx.Core.ServerApplication
{
  public static partial class Strings
  {
    public static Result LoadLocalString(ref string text, object owner, string key)
    {
      return Welririx.UI.Web.Controls.ServerApplication.Strings.LoadLocalString(ref text, owner, key);
    }
  }
}
