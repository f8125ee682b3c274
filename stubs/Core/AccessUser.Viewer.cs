// Stand-in for the platform's signed-in user (Welririx.Core.AccessControl), for the asset info
// viewer: the user's transaction over the store, which several components' saves share.
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
  public partial interface IAccessUser
  {
    Result BeginTransaction();
    Result CommitTransaction();
    Result RollBackTransaction();
  }

  public partial class AccessUser
  {
    public Result BeginTransaction()
    {
      DataStore.BeginTransaction(UserName);
      return Result.Success;
    }

    public Result CommitTransaction()
    {
      return DataStore.Commit(UserName);
    }

    public Result RollBackTransaction()
    {
      return DataStore.Rollback(UserName);
    }
  }
}
