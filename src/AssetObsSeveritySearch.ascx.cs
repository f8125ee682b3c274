using System;
using System.Web.UI.WebControls;
using Welririx.ERPConstants;
using Welririx.Core.Data;
using Welririx.Core.Formatting;
using Welririx.Core.Resources;
using Welririx.UI.Web.Controls;
using Welririx.Core.Security;

namespace Welririx.AssetManagement
{	
	/// <summary>
	/// Search control for the severities of an observation.
	/// </summary>
	public class AssetObsSeveritySearch : System.Web.UI.UserControl 
	{
        /// <summary>
        /// Controls below are matched by name to the markup; renaming one breaks the binding.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid Grid1;
        protected Welririx.UI.Web.Controls.EditBox obsCodeEditBox;
        protected Welririx.UI.Web.Controls.GridColumn gridDegreeDesc;
        protected Welririx.UI.Web.Controls.EditBox obsSeverityEditBox;
		protected Welririx.UI.Web.Controls.EditBox ebSevCode;
		protected Welririx.UI.Web.Controls.EditBox ebSevDesc;
		protected Welririx.UI.Web.Controls.Grid gSeverites;
		protected Welririx.UI.Web.Controls.SearchGridLayout SearchGridLayout1;

		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Registers Page_Load before the base init so the load event reaches it.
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
