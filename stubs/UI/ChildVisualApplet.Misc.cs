// Stand-in for the platform's child applet (Welririx.UI.Web.ChildVisualApplet): closing the child's
// window, as a close button does.
namespace Welririx.UI.Web
{
  public partial class ChildVisualApplet
  {
    /// <summary>Closes the window; the parent's callback gets no values.</summary>
    public Core.Result CloseWindow()
    {
      return CloseView();
    }
  }
}
