// Stand-in for the platform's database provider (Welririx.Core.Data): named transactions on the
// in-memory store.
namespace Welririx.Core.Data
{
  public partial class DBProvider
  {
    public Result BeginTransaction(string name)
    {
      DataStore.BeginTransaction(name);
      return Result.Success;
    }

    public Result Commit(string name)
    {
      return DataStore.Commit(name);
    }

    public Result Rollback(string name)
    {
      return DataStore.Rollback(name);
    }
  }
}
