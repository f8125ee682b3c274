// Stand-in for the web platform's contained applets (Welririx.UI.Web.ContainedVisualApplet), for
// the asset pickers and lookups: in a search of the asset family a common id that does not start
// with a table ("ID", "UnitIDType.Description") starts at the table the search selects from.
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.UI.Web
{
  public partial class ContainedVisualApplet
  {
    public new Result GetSearchResults(out DataSetPager result, DBOperativeCollection select, DBOperativeCollection where)
    {
      string table = select == null ? null : select
        .Where(o => !(o is IDOpNestCollection) && !string.IsNullOrEmpty(o.QualifiedCommonID))
        .Select(o => Query.TableOf(o.QualifiedCommonID)).FirstOrDefault();
      if (table != null && where != null)
        Qualify(where, table);
      return base.GetSearchResults(out result, select, where);
    }

    /// <summary>Puts the table in front of each common id that does not start with a table
    /// ("ID", "UnitIDType.Description").</summary>
    internal static void Qualify(IEnumerable<IDOperative> ops, string table)
    {
      foreach (IDOperative op in ops)
      {
        var nest = op as IDOpNestCollection;
        if (nest != null)
          Qualify(nest.Collection, table);
        else if (!string.IsNullOrEmpty(op.QualifiedCommonID) && !DataStore.HasTable(op.QualifiedCommonID.Split('.')[0]))
          op.QualifiedCommonID = table + "." + op.QualifiedCommonID;
      }
    }
  }
}
