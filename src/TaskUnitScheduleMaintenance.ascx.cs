using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.WorkManagement;
using Welririx.AssetManagement;
using Welririx.Resources;

namespace Welririx.AssetManagement
{
	/// <summary>
	///		Page of the unit scheduled maintenance task.
	/// </summary>
	public class TaskUnitScheduleMaintenance : System.Web.UI.UserControl
	{
		/// <summary>
		/// Page-side code is empty; loading and saving the task settings are handled by the applet.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load handler is wired before the load
		/// phase.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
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
