/*
 * A page class that subscribes an empty Load handler during initialization and declares a few
 * protected control fields.
 */
using System;
using Welririx.UI.Web;
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetActivateConfirm.
	/// </summary>
	public class AssetActivateConfirm : Welririx.UI.Web.Controls.Page
	{
		#region Private Methods
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		
		#endregion
		
		#region Web Form Designer Generated Code
		protected override void OnInit(EventArgs e)
		{
			// Without this call, Page_Load is never attached to the Load event.
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}

		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Label lbAssetConfirm;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		#endregion
		
	}

	
}
