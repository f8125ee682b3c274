namespace Welririx.AssetManagement.Reservoir
{
  // The info viewers of the family's asset types, as the asset pickers open them: each shows
  // the asset in the module's asset viewer, which they add nothing to.
  public class ReservoirAssetInfoViewerApplet : AssetViewerApplet
  {
  }

  public class ReservoirEmbankmentInfoViewerApplet : AssetViewerApplet
  {
  }

  public class ReservoirInstrumentInfoViewerApplet : AssetViewerApplet
  {
  }

  public class ReservoirMiscellaneousInfoViewerApplet : AssetViewerApplet
  {
  }

  public class ReservoirSpillwayInfoViewerApplet : AssetViewerApplet
  {
  }

  public class ReservoirStorageBasinInfoViewerApplet : AssetViewerApplet
  {
  }
}
