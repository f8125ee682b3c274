// Stand-in for the web platform's applets (Welririx.UI.Web), for the asset pickers: a contained
// applet serves the same request as its parent (it sees the values the browser posted), and the
// host reads the view an applet opens by default.
namespace Welririx.UI.Web
{
  public partial class VisualContext
  {
    /// <summary>Takes the posted control values of the parent's request as this request's.</summary>
    internal void ShareRequest(VisualContext parent)
    {
      ControlValues = parent.ControlValues;
    }
  }

  public abstract partial class VisualApplet
  {
    /// <summary>The view the applet opens by default (its PageUrl).</summary>
    internal string DefaultView { get { return PageUrl; } }
  }
}
