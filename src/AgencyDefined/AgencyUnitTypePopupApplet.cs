using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Search;

namespace Welririx.AssetManagement.AgencyDefined
{
  /// <summary>
  /// The unit types of an agency-defined asset type (AgencyUnitType rows), starting from the code
  /// typed; hands the chosen code back.
  /// </summary>
  public class AgencyUnitTypePopupApplet : PopupSearchApplet
  {
    public Result InitView(int assetType, string unitType)
    {
      SaveStateValue("AssetType", assetType);
      return OpenPopup(PagePath + "/AgencyDefined/AgencyUnitTypePopup.aspx", "ebCode", unitType);
    }

    protected override DBOperativeCollection HiddenFilters()
    {
      var filters = new DBOperativeCollection();
      filters.Add(new IDOperativeByCommonID("AssetManagement", "AgencyUnitType.AssetType", GetStateValue("AssetType")));
      return filters;
    }

    public override Result SelectRecord()
    {
      return HandBack("Code");
    }
  }
}
