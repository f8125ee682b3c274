using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.AddressInterfaces;
using Welririx.Core.Business;
using Welririx.Business.Structures;
using Welririx.Security;
using Welririx.Reports;
using Welririx.Controls;
using Welririx.Search;
using Welririx.WebServer;
using Earth.AOTibco;
using Welririx.Financials;

using Welririx.Condition;


namespace Welririx.AssetManagement
{
	/// <summary>
	/// Code-behind for the page listing assets for a group; only the navigation bar and the asset
	/// grid are declared here.
	/// </summary>
	public class LOSEffectAssets : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Grid gdAssets;
	
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The Load handler is wired before base.OnInit so it is in place for the page
			// lifecycle.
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
