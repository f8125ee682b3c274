using Welririx.Core;
using Welririx.Search;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The activity code popup of the maintenance schedule: lists the Work Management module's
  /// activities and hands the grid state with the chosen one (its ActivityCode and
  /// ActivityDefinitionKey cells) back to the caller.
  /// </summary>
  public class ActCodePopupApplet : PopupSearchApplet
  {
    public override Result InitView()
    {
      return OpenPopup("/WorkManagement/ActivityDefnPopup.aspx");
    }
  }
}
