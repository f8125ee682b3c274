namespace Welririx.AssetManagement.Building
{
  // The info viewers of the family's asset types, as the asset pickers open them: each shows
  // the asset in the module's asset viewer, which they add nothing to.
  public class BuildingAssetInfoViewerApplet : AssetViewerApplet
  {
  }
}
