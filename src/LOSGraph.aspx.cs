using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Code-behind for the graph page with present and projected charts; it wires only an empty
	/// Page_Load.
	/// </summary>
	public class LOSGraph : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.ChartControl cPresent;
		protected Welririx.UI.Web.Controls.ChartControl cProjected;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
	
	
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
			// The Load handler is attached before base.OnInit so the page lifecycle sees it.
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
