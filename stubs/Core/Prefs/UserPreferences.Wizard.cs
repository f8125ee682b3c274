// Stand-in for the platform's user preferences (Welririx.Core.Prefs), for the asset wizard:
// whether the user opens applets in new windows.
namespace Welririx.Core.Prefs
{
  public abstract partial class UserPreferences
  {
    /// <summary>The user's "OpenNewWindows" preference; false when never set.</summary>
    public bool OpenNewWindows
    {
      get
      {
        object value = Get("OpenNewWindows");
        return value != null && (bool) Converter.ConvertToType(value, typeof(bool));
      }
      set { Set(value, "OpenNewWindows"); }
    }
  }
}
