// Stand-in for the platform's applet classes (Welririx.UI.Web.VisualApplet): the control values the
// browser posted with the event, by control id.
namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {
    /// <summary>The posted control values, by (decorated) control id.</summary>
    protected System.Collections.Hashtable ControlValues { get { return VContext.ControlValues; } }
  }
}
