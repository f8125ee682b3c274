// Stand-in for the platform's own settings section (Welririx.Core.ConfigurationNew.Derived.Welririx8):
// the record limits, read from Welririx8.config when the site has one.
namespace Welririx.Core.ConfigurationNew.Derived.Welririx8
{
  public partial class Welririx8Config
  {
    public Welririx8Config()
    {
      Config = new Welririx8Settings();
    }

    public Welririx8Settings Config { get; private set; }
  }

  public partial class Welririx8Settings
  {
    public Welririx8Settings()
    {
      MaxRecords = new MaxRecordsSettings();
    }

    public MaxRecordsSettings MaxRecords { get; private set; }
  }

  /// <summary>How many records a load reads at most when it is not paged (0: no limit).</summary>
  public partial class MaxRecordsSettings
  {
    public int MaxUnPagedRecordLoad { get; set; }
  }
}
