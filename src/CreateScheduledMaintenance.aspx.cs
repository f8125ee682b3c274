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
	/// <summary><para>CreateScheduledMaintenance Class</para></summary>
	public class CreateScheduledMaintenance : Welririx.UI.Web.Controls.Page
	{
		#region Control declarations
		/// <summary>
		/// This page has a single asset picker instead of the group page's asset group box, since
		/// it schedules maintenance for one asset.
		/// </summary>
		protected Welririx.UI.Web.Controls.AssetControl AssetControl1;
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
		protected Welririx.UI.Web.Controls.EditBox ebCycleFrom;
		protected Welririx.UI.Web.Controls.EditBox ebCycleTo;
		protected Welririx.UI.Web.Controls.DropDownBox ddbSchedType;
		protected Welririx.UI.Web.Controls.EditBox ebInterval;
		protected Welririx.UI.Web.Controls.EditBox ebNextSched;
		/// <summary>
		/// The last completed date appears only on the single asset page; the group page has no
		/// such box.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebLastCompleted;
		protected Welririx.UI.Web.Controls.EditBox ebDueWithinDays;
		protected Welririx.UI.Web.Controls.EditBox ebDueWithinHours;
		protected Welririx.UI.Web.Controls.Label lblHrs;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA4;
		protected Welririx.UI.Web.Controls.HTMLComments HTMLComments1;
		protected Welririx.UI.Web.Controls.Label lblCalcNext;
		/// <summary>
		/// The weekday and weekend validation message is keyed to the id "GroupBox1", so that id
		/// must match across both pages.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		/// <summary>
		/// CheckBox1 to CheckBox5 map in order to Hold, Weekday, Weekend, Holiday and EOM through
		/// the accessors below.
		/// </summary>
		protected Welririx.UI.Web.Controls.CheckBox CheckBox1;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox2;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox3;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox4;
		protected Welririx.UI.Web.Controls.CheckBox CheckBox5;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem1;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem2;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA5;
		/// <summary>
		/// Usage value, expiry date, planned quantity and production unit appear on the single
		/// asset page only.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebReschedByUsageValue;
		protected Welririx.UI.Web.Controls.EditBox ebResponsibility;
		protected Welririx.UI.Web.Controls.EditBox ebExpireDate;
		protected Welririx.UI.Web.Controls.EditBox ebPlannedQty;
		protected Welririx.UI.Web.Controls.EditBox ebProductionUOM;
		/// <summary>
		/// Both ebNextSched and ebNextSchedule are declared; only ebNextSched has an accessor here.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebNextSchedule;
		protected Welririx.UI.Web.Controls.GroupArea GROUPAREA1;
		#endregion

		#region Control Logic
        #region Page life cycle
		/// <summary><para>The OnLoad is sent when the page has loaded.</para></summary>
        private void Page_Load(object sender, System.EventArgs e)
        {

		}
        #endregion
		#endregion

        #region Control Accessors
		#region public properties

		/// <summary><para>The AssetCtrl control of the page.</para></summary>
		public Welririx.UI.Web.Controls.AssetControl AssetCtrl 
		{
			get 
			{
				// Exposes the asset picker that takes the place of the group page's asset group
				// box.
				return AssetControl1;
			}
		}

		/// <summary><para>The Activity control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox ActivityBox 
		{
			get 
			{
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

		/// <summary><para>The LastComplete control of the page.</para></summary>
		public Welririx.UI.Web.Controls.EditBox LastCompleteBox 
		{
			get 
			{
				// The accessor is named LastCompleteBox while the field is ebLastCompleted;
				// callers use the property name.
				return ebLastCompleted;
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
				// Hold is CheckBox1; the mapping to the other checks continues in order up to EOM
				// at CheckBox5.
				return CheckBox1;
			}
		}

		/// <summary><para>The Weekday checkbox box of the page.</para></summary>
		public Welririx.UI.Web.Controls.CheckBox WeekdayCheck 
		{
			get 
			{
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
			// Called before base.OnInit so the title and Load handler exist before base
			// initialization runs.
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary><para>InitializeComponent is called to initialize all the objects and controls on the page that we want to use.</para></summary>
		private void InitializeComponent() 
		{
			string title = "";
			IAsset asset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", this.CurrentUser) as IAsset;
			ServerApplication.Strings.LoadLocalString(ref title, asset, "CreateUnitSchedule_TabTitle");
			this.HeaderTitle = title;
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
