// Stand-in for the platform's lookup applet (Welririx.Search): the system popup that lists the
// rows of a code table, such as an asset type's inspection types, for the user to pick from; a
// search of a code table whose rows expire.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
  public partial class SearchApplet
  {
    /// <summary>
    /// Opens the popup of the rows of the table that the component class (moniker) keeps,
    /// sorted by the common id given.
    /// </summary>
    public Result SystemPopupSearch(string moniker, string sortCommonId)
    {
      System.Type type = ViewLoader.FindType(moniker);
      var component = type == null ? null : System.Activator.CreateInstance(type) as DataComponent;
      if (component == null)
        return new Result(this, 1, ResultSeverity.Error, "No component " + moniker);
      var order = new DBOperativeCollection();
      order.Add(new IDOperativeByCommonID("", sortCommonId, OrderByDirection.Ascending));
      string column = sortCommonId.Substring(sortCommonId.LastIndexOf('.') + 1);
      var rows = Query.Select(component.TableName, new DBOperativeCollection(), order);
      Session.Send("popup " + component.TableName + ": " + string.Join("; ", rows.Select(r => Converter.CastToString(DataStore.Get(r, column)))));
      return rows.Count == 0 ? Result.NoDataFound : Result.Success;
    }

    /// <summary>
    /// Opens the search page; unless expired rows are asked for, the rows whose expire date
    /// (the common id given, in the module given) lies before now are left out of the searches.
    /// </summary>
    public Result InitView(bool modal, bool initialSearch, string pageUrl, bool includeExpired, string module, string expireCommonId)
    {
      ExpiredFilter = null;
      if (!includeExpired && !string.IsNullOrEmpty(expireCommonId))
      {
        var notExpired = new DBOperativeCollection();
        notExpired.Add(new IDOperativeByCommonID(module, expireCommonId, ComparisonOperator.IsNull, null));
        notExpired.Add(new IDOperativeByCommonID(module, expireCommonId, ComparisonOperator.GreaterThan, ServerApplication.GetDateNow()));
        // Either of the two, and with the other criteria.
        ExpiredFilter = new IDOpNestCollection(notExpired, Concatinator.Or, Concatinator.And);
      }
      return InitView(modal, initialSearch, pageUrl);
    }

    /// <summary>The session entry that says whether the search window is modal; none means modal.</summary>
    protected const string SessionModal = "SearchModal";

    /// <summary>The condition that leaves expired rows out; null when they are all shown.</summary>
    public IDOperative ExpiredFilter { get; private set; }
  }
}
