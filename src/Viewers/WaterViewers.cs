namespace Welririx.AssetManagement.Water
{
  // The info viewers of the family's asset types, as the asset pickers open them: each shows
  // the asset in the module's asset viewer, which they add nothing to.
  public class WaterBackflowInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterComponentInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterHydrantInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterMainInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterMeterInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterMiscellaneousInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterNodeInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterPumpInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterPumpStationInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterRegisterInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterServiceInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterStorageInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterTreatmentPlantInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterValveInfoViewerApplet : AssetViewerApplet
  {
  }

  public class WaterWellInfoViewerApplet : AssetViewerApplet
  {
  }
}
