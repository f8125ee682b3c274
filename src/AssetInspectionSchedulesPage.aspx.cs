namespace Welririx.AssetManagement {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.Core;
    using Welririx.UI.Web.Controls;
    using Welririx.AssetManagement;

	/// <summary>
	///		Summary description for AssetInspectionSchedulesPage.
	/// </summary>
	public class AssetInspectionSchedulesPage : Welririx.UI.Web.Controls.Page {

        #region Private members

        /// <summary>
        /// Field names must match the control IDs in the markup; the applet looks up gInspSched and
        /// gGroupInspSched by these names.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid gGroupInspSched;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button button1;
        protected Welririx.UI.Web.Controls.Button button2;
        protected Welririx.UI.Web.Controls.Grid gInspSched;

        #endregion

        #region Protected page methods

		/// <summary>
		/// Left empty because the applet loads all the grid data.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {

        }
        protected override void OnInit(EventArgs e)
        {
            // The Load handler is wired up before the base initialisation runs, so it is attached
            // ahead of the page's load stage.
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

        #endregion
    }
}
