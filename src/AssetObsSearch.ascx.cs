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
	/// Search control for the observations of an inspection type.
	/// </summary>
	public class AssetObsSearch : System.Web.UI.UserControl 
	{
		/// <summary>
		/// The fields below are bound by name to controls declared in the markup, so renaming one
		/// breaks that binding.
		/// </summary>
		protected Welririx.UI.Web.Controls.SearchGridLayout SearchGridLayout1;

		protected Welririx.UI.Web.Controls.EditBox ebObsCode;
		protected Welririx.UI.Web.Controls.EditBox ebObsDesc;
		protected Welririx.UI.Web.Controls.Grid gObservations;

		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Hooks Page_Load before the base init runs, so the handler is in place for the load
		/// event.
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
