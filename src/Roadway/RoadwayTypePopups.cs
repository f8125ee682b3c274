using Welririx.Core;
using Welririx.Search;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>
  /// A popup of one kind of roadway feature type (attributes, elements, lanes, markings): lists
  /// the types and hands the chosen one's key back, as the segment definition windows read it.
  /// </summary>
  public abstract class RoadwayTypePopupApplet : PopupSearchApplet
  {
    /// <summary>The popup's page under the roadway folder.</summary>
    protected abstract string PageName { get; }

    /// <summary>The grid column of the type's key.</summary>
    protected abstract string KeyColumn { get; }

    public Result InitView(bool modal)
    {
      return OpenPopup(PagePath + "/Roadway/" + PageName);
    }

    public Result InitView(bool modal, bool initialSearch)
    {
      return InitView(modal);
    }

    public override Result SelectRecord()
    {
      return HandBack(KeyColumn);
    }
  }

  public class AttributeTypePopupApplet : RoadwayTypePopupApplet
  {
    protected override string PageName { get { return "AttributeTypePopup.aspx"; } }
    protected override string KeyColumn { get { return "AttributeTypeKey"; } }
  }

  public class ElementTypePopupApplet : RoadwayTypePopupApplet
  {
    protected override string PageName { get { return "ElementTypePopup.aspx"; } }
    protected override string KeyColumn { get { return "ElementKey"; } }
  }

  public class LaneTypePopupApplet : RoadwayTypePopupApplet
  {
    protected override string PageName { get { return "LaneTypePopup.aspx"; } }
    protected override string KeyColumn { get { return "LaneKey"; } }
  }

  public class MarkingTypePopupApplet : RoadwayTypePopupApplet
  {
    protected override string PageName { get { return "MarkingTypePopup.aspx"; } }
    protected override string KeyColumn { get { return "MarkingKey"; } }
  }
}
