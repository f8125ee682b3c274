// Stand-in for the platform's user preferences (Welririx.Core.Prefs): values the user keeps by a
// path of names (e.g. "Welririx8", "Roadway", "RWUnitOfMeasure"), held for the host's session.
using System.Collections.Generic;

namespace Welririx.Core.Prefs
{
  public abstract partial class UserPreferences
  {
    readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
    readonly Dictionary<string, object> m_Saved = new Dictionary<string, object>();

    /// <summary>The value kept under the path; null when there is none.</summary>
    public object Get(params string[] path)
    {
      object value;
      return m_Values.TryGetValue(Key(path), out value) ? value : null;
    }

    public void Set(object value, params string[] path)
    {
      m_Values[Key(path)] = value;
    }

    /// <summary>Keeps the values set so far as the saved ones.</summary>
    public Result Save()
    {
      m_Saved.Clear();
      foreach (var v in m_Values) m_Saved[v.Key] = v.Value;
      return Result.Success;
    }

    static string Key(string[] path)
    {
      return string.Join("/", path ?? new string[0]);
    }
  }

  /// <summary>Preferences held as objects, as the user's preferences are.</summary>
  public partial class ObjectPreferences : UserPreferences
  {
  }
}
