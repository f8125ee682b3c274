/*
 * A page class that wires an empty Load handler at initialization and holds protected control
 * fields.
 */
using System;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Grid;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetAssocPartsPage.
	/// </summary>
	public class AssetAssocPartsPage : Welririx.UI.Web.Controls.Page
	{
		#region Private Methods
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		
		#endregion
		
		#region Web Form Designer Generated Code
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}

		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.GridColumn gridColumn1;
		/// <summary>
		/// AssetAssocPartsApplet opens this page, finds this grid by the name gAssocPrt, locks its
		/// editing and sets its column defaults, so the field name and the ID must stay in step.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid gAssocPrt;
		#endregion
	}
}
