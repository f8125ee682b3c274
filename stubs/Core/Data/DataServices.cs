// Stand-in for the platform's data services (Welririx.Core.Data): raw SQL text against the
// product's physical tables. The in-memory store has no SQL engine, so such a statement is
// answered with an error result and an empty data set.
using System.Data;

namespace Welririx.Core.Data
{
  public static partial class DataServices
  {
    public static Result ExecSQL(string provider, string sql, DBParameterCollection parameters, ref DataSet result)
    {
      result = result ?? new DataSet();
      return new Result(null, 1, ResultSeverity.Error, "SQL text is not evaluated by the stand-in store.");
    }
  }
}
