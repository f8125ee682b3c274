// Stand-in for the platform's grid state (Welririx.UI.Web.Controls): the grid it belongs to,
// for the applet's handling of deleted rows.
namespace Welririx.UI.Web.Controls
{
  public partial class GridState
  {
    /// <summary>The grid whose rows these are.</summary>
    internal Grid Grid { get { return m_Grid; } }
  }
}
