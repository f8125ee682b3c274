/*
 * Page for the location history view; it declares the grid and navigation bar, and OnInit attaches
 * an empty Page_Load handler before base initialisation.
 */
using System;
using Welririx.Core;
using Welririx.Core.Transactions;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
	public class AssetLocationHistoryPage : Page
	{
		protected Welririx.UI.Web.Controls.Grid gLocHistory;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit (e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
