// Stand-in for the platform's lookup applet (Welririx.Search), for the asset lookups: the
// criterion that keeps only active (not expired) records.
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.Search
{
  public partial class SearchApplet
  {
    /// <summary>
    /// Adds to the where list that the record's expire date (the column of the table given) is
    /// empty or still to come: the record is active.
    /// </summary>
    public Result AddExpireOperative(DBOperativeCollection where, string family, string table, string column = "ExpireDate")
    {
      if (where == null)
        return new Result(this, 1, ResultSeverity.Error, "No criteria to add the expire date to.");
      string commonId = table + "." + column;
      var active = new DBOperativeCollection();
      active.Add(new IDOperativeByCommonID(family, commonId, ComparisonOperator.IsNull, null));
      active.Add(new IDOperativeByCommonID(family, commonId, ComparisonOperator.GreaterThan, Welririx.UI.Web.Controls.ServerApplication.GetDateNow()));
      where.Add(new IDOpNestCollection(active, Concatinator.Or, Concatinator.And));
      return Result.Success;
    }
  }
}
