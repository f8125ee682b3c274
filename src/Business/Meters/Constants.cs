namespace Welririx.AssetManagement
{
  /// <summary>The class names of the module's applets that other applets open by name.</summary>
  public static partial class Constants
  {
    /// <summary>Creates or edits one asset's maintenance schedule (asset type and asset key).</summary>
    public const string ASSET_MAINTENANCE_ADD_EDIT_APPLET = "Welririx.AssetManagement.CreateScheduledMaintenanceApplet";
    /// <summary>Shows one maintenance schedule (schedule key).</summary>
    public const string ASSET_MAINTENANCE_INFO_VIEW_APPLET = "Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet";
  }
}
