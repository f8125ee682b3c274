// Stand-in for the web platform's info viewer applets (Welririx.UI.Web.InfoViewerApplet), for the
// asset pickers: the viewer's first load starts the picker of each asset control of its page.
using Welririx.Core;

namespace Welririx.UI.Web
{
  public partial class InfoViewerApplet
  {
    protected override Result InitialLoad()
    {
      return Session.StartAssetControls(this);
    }
  }
}
