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
	/// Code-behind for the group project page; its controls are declared with no handlers, so what
	/// the buttons do is not set up in this file.
	/// </summary>
	public class LOSGroupProject : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.EditBox EditBox1;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.Button button3;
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
			// InitializeComponent must stay ahead of base.OnInit so Page_Load is attached in time.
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
