using Welririx.Core;

namespace Welririx.AssetManagement.Roadway
{
  // The info viewers of the family's asset types, as the asset pickers open them: each shows
  // the asset in the module's asset viewer, which they add nothing to.
  public class RoadwayInfoViewerApplet : AssetViewerApplet
  {
    /// <summary>Opened on a stretch of the roadway: shows the roadway.</summary>
    public Result InitView(int key, double fromFeet, double toFeet, bool hasDistances)
    {
      return InitView(key);
    }
  }
}
