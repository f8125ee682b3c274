// Stand-in for the platform's lookup applet (Welririx.Search): the system popup that lists the
// rows of a code table, such as an asset type's inspection types, for the user to pick from.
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
  }
}
