// Stand-in for the platform's generic search (Welririx.Search): the lookup of the values a common
// id can take, such as "AssetLog.LogType.Code" (the codes of the code table that the column
// LogType of AssetLog refers to), with their descriptions; the chosen row goes back to the caller
// as the grid state.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
  public partial class GenericSearchApplet : SearchApplet
  {
    string CommonId
    {
      get { return GetStateValue<string>("GenericSearch.CommonId"); }
      set { SaveStateValue("GenericSearch.CommonId", value); }
    }

    /// <summary>Opens the search of the values of a common id of a component.</summary>
    public Result InitView(string moniker, string commonId, string title)
    {
      CommonId = commonId;
      DefaultTitle = title;
      return InitView(true, true, "/Search/GenericSearch.aspx");
    }

    /// <summary>
    /// The table and column the common id ends at: each segment after the first names a column
    /// that refers to the next table, the last one the column shown.
    /// </summary>
    static string TargetOf(string commonId)
    {
      string[] parts = (commonId ?? "").Split('.');
      if (parts.Length < 2) return commonId;
      string table = parts[0];
      for (int i = 1; i < parts.Length - 1; i++)
        table = DataStore.ReferencedTable(table, parts[i]);
      return table + "." + parts[parts.Length - 1];
    }

    protected override Result InitialLoad()
    {
      Grid grid = SearchGrid;
      if (grid != null && grid.Columns.Count == 0)
      {
        string target = TargetOf(CommonId);
        grid.Columns.Add(new GridColumn("gcValue", target) { Moniker = target });
        if (target.EndsWith(".Code"))
        {
          string description = target.Substring(0, target.Length - 5) + ".Description";
          grid.Columns.Add(new GridColumn("gcDescription", description) { Moniker = description });
        }
      }
      return base.InitialLoad();
    }
  }
}
