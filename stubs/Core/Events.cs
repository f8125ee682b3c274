// Stand-in for the platform's business events (Welririx.Core): an event of a business object,
// named within a product family, and the handlers (calculations) attached to it.
using System;
using System.Linq;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
  /// <summary>Reads the parts of a component moniker, "Welririx.Family.Component".</summary>
  public static partial class Moniker
  {
    /// <summary>The product family: the part before the component's name, or "" when there is none.</summary>
    public static string GetFamilyName(string moniker)
    {
      string[] parts = (moniker ?? "").Split('.');
      return parts.Length > 1 ? parts[parts.Length - 2] : "";
    }

    public static string GetCompName(string moniker)
    {
      string[] parts = (moniker ?? "").Split('.');
      return parts[parts.Length - 1];
    }
  }
}

namespace Welririx.Core
{
  public partial interface IWelririxEvent : IComponent
  {
    int EventKey { get; set; }
    string ProductFamilyName { get; set; }
    string BusinessObjectName { get; set; }
    string Name { get; set; }
    IEventHandlerCollection AssociatedEvents { get; }
  }

  public partial class WelririxEvent : DataComponent, IWelririxEvent
  {
    public WelririxEvent() : base("WelririxEvent", "EventKey")
    {
    }

    public int EventKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string ProductFamilyName
    {
      get { return Get<string>("ProductFamilyName"); }
      set { SetValue("ProductFamilyName", value); }
    }

    public string BusinessObjectName
    {
      get { return Get<string>("BusinessObjectName"); }
      set { SetValue("BusinessObjectName", value); }
    }

    public string Name
    {
      get { return Get<string>("Name"); }
      set { SetValue("Name", value); }
    }

    /// <summary>The handlers attached to the event; load them before reading.</summary>
    public IEventHandlerCollection AssociatedEvents
    {
      get
      {
        if (m_Handlers == null || m_Handlers.Event != EventKey)
          m_Handlers = new EventHandlerCollection { CurrentUser = CurrentUser, Event = EventKey };
        return m_Handlers;
      }
    }
    EventHandlerCollection m_Handlers;

    /// <summary>Loads the event of the family, business object and name it holds.</summary>
    public override Result Load()
    {
      string family = ProductFamilyName ?? "", comp = BusinessObjectName ?? "", name = Name ?? "";
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        (Converter.CastToString(DataStore.Get(r, "ProductFamilyName")) ?? "") == family
        && (Converter.CastToString(DataStore.Get(r, "BusinessObjectName")) ?? "") == comp
        && (Converter.CastToString(DataStore.Get(r, "Name")) ?? "") == name);
      if (row == null)
        return new Result(this, Result.NoDataFoundCode, ResultSeverity.Error, "No event " + name + " of " + comp + ".");
      LoadFrom(row);
      return Result.Success;
    }
  }

  /// <summary>A handler of an event: a named calculation with its code.</summary>
  public partial interface IEventHandler : IComponent
  {
    int HandlerKey { get; set; }
    string HandlerDisplayName { get; set; }
    int Event { get; set; }
    string MethodName { get; set; }
    string Code { get; set; }
    /// <summary>Loads the handler of the display name it holds.</summary>
    new Result LoadByID();
  }

  public partial interface IEventHandlerCollection : IComponentCollection
  {
  }

  /// <remarks>Named apart from System.EventHandler; the platform knows it as Welririx.Core.EventHandler.</remarks>
  [Welririx.Core.MonikerResolution.ComponentMoniker("Welririx.Core.EventHandler")]
  public partial class EventHandlerComponent : DataComponent, IEventHandler
  {
    public EventHandlerComponent() : base("EventHandler", "HandlerKey")
    {
      DataStore.RegisterReference("EventHandler", "Event", "WelririxEvent");
    }

    public int HandlerKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string HandlerDisplayName
    {
      get { return Get<string>("HandlerDisplayName"); }
      set { SetValue("HandlerDisplayName", value); }
    }

    public int Event
    {
      get { return Get<int>("Event"); }
      set { SetValue("Event", value); }
    }

    public string MethodName
    {
      get { return Get<string>("MethodName"); }
      set { SetValue("MethodName", value); }
    }

    public string Code
    {
      get { return Get<string>("Code"); }
      set { SetValue("Code", value); }
    }

    public new Result LoadByID()
    {
      string name = HandlerDisplayName;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r => Converter.CastToString(DataStore.Get(r, "HandlerDisplayName")) == name);
      if (string.IsNullOrEmpty(name) || row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }

  public partial class EventHandlerCollection : DataComponentCollection<EventHandlerComponent>, IEventHandlerCollection
  {
    public int Event { get; set; }

    public override Result Load()
    {
      int key = Event;
      return LoadWhere(r => Converter.CastToInt(DataStore.Get(r, "Event")) == key);
    }
  }

  /// <summary>The events of the store.</summary>
  public partial class WelririxEventCollection : DataComponentCollection<WelririxEvent>
  {
    public override Result Load()
    {
      return LoadWhere(r => true);
    }
  }
}
