// Stand-in for the platform's lookup applet (Welririx.Search): the hook for a result grid column
// whose common id the search cannot map; by default such a column adds nothing to the query.
using System.Collections;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
  public partial class SearchApplet
  {
    protected virtual Result ValidateUnknownGridColumn(GridColumn column, ArrayList componentCollection, SqlBuilder builder)
    {
      return Result.Success;
    }
  }
}
