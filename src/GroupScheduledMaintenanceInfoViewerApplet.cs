namespace Welririx.AssetManagement
{
  /// <summary>
  /// The info viewer of a group maintenance schedule: the group schedule window opened on the
  /// schedule's key, where it is shown and can be updated.
  /// </summary>
  public class GroupScheduledMaintenanceInfoViewerApplet : CreateGroupScheduledMaintenanceApplet
  {
  }
}
