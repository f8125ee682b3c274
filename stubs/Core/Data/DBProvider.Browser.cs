// Stand-in for the web platform's database provider (Welririx.Core.Data), for the asset info
// viewer's log entries: named transactions of the in-memory store.
namespace Welririx.Core.Data
{
  public partial class DBProvider
  {
    public Result BeginTransaction(string name)
    {
      DataStore.BeginTransaction(name);
      return Result.Success;
    }

    public Result Commit(string name) { return DataStore.Commit(name); }
    public Result Rollback(string name) { return DataStore.Rollback(name); }
  }
}
