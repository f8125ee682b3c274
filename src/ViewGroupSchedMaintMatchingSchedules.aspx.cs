/*
 * Code-behind for a page whose grid, Grid1, declares schedule number, asset group, activity and
 * priority columns. The woGrid property exposes that grid to other code, and OnInit attaches the
 * empty Load handler before base initialization.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.WorkManagement;
using Welririx.AssetManagement;

namespace Welririx.AssetManagement
{
	public class ViewGroupSchedMaintMatchingSchedules : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Button Button1;
		protected Welririx.UI.Web.Controls.Grid Grid1;
		protected Welririx.UI.Web.Controls.GridColumn gcGroupScheduleNumber;
		protected Welririx.UI.Web.Controls.GridColumn gcAssetGroupID;
		protected Welririx.UI.Web.Controls.GridColumn gcActivity;
		protected Welririx.UI.Web.Controls.GridColumn gcPriority;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Read-only access to Grid1 for code outside the page.
		/// </summary>
		public Grid woGrid
		{
			get { return this.Grid1;}
		}

		override protected void OnInit(EventArgs e)
		{
			// The Load handler is attached before base.OnInit runs, so it is in place when the
			// page's Load event fires.
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
