namespace Welririx.AssetManagement
{
  public partial class AssetUnitsOfMeasure
  {
    /// <summary>
    /// The user preference that holds the unit in which roadway distances are shown: a foot
    /// multiplier, or a distance marker's key after DistanceMarkerType.PREFIX.
    /// </summary>
    public static readonly string[] MeasureTable = { "Welririx8", "Roadway", "RWUnitOfMeasure" };
  }
}
