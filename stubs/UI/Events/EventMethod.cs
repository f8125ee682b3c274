// Stand-in for the platform's event declarations (Welririx.UI.Web.Events): the attribute that marks
// an applet method as the handler of a browser event, and how the event reaches it.
using System;

namespace Welririx.UI.Web.Events
{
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
