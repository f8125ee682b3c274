using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Page host for the inspection type tabs; only the header title is set in code.
    /// </summary>
    public class AssetInspectionTypeForm : Welririx.UI.Web.Controls.Page
    {
        protected Tree condInspTree;
        protected UserControlContainer InspectionDetailContainer;
        protected GroupBox detailGroupBox;
        protected NavigationBar NavigationBar1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            string Title = "";
            // The tab title is looked up as a localized string against an Asset component for the
            // current user.
            Welririx.Core.ServerApplication.Strings.LoadLocalString(ref Title, ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser), "AssetInspectionTypeApplet_TabTitle", null);
            HeaderTitle = Title;

        }


        #region "Web Form Designer generated code"
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit so that the Load handler is attached
            // before the page raises Load.
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

    }
}
