// Stand-in for the platform's application strings (Welririx.Core.ServerApplication.Strings), for
// the asset controls: a shared string with its {0}, {1}... filled in.
namespace Welririx.Core.ServerApplication
{
  public static partial class Strings
  {
    /// <summary>
    /// Replaces the text by the shared string of the key with its arguments filled in; the text
    /// stays as it is when there is no such string.
    /// </summary>
    public static Result LoadStringFromResourceFile(ref string text, string key, string resourceNamespace, string[] args)
    {
      string found = Welririx.Localization.LocalStrings.Get(null, key);
      if (found == null)
        return Result.NoDataFound;
      text = args == null || args.Length == 0 ? found : string.Format(found, args);
      return Result.Success;
    }
  }
}
