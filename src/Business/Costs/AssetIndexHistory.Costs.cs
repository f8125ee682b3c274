using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The inspection whose index history the update viewer reloads after a save: its number and
  /// category ("service"), set on the collection before its load by the matching operatives.
  /// </summary>
  public partial class AssetIndexHistoryCollection
  {
    public int Inspection { get; set; }
    public string InspectionCategory { get; set; }
  }
}
