namespace Welririx.AssetManagement.Street
{
  // The info viewers of the family's asset types, as the asset pickers open them: each shows
  // the asset in the module's asset viewer, which they add nothing to.
  public class StreetAppurtenanceInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetBridgeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetCulvertInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetIntersectionInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetLandscapeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetLightInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetSegmentInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetSidewalkInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetSignInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetSignalInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetSupportInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StreetTreeInfoViewerApplet : AssetViewerApplet
  {
  }
}
