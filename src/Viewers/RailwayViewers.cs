namespace Welririx.AssetManagement.Railway
{
  // The info viewers of the family's asset types, as the asset pickers open them: each shows
  // the asset in the module's asset viewer, which they add nothing to.
  public class RailAppurtenanceInfoViewerApplet : AssetViewerApplet
  {
  }

  public class RailBridgeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class RailCrossingInfoViewerApplet : AssetViewerApplet
  {
  }

  public class RailSegmentInfoViewerApplet : AssetViewerApplet
  {
  }

  public class RailSignInfoViewerApplet : AssetViewerApplet
  {
  }

  public class RailSignalInfoViewerApplet : AssetViewerApplet
  {
  }

  public class RailStationInfoViewerApplet : AssetViewerApplet
  {
  }

  public class RailYardInfoViewerApplet : AssetViewerApplet
  {
  }
}
