// Stand-in for the platform's applet host (Welririx.UI.Web), for the asset controls: an open applet
// of the session found by its id, as parent-qualified binds name it.
using System.Linq;

namespace Welririx.UI.Web
{
  public partial class AppletSession
  {
    internal VisualApplet Find(string appletId)
    {
      return m_Applets.FirstOrDefault(a => !a.IsClosed && a.AppletID == appletId);
    }
  }
}
