namespace Welririx.AssetManagement
{
  /// <summary>
  /// The asset type numbers the browsers treat specially: 1 is the root of all assets, and the
  /// comments in the browser give 3 plant, 96 building, 100 roadway and 110 fleet.
  /// </summary>
  public static class AppNumberConstants
  {
    public const int Assets = 1;
    public const int Plant = 3;
    public const int Building = 96;
    public const int Roadway = 100;
    public const int Fleet = 110;
    public const int WaterMeter = 120;
    public const int WaterMeterComponent = 121;
    public const int WaterRegisterComponent = 122;
    public const int SewerMeter = 130;
    public const int SewerMeterComponent = 131;
    public const int SewerRegisterComponent = 132;
    public const int StormMeter = 140;
    public const int StormMeterComponent = 141;
    public const int StormRegisterComponent = 142;
  }
}
