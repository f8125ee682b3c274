namespace Welririx.AssetManagement{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.ComponentModel;

    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Util;
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.Core.Data;
    using Welririx.Core.Log;
    using Welririx.Core.Entity;
    using Welririx.Core.Constants;
    using Welririx.Core.Data.Paging;
    using Welririx.Core.State;
    using Welririx.UI.Web.Data;
    using Welririx.Core.Error;
    using Welririx.Core.Utility;
    using System.Data.SqlClient;
    using Welririx.Core.IvrSupport;

    /// <summary>
    ///		Summary description for AssetIndexPage.
    /// </summary>
    public class AssetIndexPage : Page {
        /// <summary>
        /// These protected fields bind to the markup controls with the same IDs, so renaming one
        /// breaks that binding.
        /// </summary>
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button button1;
        protected Welririx.UI.Web.Controls.EditBox ebInspectionKey;
        protected Welririx.UI.Web.Controls.SearchRange srInspectionCompletedDate;
        protected Welririx.UI.Web.Controls.DropDownBox ddbInspectionSource;
        protected Welririx.UI.Web.Controls.Button button3;
        protected Welririx.UI.Web.Controls.Grid gdSearch;
        protected Welririx.UI.Web.Controls.EditBox ebInspectionType;
        protected Welririx.UI.Web.Controls.GridColumn gcSourceDB;
        protected Welririx.UI.Web.Controls.Button button2;

        /// <summary>
        /// Attached to Load by InitializeComponent. The page sets nothing up itself, so the
        /// controls keep their markup settings.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e){
            // Put user code to initialize the page here
        }//Page_Load

        #region Web Form Designer generated code
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }//OnInit

        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
        }//InitializeComponent
        #endregion
    }//AssetIndexPage
}//Welririx.AssetManagement
