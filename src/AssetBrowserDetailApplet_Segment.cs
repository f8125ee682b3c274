/*
 * Asset detail applet that reuses AssetBrowserDetailApplet's loading and cost handling, and
 * renders with the Segment user control.
 */
using Welririx.Core.Business;
using Welririx.Core;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetBrowserDetailApplet_Segment : AssetBrowserDetailApplet
    {
        protected override string PageUrl
        {
            get { return PagePath + "/AssetBrowser/AssetBrowserDetail_Segment.ascx"; }
        }

    }
}
