// Stand-in for the web platform's linear asset viewer helper (Welririx.UI.Web.Controls.LinearAsset):
// the GIS map image a viewer asks for, which needs the map server's licence.
using Welririx.Core;

namespace Welririx.UI.Web.Controls.LinearAsset
{
  public static partial class LinearViewer
  {
    /// <summary>
    /// Asks the map server for the map image of the viewer's extent; without the GIS licence
    /// (never held here) there is no map and the request fails.
    /// </summary>
    public static Result RequestGisMap(Page page, VisualApplet applet, params object[] parameters)
    {
      if (!Map.HasLicense(applet == null ? null : applet.CurrentUser))
        return new Result(applet, 1, ResultSeverity.Error, "The map needs the GIS licence.");
      return page.AddCommand(new CmdRenderScript("cview.map.request(" + string.Join(",", parameters ?? new object[0]) + ")"));
    }
  }
}
