// Stand-in for the platform's signed-in user (Welririx.Core.AccessControl). Sign-in is not
// rebuilt: the host makes one user for the session. Licence checks stay in force: no server
// licence is ever held.
namespace Welririx.Core.AccessControl
{
  public partial interface IAccessUser
  {
    string UserName { get; }
    bool HasPurchasedServerLicense(string product);
  }

  public partial class AccessUser : IAccessUser
  {
    public AccessUser(string userName)
    {
      UserName = userName;
    }

    public string UserName { get; private set; }

    /// <summary>The licence server is not here, so no licence is ever purchased.</summary>
    public bool HasPurchasedServerLicense(string product)
    {
      return false;
    }
  }
}
