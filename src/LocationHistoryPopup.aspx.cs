/*
 * Code-behind for an info-viewer popup that declares edit boxes EBPosition, EBInstalled and
 * EBRemoved, an HTML comments control, two group boxes, two address controls and a navigation bar,
 * and hooks an empty Page_Load to Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Welririx.AssetManagement
{
    public class LocationHistoryPopup : Welririx.UI.Web.Controls.InfoViewerPage
    {
        protected Welririx.UI.Web.Controls.EditBox EBPosition;
        protected Welririx.UI.Web.Controls.EditBox EBInstalled;
        protected Welririx.UI.Web.Controls.EditBox EBRemoved;
        protected Welririx.UI.Web.Controls.HTMLComments HTMLComments1;
        protected Welririx.UI.Web.Controls.GroupBox GBInfo;
        protected Welririx.UI.Web.Controls.GroupBox GBComments;
        protected Welririx.Property.AddressControl AddressControl3;
        protected Welririx.Property.AddressControl AddressControl1;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

        private void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnInit(EventArgs e)
        {
            // The Load handler is attached here, during initialization, so it is already
            // subscribed when Load fires.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(Page_Load);
        }
    }
}
