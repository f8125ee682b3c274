/*
 * Asset detail applet that reuses AssetBrowserDetailApplet's loading and cost handling and only
 * points PageUrl at the Main user control.
 */
using Welririx.Core.Business;
using Welririx.Core;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetBrowserDetailApplet_Main : AssetBrowserDetailApplet
    {
        protected override string PageUrl
        {
            get { return PagePath + "/AssetBrowser/AssetBrowserDetail_Main.ascx"; }
        }

    }
}
