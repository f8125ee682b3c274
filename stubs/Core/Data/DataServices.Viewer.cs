// Stand-in for the platform's data services (Welririx.Core.Data), for the asset info viewer: raw
// SQL text sent to a provider object, answered as the provider name form is.
using System.Data;

namespace Welririx.Core.Data
{
  public static partial class DataServices
  {
    public static Result ExecSQL(DBProvider provider, string sql, DBParameterCollection parameters, ref DataSet result)
    {
      return ExecSQL(provider == null ? null : provider.ToString(), sql, parameters, ref result);
    }
  }
}
