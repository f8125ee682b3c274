// Stand-in for the platform's grid applet (Welririx.UI.Web): an applet that edits a grid's rows
// and hosts an asset control in each row; its delegate is what the row's asset control sees as
// its parent. No module applet here is one, so no such parent is ever created.
namespace Welririx.UI.Web
{
  public partial class GridApplet : VisualDelegate
  {
    internal GridApplet(VisualApplet applet) : base(applet) { }
  }
}
