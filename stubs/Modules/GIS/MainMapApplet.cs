// Stand-in for the GIS module's map window (Welririx.GIS): opens the map of the id handed in and
// names the assets it is handed to draw (their ids, from the store's Asset table).
using System.Collections;
using System.Data;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.GIS
{
  public partial class MainMapApplet : ChildVisualApplet
  {
    public Result InitView(string mapId, ArrayList items)
    {
      SaveStateValue("MainMap.Id", mapId);
      SaveStateValue("MainMap.Items", items);
      return OpenWindow("/GIS/MainMap.aspx");
    }

    protected override Result InitialLoad()
    {
      SetControlValue("lblMap", GetStateValue("MainMap.Id"));
      var drawn = new DataTable();
      drawn.Columns.Add("Key", typeof(object));
      drawn.Columns.Add("ID", typeof(string));
      foreach (DirectMapDrawerCallItem item in (ArrayList) GetStateValue("MainMap.Items") ?? new ArrayList())
      {
        StoreRow row = DataStore.Find("Asset", "AssetKey", item.Key);
        drawn.Rows.Add(item.Key, row == null ? null : Converter.CastToString(DataStore.Get(row, "ID")));
      }
      return ((Grid) FindControl("gDrawn")).State.AddData(drawn);
    }
  }
}
