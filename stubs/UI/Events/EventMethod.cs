// Stand-in for the platform's event declarations (Welririx.UI.Web.Events): the callback a child
// applet hands its result to, and the attribute that marks an applet method as the handler of a
// browser event, and how the event reaches it.
using System;
using Welririx.Core;

namespace Welririx.UI.Web.Events
{
  /// <summary>A parent's callback; it gets what the child handed back when it closed.</summary>
  public delegate Result EventDelegate(params object[] args);

  public enum VisualEvent { Click }

  public enum InteractionMode { Server }

  [AttributeUsage(AttributeTargets.Method)]
  public partial class EventMethodAttribute : Attribute
  {
    public EventMethodAttribute(VisualEvent visualEvent)
    {
      Event = visualEvent;
    }

    public VisualEvent Event { get; private set; }
    public InteractionMode interactionMode { get; set; }
  }
}
