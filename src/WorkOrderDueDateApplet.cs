/*
 * Child applet that opens the work order due page as a 310 by 306 modal titled "Select Date
 * Range". InitialLoad prefills the date box with the server's current date as a short date string.
 * OnClickOK closes the modal and hands the theDateBox value back to the caller.
 */
namespace Welririx.AssetManagement
{
	using System;
	using Welririx.Core;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.WorkManagement;




	/// <summary>
	/// Summary description for WorkOrderDueDateApplet.
	/// </summary>
	public class WorkOrderDueDateApplet : ChildVisualApplet
	{
		public WorkOrderDueDateApplet() 
		{
		}

		protected override string PageUrl 
		{
			get{return PagePath + "/ScheduledMaintenance/WorkOrderDue.aspx";}
		}


		public override Result InitView()
		{
			Result result = OpenModalWindow(PageUrl, 310, 306, "Select Date Range");

			return result;
		}
		protected override Result InitialLoad()
		{			
			WorkOrderDuePage thePage = Page as WorkOrderDuePage;
			thePage.dateBox.Text = ServerApplication.GetDateToday().ToShortDateString();

			return base.InitialLoad();
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings ();
		}


		public Result OnClickOK()
		{
			return CloseModalView(true,GetControlValue("theDateBox"));
		}
	}
}
