/*
 * Code-behind for a calculator page that declares the page's edit boxes, labels, group box,
 * navigation bar and grid as protected fields, matched by ID to controls in the page markup. No
 * code here reads, fills or validates them; the only logic wires an empty Load handler during
 * initialisation.
 */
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
	public class LOSCalculatorMain : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.EditBox EditBox1;
		protected Welririx.UI.Web.Controls.EditBox EditBox2;
		protected Welririx.UI.Web.Controls.EditBox EditBox3;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.Label Label2;
		protected Welririx.UI.Web.Controls.Label Label3;
		protected Welririx.UI.Web.Controls.Label Label4;
		protected Welririx.UI.Web.Controls.Label Label5;
		protected Welririx.UI.Web.Controls.Label Label6;
		protected Welririx.UI.Web.Controls.Label Label7;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.GridColumn gcCost;
		protected Welririx.UI.Web.Controls.Grid gdAssets;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Empty, so a load of this page does nothing beyond what the base Page class does.
		/// </summary>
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
			// InitializeComponent runs first, so the Load handler is attached before the base
			// class finishes its init and before the Load event fires.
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
