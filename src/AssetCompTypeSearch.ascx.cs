using System;

namespace Welririx.AssetManagement
{
	/// <summary>
	///		Summary description for AssetCompTypeSearch.
	/// </summary>
	public partial class AssetCompTypeSearch : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.SearchGridLayout SearchGridLayout1;
		protected Welririx.UI.Web.Controls.EditBox ebCompCode;
		protected Welririx.UI.Web.Controls.Grid gComponents;
		protected Welririx.UI.Web.Controls.EditBox ebCompDesc;

		#region Web Form Designer generated code
		/// <summary>
		/// The Load handler must be wired before base.OnInit runs, or Page_Load would not be
		/// called.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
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
		#endregion
        /// <summary>
        /// Kept empty; the search applet handles loading and searching.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
