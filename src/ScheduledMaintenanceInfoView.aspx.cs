/*
 * Code-behind for the maintenance schedule info viewer page. It declares the server controls bound
 * from the page markup and exposes some of them through read-only properties, so other code
 * holding the page can reach them without touching the protected fields. OnInit calls
 * InitializeComponent before the base initialization. InitializeComponent sets the header title
 * and wires an empty Page_Load handler. The class holds no state beyond these control references.
 */
namespace Welririx.AssetManagement
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.Core;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using CheckBox = Welririx.UI.Web.Controls.CheckBox;
	using Welririx.WorkManagement;
	using Welririx.AssetManagement.AgencyDefined;
	using Welririx.Property;
	using Welririx.LLBusinessDocument;
    using Welririx.AddressApplet;

	/// <summary>
	///		Summary description for ScheduledMaintenanceInfoView.
	/// </summary>
	public class ScheduledMaintenanceInfoView : InfoViewerPage
	{
		/// <summary>
		/// ASP.NET binds each protected field to the markup control with the same ID. Renaming a
		/// field without renaming the control leaves that field null.
		/// </summary>
		protected Welririx.UI.Web.Controls.AssetControl AssetControl1;
		protected Welririx.UI.Web.Controls.EditBox ebActivity;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA2;
		protected Welririx.UI.Web.Controls.NavigationBar nbSchedMaint;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.Button button3;
		/// <summary>
		/// The applet puts its localized message about usage intervals combined with scheduler-date
		/// rescheduling on this control, by the ID string "ddbResched".
		/// </summary>
		protected Welririx.UI.Web.Controls.DropDownBox ddbResched;
		protected Welririx.UI.Web.Controls.EditBox ebPriority;
		protected Welririx.UI.Web.Controls.EditBox ebAssignTo;
		protected Welririx.UI.Web.Controls.EditBox ebAuthorization;
		protected Welririx.UI.Web.Controls.EditBox ebSchedGrp;
		protected Welririx.UI.Web.Controls.EditBox ebProject;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA3;
		protected Welririx.UI.Web.Controls.EditBox ebBudgetNo;
		protected Welririx.UI.Web.Controls.EditBox ebMaintType;
		/// <summary>
		/// This field has no public property. The applet finds it by the ID string "ebWOStatus" and
		/// writes the localized open or closed work order status into it.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebWOStatus;
		protected Welririx.UI.Web.Controls.EditBox ebSource;
		protected Welririx.UI.Web.Controls.EditBox ebDataGroup;
		protected Welririx.UI.Web.Controls.EditBox ebCycleFrom;
		protected Welririx.UI.Web.Controls.EditBox ebCycleTo;
		protected Welririx.UI.Web.Controls.DropDownBox ddbSchedType;
		/// <summary>
		/// The applet targets this ID with its message when both the time interval and the usage
		/// interval are zero.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebInterval;
		protected Welririx.UI.Web.Controls.EditBox ebNextSched;
		protected Welririx.UI.Web.Controls.EditBox ebLastCompleted;
		protected Welririx.UI.Web.Controls.EditBox ebDueWithinDays;
		protected Welririx.UI.Web.Controls.EditBox ebDueWithinHours;
		protected Welririx.UI.Web.Controls.Label lblHrs;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA4;
		protected Welririx.UI.Web.Controls.HTMLComments HTMLComments1;
		protected Welririx.UI.Web.Controls.Label lblCalcNext;
		/// <summary>
		/// The applet puts the message requiring weekday or weekend on this group box, so the ID
		/// must stay "GroupBox1".
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox1;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox2;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox3;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox4;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox5;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem1;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem2;
		protected Welririx.Property.AddressControl AddressControl1;
		protected Welririx.UI.Web.Controls.Button button4;
		protected Welririx.UI.Web.Controls.Button button5;
		protected Welririx.UI.Web.Controls.Button button6;
		/// <summary>
		/// The applet reaches this box only through its ID. It enables the box for usage equipment
		/// and disables it otherwise, resetting its value to 0.00 when the asset type changes.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebReschedByUsageValue;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA5;
		protected Welririx.UI.Web.Controls.EditBox ebResponsibility;
		/// <summary>
		/// The applet fills this box with the equipment usage unit, but only when that unit is not
		/// empty.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebUsageUOM;
		protected Welririx.UI.Web.Controls.EditBox ebExpireDate;
		/// <summary>
		/// The applet fills this box with the activity's average daily production unit code, both
		/// on first load and after an activity is selected.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebProductionUOM;
		protected Welririx.UI.Web.Controls.EditBox ebPlannedQty;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA1;

		/// <summary>
		/// This handler is empty and is hooked to Load in InitializeComponent.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		#region Page Controls

		public AssetControl AssetCtrl 
		{
			get{ return AssetControl1;	}
		}

		public EditBox ActivityBox 
		{
			get{ return ebActivity;	}
		}
		
		public DropDownBox ReschedDDB 
		{
			get{ return ddbResched;	}
		}

		public EditBox PriorityBox 
		{
			get{ return ebPriority;	}
		}
		
		public EditBox AssignToBox 
		{
			get{ return ebAssignTo;	}
		}

		public EditBox ResponsibilityBox 
		{
			get{ return ebResponsibility;	}
		}

		public EditBox AuthorizationBox 
		{
			get{ return ebAuthorization;	}
		}

		public EditBox SchedGrpBox 
		{
			get{ return ebSchedGrp;	}
		}

		public EditBox ProjectBox 
		{
			get{ return ebProject;	}
		}

		public EditBox BudgetNoBox 
		{
			get{ return ebBudgetNo;	}
		}

		public EditBox MaintTypeBox 
		{
			get{ return ebMaintType;	}
		}
		
		public EditBox SourceBox 
		{
			get{ return ebSource;	}
		}
		
		public EditBox DataGroupBox 
		{
			get{ return ebDataGroup;	}
		}
		
		public EditBox CycleFromBox 
		{
			get{ return ebCycleFrom;	}
		}

		public EditBox CycleToBox 
		{
			get{ return ebCycleTo;	}
		}
		
		public DropDownBox SchedTypeBox 
		{
			get{ return ddbSchedType;	}
		}

		public EditBox IntervalBox 
		{
			get{ return ebInterval;	}
		}

		public EditBox NextSchedBox 
		{
			get{ return ebNextSched;	}
		}
		
		public EditBox LastCompleteBox 
		{
			get{ return ebLastCompleted;	}
		}
		
		public EditBox DueDaysBox 
		{
			get{ return ebDueWithinDays;	}
		}

		public EditBox DueHoursBox 
		{
			get{ return ebDueWithinHours;	}
		}


		/// <summary>
		/// The comments control is exposed here under a different name than its field.
		/// </summary>
		public HTMLComments CommentsBox 
		{
			get{ return HTMLComments1;	}
		}

		/// <summary>
		/// CheckBox1 through CheckBox5 are told apart only by these properties. In order they map
		/// to HoldCheck, WeekdayCheck, WeekendCheck, HolidayCheck and EOMCheck.
		/// </summary>
		public CheckBox HoldCheck 
		{
			get{ return CheckBox1;	}
		}
		
		public CheckBox WeekdayCheck 
		{
			get{ return CheckBox2;	}
		}
		
		public CheckBox WeekendCheck 
		{
			get{ return CheckBox3;	}
		}
		
		public CheckBox HolidayCheck 
		{
			get{ return CheckBox4;	}
		}

		public CheckBox EOMCheck 
		{
			get{ return CheckBox5;	}
		}
		#endregion
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the header title and the Load handler
		/// are set before the base initialization runs.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			HeaderTitle = "Maintenance Schedule InfoViewer";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
