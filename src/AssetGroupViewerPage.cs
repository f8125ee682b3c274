namespace Welririx.AssetManagement
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Welririx.UI.Web.Controls;

    /// <summary>
    ///		Summary description for AssetGroupViewerPage.
    /// </summary>
    public class AssetGroupViewerPage : Welririx.UI.Web.Controls.InfoViewerPage
    {
        /// <summary>
        /// Each control is bound by name to the control with the same ID in the page markup.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebDescription;
        protected Welririx.UI.Web.Controls.EditBox ebAssetGroupID;
        protected Welririx.UI.Web.Controls.Grid gridGroupAssets;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Applet = "Welririx.AssetManagement.AssetGroupViewerApplet";

            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
