using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Search;

namespace Welririx.AssetManagement.AgencyDefined
{
  /// <summary>
  /// A popup of the codes an agency-defined asset type has in one table (its unit types, its
  /// component types), starting from the code typed; hands the chosen code back.
  /// </summary>
  public abstract class AgencyTypeCodePopupApplet : PopupSearchApplet
  {
    /// <summary>The table of the codes, with the asset type they belong to; its view is named after it.</summary>
    protected abstract string CodeTable { get; }

    public Result InitView(int assetType, string code)
    {
      SaveStateValue("AssetType", assetType);
      return OpenPopup(PagePath + "/AgencyDefined/" + CodeTable + "Popup.aspx", "ebCode", code);
    }

    protected override DBOperativeCollection HiddenFilters()
    {
      var filters = new DBOperativeCollection();
      filters.Add(new IDOperativeByCommonID("AssetManagement", CodeTable + ".AssetType", GetStateValue("AssetType")));
      return filters;
    }

    public override Result SelectRecord()
    {
      return HandBack("Code");
    }
  }

  /// <summary>The unit types of an agency-defined asset type (AgencyUnitType rows).</summary>
  public class AgencyUnitTypePopupApplet : AgencyTypeCodePopupApplet
  {
    protected override string CodeTable { get { return "AgencyUnitType"; } }
  }

  /// <summary>The component types of an agency-defined asset type (AgencyComponentType rows).</summary>
  public class AgencyComponentTypePopupApplet : AgencyTypeCodePopupApplet
  {
    protected override string CodeTable { get { return "AgencyComponentType"; } }
  }
}
