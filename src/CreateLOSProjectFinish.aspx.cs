/*
 * Code-behind for the finish view that SaveLOSProject switches to after a successful commit. It
 * declares a navigation bar, the gdAssets grid and six labels as fields so the markup's controls
 * bind to them. OnInit attaches an empty Page_Load handler before the base initialization runs. On
 * this view, the applet's InitialLoad may blank lblCalcDate when no calculation date is set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class CreateLOSProjectFinish : Welririx.UI.Web.Controls.Page
    {
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Grid gdAssets;
        protected Welririx.UI.Web.Controls.Label Label1;
        protected Welririx.UI.Web.Controls.Label Label2;
        protected Welririx.UI.Web.Controls.Label Label3;
        protected Welririx.UI.Web.Controls.Label Label4;
        protected Welririx.UI.Web.Controls.Label Label5;
        protected Welririx.UI.Web.Controls.Label Label6;

        private void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnInit(EventArgs e)
        {

            // The handler is attached before base.OnInit, the same order the create page uses.
            InitializeComponent();
            base.OnInit(e);


        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }
    }
}
