/*
 * Creates or updates a group maintenance schedule through a child applet that keeps one schedule
 * component in CompList under the key "MaintSched". SetDefaultValues creates that component, and
 * InitView(int) loads an existing schedule into it. Both entry points record the "updateExisting"
 * state flag, which InitialLoad and OnSave read to choose the header, the result message and
 * whether Add or Update runs. After a successful save, OnSave switches to the after-save page, and
 * InitialLoad fills in that page's key and message. Popup handlers fill the activity and standard
 * work order fields, and ValidStandardWorkOrder checks them before saving.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
	public class CreateGroupScheduledMaintenanceApplet : ChildVisualApplet
	{
		#region private Properties ---------------------------------------------
		/// <summary>
		/// Key under which the schedule component is stored in and fetched from CompList by every
		/// method here.
		/// </summary>
		private const string m_MaintSched = "MaintSched";
		protected override string PageUrl
		{
			get
			{
				return base.PagePath + "/ScheduledMaintenance/CreateGroupScheduledMaintenance.aspx";
			}
		}
		#endregion
		#region public methods

		/// <summary>
		/// Edit entry point: loads the schedule with the given key into the component if it exists,
		/// then marks update mode so that OnSave calls Update instead of Add.
		/// </summary>
		public Result InitView(int ScheduleKey)
		{
			Result result = Result.Success;
			IGroupScheduledMaintenance maintSched = (IGroupScheduledMaintenance)this.CompList.GetByID(m_MaintSched);

			if (maintSched != null)
			{
				maintSched.GroupScheduleKey = ScheduleKey;
				result += maintSched.LoadByKey();
			}

			this.SaveStateValue("updateExisting", true);
			result += base.OpenWindow(this.PageUrl);
			return result;
		}

		/// <summary>
		/// Add entry point; the flag set here is what later makes OnSave call Add.
		/// </summary>
		public override Result InitView()
		{
			SaveStateValue("updateExisting", false);  //add mode by default
			SetViewPage(PageUrl);
			return Result.Success;
		}
		#endregion
		#region private methods
		#region Override methods

		protected override Result InitialLoad()
		{

			// Cast without a null check, so one of the InitView overloads must have stored the
			// flag first.
			bool updateMode = (bool)GetStateValue("updateExisting");

			//check if the after-save page is shown. If so, set an info message that 
			//the schedule has been saved or updated.
			if (this.Page.ViewPage == "AfterSaveGroupSchedMaint.aspx")
			{
				// On the after-save page, shows the schedule key and a saved or updated message;
				// each label is filled only if the page contains it.
				Welririx.UI.Web.Controls.Label lblMS = (Label)this.FindControl("lblMSno");
				if (lblMS != null)
				{
					IGroupScheduledMaintenance maintSched = (IGroupScheduledMaintenance)CompList.GetByID(m_MaintSched);
					lblMS.Text = Converter.CastToString(maintSched.GroupScheduleKey);
				}

				Welririx.UI.Web.Controls.Label lb = (Label)this.FindControl("lbMessage");
				if (lb != null)
				{
					string text = "";
					if (updateMode)
					{
						text += "has been updated.";
					}
					else
					{
        				text += "has been saved.";
					}

			

					lb.Text = text;
				}
			}
			else
			{
				// On the entry page only the update case changes the header; add mode keeps the
				// title set when the page initialised.
				CreateGroupScheduledMaintenance createPage = this.Page as CreateGroupScheduledMaintenance;
				if (updateMode)
				{
					
					createPage.HeaderTitle = "Update Group Maintenance Schedule";
				}
			}

			return base.InitialLoad();
		}

		protected override Result SetDefaultValues()
		{
			// Base defaults run first; the new component then replaces anything stored under the
			// same key.
			Result result = base.SetDefaultValues();

			IGroupScheduledMaintenance maintSched = (IGroupScheduledMaintenance)NewComponent(
				"Welririx.AssetManagement.GroupScheduledMaintenance");
			if (maintSched != null)
			{
				maintSched.WorkdaysOnly = true;
				CompList.Add(maintSched, m_MaintSched);
			}
			return result;
		}
		
		/// <summary>
		/// Removes the mode flag so that the next InitView starts from its own setting.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			ClearStateValue("updateExisting");
			base.CleanUpStateSettings();
		}
		#endregion

		/// <summary>
		/// OnSave method for the modal.
		/// </summary>
		/// <returns>The result of the operation.</returns>
		public Result OnSave()
		{
			Result result = Result.Success;
			// Short-circuit: the standard work order is checked only when the page controls pass.
			if (ValidatePageControls() && ValidStandardWorkOrder())
			{
				bool save = true;

				IGroupScheduledMaintenance maintSched = (IGroupScheduledMaintenance)CompList.GetByID(m_MaintSched);
				bool update = (bool)GetStateValue("updateExisting");
		
				// The transaction opens before the checks, so every path below either commits or
				// rolls back under the same name.
				result += maintSched.BeginTransaction("SaveMS");

				if(maintSched.ValidOnWeekday == false && maintSched.ValidOnWeekend == false)
				{
					save = false;
					CmdSetValidationMsg wkDaysMsg = new CmdSetValidationMsg("GroupBox1","At least one of Weekend or Weekday must be selected.");
					Page.AddCommand(wkDaysMsg);
				}
		
				// An empty or non-numeric value is rejected like zero. A negative value passes
				// this test, since only zero is rejected.
				int interval;
				if(!int.TryParse(GetControlValue("ebInterval").ToString(), out interval) || interval == 0)
				{
					save = false;
					CmdSetValidationMsg intMsg = new CmdSetValidationMsg("ebInterval", "A value greater than 0 is required for Time Interval.");
					Page.AddCommand(intMsg);
				}

				// Compares day and month of CycleToMonthDay with CycleFromMonthDay; the year is
				// ignored. Example: 15 March to 15 March is rejected, 15 March to 15 April passes.
				// The check is skipped when CycleFromMonthDay holds the null default date.
				DateTime fromDate = maintSched.CycleToMonthDay;
				if (fromDate.Day == maintSched.CycleFromMonthDay.Day)
				{
					DateTime toDate = maintSched.CycleToMonthDay;
					if (toDate.Month == maintSched.CycleFromMonthDay.Month && maintSched.CycleFromMonthDay != NullDefault.DateTimeDefault)
					{
						save = false;
						string msg;
						msg = "CycleFromCycleTo";
						result += LoadLocalString(ref msg, msg);
						result += SetValidationMessage("ebCycleFrom", msg);
					}
				}

				//if validation successful, proceed saving to db
				if(result.IsSuccess && save != false)
				{
					try
					{
						// Mode comes from the flag saved by InitView, not from the component's
						// state.
						if(update)
						{
							result += maintSched.Update();
						}
						else
						{
							result += maintSched.Add();
						}

						if (result.IsSuccess)
						{
							result += maintSched.CommitTransaction("SaveMS");
						}
						else
						{
							result += maintSched.RollBackTransaction("SaveMS");
						}
					}
					catch
					{
						// Any exception during Add or Update is passed on to the caller after
						// rollback.
						result += maintSched.RollBackTransaction("SaveMS");
						throw;
					}
				}
				else
				{
					// A failed check rolls back without adding a failure to the result, so the
					// page stays open with its validation messages.
					result += maintSched.RollBackTransaction("SaveMS");
				}

				if (result.IsSuccess)
				{
					// Only a real save moves to the after-save page, which InitialLoad then
					// recognises by name.
					if (save)
					{
						result += SetViewPage(base.PagePath + "/ScheduledMaintenance/AfterSaveGroupSchedMaint.aspx");
					}
				}
			}
			return result;
		}

		/// <summary>
		/// method to close the modal
		/// </summary>
		/// <returns>The result of the operation.</returns>
		public Result FinishRule()
		{
			return CloseView(true);
		}

		/// <summary>
		/// Opens the info viewer for the schedule currently held in CompList, passing its key.
		/// </summary>
		public Result OnOpenViewer()
		{						
			Result result = Result.Success;

			IGroupScheduledMaintenance maintSched = (IGroupScheduledMaintenance)CompList.GetByID(m_MaintSched);
			result += CallChildApplet("Welririx.AssetManagement.GroupScheduledMaintenanceInfoViewerApplet", 
				new EventDelegate(OnCloseViewer),
				maintSched.GroupScheduleKey);
			return result;
		}

		/// <summary>
		/// Callback for the viewer; nothing is refreshed when it closes.
		/// </summary>
		public Result OnCloseViewer(params object [] objs)
		{
			return Result.Success;
		}

		/// <summary>
		/// The popup needs an activity; without one, a validation message is attached to the
		/// standard work order field and no popup opens.
		/// </summary>
		public Result OnStandardWorkOrderPopup()
		{
			Result result = Result.Success;

			String activity = (string)GetControlValContaining("ebActivity");
			String SWO = (string)GetControlValContaining("ebStandardWorkOrder");
			if (activity != null && activity.Length > 0)
			{
				result = CallChildApplet(
					"Welririx.WorkManagement.StandardWorkOrderPopupApplet", new EventDelegate(OnStandardWorkOrderPopupClosed), SWO, activity);
			}
			else
			{
				string swoField = GetDecoratedName("ebStandardWorkOrder");
				string msg = NullDefault.StringDefault;
				result += ServerApplication.Strings.LoadLocalString(ref msg, this, _errMsgIdCannotBeSelected);
				Page.AddCommand(new CmdSetValidationMsg(swoField, msg));
			}
			return result;
		}

		/// <summary>
		/// The popup returns a code and a name; only the name is written into the field.
		/// </summary>
		public Result OnStandardWorkOrderPopupClosed(params object[] parameters)
		{
			Result result = Result.Success;

			if(parameters != null && parameters.Length > 0)
			{
				int cdCode = (int) parameters[0];
				string cdName = parameters[1].ToString();

				string swoField = GetDecoratedName("ebStandardWorkOrder");
				result += SetControlValue(swoField, cdName);
			}
			return result;
		}

		/// <summary>
		/// Message ids looked up with LoadLocalString when showing validation messages.
		/// </summary>
		const string _errMsgIdCannotBeSelected = "StandardWorkOrderCannotBeSelected";
		const string _errMsgIdNotValidForActivity = "StandardWorOrderNotValidForActivity";
		const string _errMsgIdSWOInvalid = "StandardWorkOrderInvalid";

		/// <summary>
		/// Returns false and adds a message to the field when a named standard work order cannot be
		/// loaded or does not accept the current activity code. An empty name counts as valid,
		/// since the field is optional.
		/// </summary>
		private bool ValidStandardWorkOrder()
		{
			Result result = Result.Success;
			bool validSWO = true;

			string swoField = GetDecoratedName("ebStandardWorkOrder");
			string actField = GetDecoratedName("ebActivity");
			string swoName = GetControlValueContaining("ebStandardWorkOrder").ToString();
			string actCode = GetControlValueContaining("ebActivity").ToString();


			if (swoName != null && swoName.Length > 0)
			{
				IStandardWorkOrder swo = (IStandardWorkOrder)this.NewComponent(
					"Welririx.WorkManagement.StandardWorkOrder", this.CurrentUser);

				swo.Name = swoName;
				result = swo.LoadByID();
				// A successful load that finds no row is treated the same as a failed load.
				if (result.IsSuccess && !result.IsNoDataFound)
				{
					if (swo.ValidActivity(actCode))
					{
						validSWO = true;
					}
					else
					{
						validSWO = false;
						string msg = NullDefault.StringDefault;
						result += ServerApplication.Strings.LoadLocalString(ref msg, this, _errMsgIdNotValidForActivity);
						Page.AddCommand(new CmdSetValidationMsg(swoField, msg));
					}

				}
				else
				{
					validSWO = false;
					string msg = NullDefault.StringDefault;
					result += ServerApplication.Strings.LoadLocalString(ref msg, this, _errMsgIdSWOInvalid);
					Page.AddCommand(new CmdSetValidationMsg(swoField, msg));
				}
			}

			return validSWO;
		}

		/// <summary>
		/// Reads the value of the control that raised the event, so the same handler works for
		/// whichever activity box calls it.
		/// </summary>
		public Result OnActivityDefnPopup()
		{
			Result result = Result.Success;
			string actCode = (string)GetControlValue(this.VContext.SourceID);

			result = CallChildApplet(
				"Welririx.WorkManagement.ActivityDefnPopupApplet", new EventDelegate(OnActvityDefnPopupClosed), actCode);
 
			return result;
		}

		/// <summary>
		/// Loads the chosen activity definition and, if the load succeeds, fills the activity field
		/// and its default standard work order; the returned result is the load result.
		/// </summary>
		public Result OnActvityDefnPopupClosed(params object[] val)
		{
			Result result = Result.Success;
			string activityCode = "";
			if (val != null && val.Length > 0)
			{
				activityCode = val[0].ToString();
				if (result.IsSuccess)
				{
					IActivityDefinition activityDef = (IActivityDefinition)this.NewComponent(
						"Welririx.WorkManagement.ActivityDefinition");

					activityDef.ActivityCode = activityCode;
					result = activityDef.LoadByID();

					if (result.IsSuccess == true)
					{
						base.SetControlValueContaining("ebActivity",activityDef.ActivityCode);
						base.SetControlValueContaining("ebStandardWorkOrder",activityDef.StandardWorkOrder.Name);
					}
				}
			}
			return result;
		}
		#endregion

	}
}
