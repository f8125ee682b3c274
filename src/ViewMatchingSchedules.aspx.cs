using System;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Page listing the schedules that match a unit maintenance schedule.
	/// </summary>
	public class ViewMatchingSchedules : Welririx.UI.Web.Controls.Page
	{
		protected GroupBox GroupBox1;
		protected NavigationBar NavigationBar1;
		protected Button Button1;
		protected Grid Grid1;
		protected GridColumn gcScheduleNumber;
		protected GridColumn gcAsset;
		protected GridColumn gcUnitID;
		protected GridColumn gcActivity;
		protected GridColumn gcPriority;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The applet binds through this property, so Grid1 has to stay the grid declared on the
		/// page.
		/// </summary>
		public Grid woGrid
		{
			get { return Grid1;}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
