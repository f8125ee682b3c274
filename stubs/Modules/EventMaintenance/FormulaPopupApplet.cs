// Stand-in for the Event Maintenance module's formula popup (Welririx.EventMaintenance): the
// event handlers (formulas) of the event of the name handed in; hands back the chosen handler's
// key and display name.
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Search;

namespace Welririx.EventMaintenance
{
  public partial class FormulaPopupApplet : PopupSearchApplet
  {
    /// <summary>Opens on the formulas of the event of the class, with the handler of the key chosen before.</summary>
    public Result InitView(bool modal, string className, string eventName, int handlerKey, int eventType, string title, int x, int y, int z)
    {
      return InitView(modal, className, eventName, eventType, title, x, y, z);
    }

    public Result InitView(bool modal, string className, string eventName, int eventType, string title, int x, int y, int z)
    {
      SaveStateValue("FormulaPopup.Event", eventName);
      DefaultTitle = title;
      return OpenPopup("/EventMaintenance/FormulaPopup.aspx");
    }

    protected override DBOperativeCollection HiddenFilters()
    {
      string name = GetStateValue("FormulaPopup.Event") as string;
      var events = DataStore.Values("WelririxEvent", "Name", name, "EventKey");
      var filters = new DBOperativeCollection();
      filters.Add(new IDOperativeByCommonID("", "EventHandler.Event", ComparisonOperator.InListOfValues, events));
      return filters;
    }

    public override Result SelectRecord() { return HandBack("HandlerKey", "HandlerDisplayName"); }
  }
}
