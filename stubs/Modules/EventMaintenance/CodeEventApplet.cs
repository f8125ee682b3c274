// Stand-in for the platform's event code editor (Welririx.EventMaintenance): a dialog that adds a
// handler (a named calculation with its code) to an event of a business object, or edits the
// handler of a method name, and hands nothing back but its closing.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;

namespace Welririx.EventMaintenance
{
  public partial class CodeEventApplet : ChildVisualApplet
  {
    const string m_Handler = "EventHandler";

    protected override Result SetDefaultValues()
    {
      CompList.Add(new EventHandlerComponent { CurrentUser = CurrentUser }, m_Handler);
      return Result.Success;
    }

    /// <summary>Adds a handler to the owner's event of the name.</summary>
    public Result InitView(string owner, string eventName, string kind)
    {
      return Open(owner, eventName, null);
    }

    /// <summary>Edits the handler of the method name of the owner's event.</summary>
    public Result InitView(string owner, string eventName, string kind, string context, string methodName)
    {
      return Open(owner, eventName, methodName);
    }

    Result Open(string owner, string eventName, string methodName)
    {
      var evt = new WelririxEvent { CurrentUser = CurrentUser };
      evt.ProductFamilyName = Moniker.GetFamilyName(owner);
      evt.BusinessObjectName = Moniker.GetCompName(owner);
      evt.Name = eventName;
      Result result = evt.Load();
      if (result.HasFailed)
        return result;
      var handler = (EventHandlerComponent) CompList.GetByID(m_Handler);
      if (methodName != null)
      {
        StoreRow row = DataStore.Table("EventHandler").FirstOrDefault(r =>
          Converter.CastToInt(DataStore.Get(r, "Event")) == evt.EventKey
          && Converter.CastToString(DataStore.Get(r, "MethodName")) == methodName);
        if (row == null)
          return new Result(this, Result.NoDataFoundCode, ResultSeverity.Error, "No calculation " + methodName + ".");
        handler.LoadFrom(row);
      }
      handler.Event = evt.EventKey;
      return OpenModalWindow("/EventMaintenance/CodeEvent.aspx", 600, 436, eventName);
    }

    /// <summary>Stores the handler, new or edited, and closes the dialog.</summary>
    public Result OnSave()
    {
      if (!ValidatePageControls())
        return Result.Success;
      var handler = (EventHandlerComponent) CompList.GetByID(m_Handler);
      Result result = handler.BeginTransaction();
      result += handler.HandlerKey > 1 ? handler.Update() : handler.Add();
      if (result.IsSuccess)
      {
        result += handler.CommitTransaction();
        result += CloseModalView();
      }
      else
        handler.RollBackTransaction();
      return result;
    }
  }
}
