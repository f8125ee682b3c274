/*
 * Defines the confirmation page that lists generated group projects in a grid. The page only sets
 * its header title; AfterGenerateGroupProjectsApplet fills Grid1 through the gpGrid property
 * during its initial load.
 */
namespace Welririx.AssetManagement
{
    using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;

    using Welririx.Core;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Events;
	using Welririx.Utils;

    public class AfterGenerateGroupProjects : Welririx.UI.Web.Controls.Page
    {
        protected GroupBox GroupBox1;
        protected NavigationBar NavigationBar1;
        protected Button button1;
        protected Grid Grid1;
        protected GridColumn gcWOnum;
        protected GridColumn gcAssetID;
        protected GridColumn woDate;
        protected GridColumn woActivity;
        protected Label Label1;
        
        private void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Exposes the protected Grid1 so the applet can add rows to it.
        /// </summary>
        public Grid gpGrid
        {
            get
            {
                return Grid1;
            }
        }

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the header title and the Page_Load
        /// handler are already in place when initialization continues and the Load event fires.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            HeaderTitle = "Group Project Generation Successful";
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion
    }
}
