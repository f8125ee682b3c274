using Welririx.Core;
using Welririx.Search;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>
  /// The roadways, searched from the roadway id the caller's box holds; the grid state goes back,
  /// its chosen row's Roadway.ID cell filling the caller's box.
  /// </summary>
  public class RoadwayAssetPopupApplet : PopupSearchApplet
  {
    public Result InitView(string roadwayId)
    {
      return OpenPopup(PagePath + "/Roadway/RoadwayAssetPopup.aspx", "ebRoadwayID", roadwayId);
    }
  }
}
