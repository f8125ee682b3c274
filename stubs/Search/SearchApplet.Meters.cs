// Stand-in for the platform's lookup applet (Welririx.Search): the hook for a result grid column
// whose common id the search cannot map (by default such a column adds nothing to the query); the
// view of a lookup that names none of its own: the one named after its class, in the folder of
// the kind it was opened for (its "AppletType" state: Water, Sewer, Storm) when there is one.
using System.Collections;
using System.IO;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
  public partial class SearchApplet
  {
    protected override string PageUrl
    {
      get
      {
        string kind = Converter.CastToString(GetStateValue("AppletType"));
        string own = PagePath + "/" + kind + "/" + GetType().Name + ".aspx";
        return kind.Length > 0 && File.Exists(ViewLoader.FileOf(own)) ? own : PagePath + "/" + GetType().Name + ".aspx";
      }
    }

    protected virtual Result ValidateUnknownGridColumn(GridColumn column, ArrayList componentCollection, SqlBuilder builder)
    {
      return Result.Success;
    }
  }
}
