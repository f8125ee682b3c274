namespace Welririx.AssetManagement
{
  /// <summary>
  /// How an inspection type records observations (its ObservationSetting): not at all, measured
  /// values, free-form observations, sample units, general tree observations, observations with
  /// their position, or sample units with positions.
  /// </summary>
  public enum InspectionObservation
  {
    None = 0,
    DoNotTrackObservation = 0,
    Measured = 1,
    FreeForm = 2,
    SampleUnits = 3,
    SampleUnit = 3,
    GeneralTreeObservations = 4,
    ObservationsPosition = 5,
    SampleUnitPosition = 6
  }
}
