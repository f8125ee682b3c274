using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
	/// <summary><para>CreateGroupScheduledMaintenance Class</para></summary>
	public class CreateGroupScheduledMaintenance : Welririx.UI.Web.Controls.Page
	{
		#region Control declarations
		/// <summary>
		/// The applet reads and sets this box by names containing "ebActivity" and checks the
		/// chosen work template against its value.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebActivity;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA2;
		protected Welririx.UI.Web.Controls.NavigationBar nbSchedMaint;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.Button button3;
		protected Welririx.UI.Web.Controls.DropDownBox ddbResched;
		protected Welririx.UI.Web.Controls.EditBox ebPriority;
		protected Welririx.UI.Web.Controls.EditBox ebAssignTo;
		protected Welririx.UI.Web.Controls.EditBox ebAuthorization;
		protected Welririx.UI.Web.Controls.EditBox ebSchedGrp;
		protected Welririx.UI.Web.Controls.EditBox ebProject;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA3;
		protected Welririx.UI.Web.Controls.EditBox ebBudgetNo;
		protected Welririx.UI.Web.Controls.EditBox ebMaintType;
		protected Welririx.UI.Web.Controls.EditBox ebSource;
		/// <summary>
		/// The applet attaches the duplicate cycle date message to this box by the id
		/// "ebCycleFrom".
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebCycleFrom;
		protected Welririx.UI.Web.Controls.EditBox ebCycleTo;
		protected Welririx.UI.Web.Controls.DropDownBox ddbSchedType;
		protected Welririx.UI.Web.Controls.EditBox ebNextSched;
		protected Welririx.UI.Web.Controls.EditBox ebDueWithinDays;
		protected Welririx.UI.Web.Controls.EditBox ebDueWithinHours;
		protected Welririx.UI.Web.Controls.Label lblHrs;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA4;
		protected Welririx.UI.Web.Controls.HTMLComments HTMLComments1;
		protected Welririx.UI.Web.Controls.Label lblCalcNext;
		/// <summary>
		/// Validation messages about the weekday and weekend options are attached to this group box
		/// by its id, "GroupBox1", so renaming the control separates those messages from it.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		/// <summary>
		/// CheckBox1 to CheckBox5 are exposed below as Hold, Weekday, Weekend, Holiday and EOM;
		/// that mapping lives only in the accessors, so markup ids must keep this order.
		/// </summary>
		protected Welririx.UI.Web.Controls.CheckBox CheckBox1;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox2;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox3;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox4;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox5;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem1;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem2;
		protected Welririx.UI.Web.Controls.EditBox AssetGroupBox;
		/// <summary>
		/// The applet reads this box by the id "ebInterval" and parses it as an integer when
		/// saving, so the id and a numeric value are both expected.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebInterval;
		protected Welririx.UI.Web.Controls.EditBox ebResponsibility;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA1;
		#endregion

		#region private methods
		#region Page life cycle
		/// <summary><para>The OnLoad is sent when the page has loaded.</para></summary>
        private void Page_Load(object sender, System.EventArgs e)
        {

		}
		#endregion
		#endregion

		#region public methods
		#region public properties
		/// <summary><para>The Activity control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox ActivityBox 
		{
			get 
			{
				// Returned as the declared field; the property exposes the same control instance
				// the markup creates.
				return ebActivity;
			}
		}

		/// <summary><para>The Rescheduling Criteria DropDownbox of the page.</para></summary>
		public Welririx.UI.Web.Controls.DropDownBox ReschedDDB 
		{
			get 
			{
				return ddbResched;
			}
		}

		/// <summary><para>The Priority control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox PriorityBox 
		{
			get 
			{
				return ebPriority;
			}
		}

		/// <summary><para>The AssignTo control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox AssignToBox 
		{
			get 
			{
				return ebAssignTo;
			}
		}

		/// <summary><para>The Responsibility control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox ResponsibilityBox 
		{
			get 
			{
				return ebResponsibility;
			}
		}

		/// <summary><para>The Authorization control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox AuthorizationBox 
		{
			get 
			{
				return ebAuthorization;
			}
		}

		/// <summary><para>The SchedGrp control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox SchedGrpBox 
		{
			get 
			{
				return ebSchedGrp;
			}
		}

		/// <summary><para>The Project control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox ProjectBox 
		{
			get 
			{
				return ebProject;
			}
		}

		/// <summary><para>The BudgetNo control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox BudgetNoBox 
		{
			get 
			{
				return ebBudgetNo;
			}
		}

		/// <summary><para>The MaintType control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox MaintTypeBox 
		{
			get 
			{
				return ebMaintType;
			}
		}

		/// <summary><para>The Source control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox SourceBox 
		{
			get 
			{
				return ebSource;
			}
		}

		/// <summary><para>The CycleFrom control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox CycleFromBox 
		{
			get 
			{
				return ebCycleFrom;
			}
		}

		/// <summary><para>The CycleTo control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox CycleToBox 
		{
			get 
			{
				return ebCycleTo;
			}
		}

		/// <summary><para>The Schedule Type DropDownbox of the page.</para></summary>
		public Welririx.UI.Web.Controls.DropDownBox SchedTypeBox 
		{
			get 
			{
				return ddbSchedType;
			}
		}

		/// <summary><para>The Interval control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox IntervalBox 
		{
			get 
			{
				return ebInterval;
			}
		}

		/// <summary><para>The NextSched control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox NextSchedBox 
		{
			get 
			{
				return ebNextSched;
			}
		}

		/// <summary><para>The DueDays control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox DueDaysBox 
		{
			get 
			{
				return ebDueWithinDays;
			}
		}

		/// <summary><para>The DueHours control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox DueHoursBox 
		{
			get 
			{
				return ebDueWithinHours;
			}
		}

		/// <summary><para>The HTMLComments control of the page.</para></summary>
		public Welririx.UI.Web.Controls.HTMLComments CommentsBox 
		{
			get 
			{
				return HTMLComments1;
			}
		}

		/// <summary><para>The Hold checkbox box of the page.</para></summary>
		public Welririx.UI.Web.Controls.CheckBox HoldCheck 
		{
			get 
			{
				// Hold maps to CheckBox1; the remaining checks follow in order through CheckBox5.
				return CheckBox1;
			}
		}

		/// <summary><para>The Weekday checkbox box of the page.</para></summary>
		public Welririx.UI.Web.Controls.CheckBox WeekdayCheck 
		{
			get 
			{
				// Weekday is CheckBox2; saving is refused when neither this nor the weekend option
				// is set on the schedule.
				return CheckBox2;
			}
		}

		/// <summary><para>The Weekend checkbox box of the page.</para></summary>
		public Welririx.UI.Web.Controls.CheckBox WeekendCheck 
		{
			get 
			{
				return CheckBox3;
			}
		}

		/// <summary><para>The Holiday checkbox box of the page.</para></summary>
		public Welririx.UI.Web.Controls.CheckBox HolidayCheck 
		{
			get 
			{
				return CheckBox4;
			}
		}

		/// <summary><para>The EOM checkbox box of the page.</para></summary>
		public Welririx.UI.Web.Controls.CheckBox EOMCheck 
		{
			get 
			{
				return CheckBox5;
			}
		}
		#endregion

		#endregion

		#region Initialization
		/// <summary><para>The Init event is called when the talked-to web form is loaded. The .ascx pages are never part of this; only the direct 
		/// URL via an ASPX. This event is used to initialize anything required when an ASPX page is loaded. </para></summary>
		protected override void OnInit(System.EventArgs e) 
		{
			// Runs before base.OnInit so the header title and the Load handler are in place before
			// the base page starts its own initialization.
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary><para>InitializeComponent is called to initialize all the objects and controls on the page that we want to use.</para></summary>
		private void InitializeComponent() 
		{
			string title = "";
			IAsset asset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", this.CurrentUser) as IAsset;
			ServerApplication.Strings.LoadLocalString(ref title, asset, "CreateGroupSchedule_TabTitle");
			this.HeaderTitle = title;
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
