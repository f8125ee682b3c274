/*
 * Code-behind for an inspection search page. It declares fields for the search inputs, buttons,
 * navigation bar and result grid, including a source column. Page_Load is wired but empty.
 */
namespace Welririx.AssetManagement {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.Core;
	using Welririx.AssetManagement;
    using Welririx.UI.Web.Controls;

	/// <summary>
	///		Summary description for AssetInspectionsPage.
	/// </summary>
    public class AssetInspectionsPage : Welririx.UI.Web.Controls.Page {

		#region Private members

		private void Page_Load(object sender, System.EventArgs e) {

        }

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
        #endregion

        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit, so the Load handler is attached before
            // the page's Load event can fire.
            InitializeComponent();
            base.OnInit(e);
        }
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    
			this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
