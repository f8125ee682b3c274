/*
 * Provides an asset control with one fixed layout and accepts any asset ID on lost focus. In
 * vertical mode it shrinks the outer container to 1px high before running the base initial load.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.Configuration;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetControl_NULLApplet : AssetControl_BaseApplet
    {
        protected override string PageUrl
        {
            get
            {
                return this.PagePath + "/AssetControl/AssetControl_NULL.ascx";
            }
        }

        protected override Welririx.Core.Result OnAssetIDLostFocus(string pAssetID)
        {
            return Result.Success;
        }

        protected override Welririx.Core.Result InitialLoad()
        {
            //resize the applet, so that it is not visible
            if (this.RenderMode == AssetControlRenderMode.Vertical)
            {
                HtmlContainerControl htmlAssetApplet = null;

                // Uses the first view control when the view-control array exists, and otherwise
                // looks the container up by ID. The height is set only when the control found is
                // an HtmlContainerControl with the ID nullAssetAppletOuter, so any other control
                // is left alone.
                if (this.m_ViewControls != null)
                {
                    htmlAssetApplet = this.m_ViewControls[0] as HtmlContainerControl;
                }
                else
                {
                    HtmlContainerControl search = this.FindControl("nullAssetAppletOuter") as HtmlContainerControl;
                    htmlAssetApplet = search;
                }

                if (htmlAssetApplet != null && htmlAssetApplet.ID == "nullAssetAppletOuter")
                {
                    htmlAssetApplet.Style["height"] = "1px";
                }
            }
            // The base load runs after the resize in every render mode, and its result is passed
            // back unchanged.
            return base.InitialLoad();
        }
    }
}
