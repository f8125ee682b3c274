// Stand-in for the platform's authorization (Welririx.UI.Authorization): the access id that
// gates nothing, for grid operations open to every user.
namespace Welririx.UI.Authorization
{
  public enum AuthorizationConstants
  {
    None = 0
  }
}
