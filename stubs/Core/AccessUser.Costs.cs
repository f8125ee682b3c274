// Stand-in for the platform's signed-in user, for inspection costs: whether the user holds a
// product licence (none are assigned in the stand-in: licence checks stay in force).
namespace Welririx.Core.AccessControl
{
  public partial interface IAccessUser
  {
    bool HasLicense(string license);
  }

  public partial class AccessUser
  {
    public bool HasLicense(string license)
    {
      return false;
    }
  }
}
