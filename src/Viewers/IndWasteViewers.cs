namespace Welririx.AssetManagement.IndWaste
{
  // The info viewers of the family's asset types, as the asset pickers open them: each shows
  // the asset in the module's asset viewer, which they add nothing to.
  public class IndWasteBackflowInfoViewerApplet : AssetViewerApplet
  {
  }

  public class IndWasteLiftStationInfoViewerApplet : AssetViewerApplet
  {
  }

  public class IndWasteMainInfoViewerApplet : AssetViewerApplet
  {
  }

  public class IndWasteManholeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class IndWasteMiscellaneousInfoViewerApplet : AssetViewerApplet
  {
  }

  public class IndWasteNodeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class IndWasteServiceLineInfoViewerApplet : AssetViewerApplet
  {
  }
}
