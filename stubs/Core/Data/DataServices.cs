// Stand-in for the platform's data services (Welririx.Core.Data): raw SQL text against the
// product's physical tables, run as written, with its parameters bound, over the store's current
// rows (SqlDatabase).
using System.Data;

namespace Welririx.Core.Data
{
  public static partial class DataServices
  {
    public static Result ExecSQL(string provider, string sql, DBParameterCollection parameters, ref DataSet result)
    {
      return SqlDatabase.Fill(sql, parameters, out result);
    }
  }
}
