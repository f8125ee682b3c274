// Stand-in for the platform's signed-in user (Welririx.Core.AccessControl), for the asset
// controls: the user's preferences.
using Welririx.Core.Prefs;

namespace Welririx.Core.AccessControl
{
  public partial interface IAccessUser
  {
    UserPreferences Preferences { get; }
  }

  public partial class AccessUser
  {
    UserPreferences m_Preferences;

    public UserPreferences Preferences
    {
      get { return m_Preferences ?? (m_Preferences = new ObjectPreferences()); }
    }
  }
}
