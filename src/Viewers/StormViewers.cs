namespace Welririx.AssetManagement.Storm
{
  // The info viewers of the family's asset types, as the asset pickers open them: each shows
  // the asset in the module's asset viewer, which they add nothing to.
  public class StormBackflowInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormChannelInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormComponentInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormInletInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormLeveeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormLiftStationInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormMainInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormManholeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormMeterInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormMiscellaneousInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormNodeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormPumpInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormRegisterInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormServiceLineInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormStorageBasinInfoViewerApplet : AssetViewerApplet
  {
  }

  public class StormValveInfoViewerApplet : AssetViewerApplet
  {
  }
}
