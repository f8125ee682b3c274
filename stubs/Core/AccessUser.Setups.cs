// Stand-in for the platform's signed-in user (Welririx.Core.AccessControl): the database provider
// the user's queries go to.
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
  public partial interface IAccessUser
  {
    DBProvider UsersDefaultProvider { get; }
  }

  public partial class AccessUser
  {
    /// <summary>The user's database provider: the one in-memory store.</summary>
    public DBProvider UsersDefaultProvider
    {
      get { return GetProvider(); }
    }
  }
}
