// Stand-in for the platform's application object, for the asset browser: the typed settings
// sections of the site and the system settings.
using Welririx.Core.ConfigurationNew;

namespace Welririx.UI.Web.Controls
{
  public static partial class ServerApplication
  {
    /// <summary>The settings sections, read from the site's folder.</summary>
    public static ConfigContext ConfigContext { get { return new ConfigContext(Path); } }

    public static readonly SystemConfig SysConfig = new SystemConfig();

    /// <summary>System-wide settings.</summary>
    public partial class SystemConfig
    {
      public SystemConfig()
      {
        MaximumLookups = 500;
      }

      /// <summary>The most records a lookup or browser returns.</summary>
      public int MaximumLookups { get; set; }
    }
  }
}
