using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>
  /// The distance along a roadway of a point given past one of its distance markers (or past the
  /// roadway's start); closing hands the distance in feet back to the roadway picker.
  /// </summary>
  public class DistanceCalculatorApplet : ChildVisualApplet
  {
    int RoadwayKey
    {
      get { return Converter.CastToInt(GetStateValue("_RoadwayKey")); }
      set { SaveStateValue("_RoadwayKey", value); }
    }

    public Result InitView(int assetKey)
    {
      RoadwayKey = assetKey;
      string title = "WindowTitle";
      LoadLocalString(ref title, title);
      return OpenModalWindow(PagePath + "/Roadway/DistanceCalculator.aspx", 400, 200, title);
    }

    /// <summary>Offers the distance markers after the roadway's start, as the picker's units do.</summary>
    protected override Result InitialLoad()
    {
      return LinearAssetUtils.LoadDistanceMarkIntoDropBox((DropDownBox)FindControl("ddbMarker"));
    }

    /// <summary>Closes with the distance in feet from the roadway's start.</summary>
    public Result OnCalculate()
    {
      int marker = Converter.CastToInt(GetControlValue("ddbMarker"));
      double distance = Converter.CastToDouble(GetControlValue("ebDistance"));
      double feet = distance;
      Result result = Result.Success;
      if (marker > 0)
        result = LinearAssetUtils.GetFeetFromDistanceMarker(RoadwayKey, marker, distance, CurrentUser, out feet);
      if (!result.IsSuccess)
        return result;
      return CloseView(feet);
    }
  }
}
