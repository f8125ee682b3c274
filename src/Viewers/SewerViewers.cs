namespace Welririx.AssetManagement.Sewer
{
  // The info viewers of the family's asset types, as the asset pickers open them: each shows
  // the asset in the module's asset viewer, which they add nothing to.
  public class SewerBackflowInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerComponentInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerLiftStationInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerMainInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerManholeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerMeterInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerMiscellaneousInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerNodeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerPumpInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerRegisterInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerServiceInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerTreatmentPlantInfoViewerApplet : AssetViewerApplet
  {
  }

  public class SewerValveInfoViewerApplet : AssetViewerApplet
  {
  }
}
