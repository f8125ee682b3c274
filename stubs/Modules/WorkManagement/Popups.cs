// Stand-in for the Work Management module's popups (Welririx.WorkManagement): the activity
// popup, which hands back the chosen activity's code, the standard work order popup, which
// lists the standard work orders of the activity it is handed and hands back the chosen one's
// key and name, and the work order and group project lookups, which start from the number handed
// in and hand back their grid state keyed by the chosen number.
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Search;

namespace Welririx.WorkManagement
{
  public partial class ActivityDefnPopupApplet : PopupSearchApplet
  {
    public override Result InitView() { return InitView(null); }

    /// <summary>Opens the popup on the activities whose code starts with the one given.</summary>
    public Result InitView(string activityCode)
    {
      return OpenPopup("/WorkManagement/ActivityDefnPopup.aspx", "ebActivityCode", activityCode);
    }

    public override Result SelectRecord() { return HandBack("ActivityCode"); }
  }

  public partial class StandardWorkOrderPopupApplet : PopupSearchApplet
  {
    /// <summary>
    /// Opens the popup on the standard work orders that the activity of the code uses, starting
    /// from the name given.
    /// </summary>
    public Result InitView(string name, string activityCode)
    {
      SaveStateValue("StandardWorkOrderPopup.Activity", activityCode);
      return OpenPopup("/WorkManagement/StandardWorkOrderPopup.aspx", "ebName", name);
    }

    protected override DBOperativeCollection HiddenFilters()
    {
      string activity = GetStateValue("StandardWorkOrderPopup.Activity") as string;
      var keys = DataStore.Values("ActivityDefinition", "ActivityCode", activity, "StandardWorkOrder");
      var filters = new DBOperativeCollection();
      filters.Add(new IDOperativeByCommonID("", "StandardWorkOrder.StandardWorkOrderKey", ComparisonOperator.InListOfValues, keys));
      return filters;
    }

    public override Result SelectRecord() { return HandBack("StandardWorkOrderKey", "Name"); }
  }

  public partial class WorkOrderLookupApplet : PopupSearchApplet
  {
    public Result InitView(bool modal, bool initialSearch, int workOrderNumber, bool multiSelect)
    {
      return OpenPopup("/WorkManagement/WorkOrderLookup.aspx", "ebWorkOrderNumber", workOrderNumber > 1 ? (object) workOrderNumber : null);
    }
  }

  public partial class GroupProjectLookupApplet : PopupSearchApplet
  {
    public Result InitView(bool modal, bool initialSearch, int groupProjectKey, bool multiSelect)
    {
      return OpenPopup("/WorkManagement/GroupProjectLookup.aspx", "ebGroupProject", groupProjectKey > 1 ? (object) groupProjectKey : null);
    }
  }
}
