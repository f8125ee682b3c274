/*
 * Applet driving the maintenance schedule info viewer. InitView loads a unit maintenance schedule
 * by key into CompList under the MaintSched ID and opens the page. InitialLoad then derives the
 * work order status, production unit and usage unit shown on the page. Every handler reads that
 * one schedule back from CompList by the same ID, and SetDefaultValues registers a new one there.
 * DefaultUpdateRule runs page, standard work order and child validation, then schedule checks, and
 * calls the base update only when all of them pass. The popup handlers feed the chosen activity or
 * standard work order back into the schedule and the page controls.
 */
namespace Welririx.AssetManagement
{
	using System;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.WorkManagement;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Events;
	using Welririx.UI.Web.Controls;
	using Welririx.LLBusinessDocument;
	using Welririx.AssetManagement.AgencyDefined;

	/// <summary>
	/// Summary description for ScheduledMaintenanceInfoViewerApplet.
	/// </summary>
	public class ScheduledMaintenanceInfoViewerApplet : InfoViewerApplet
	{
		/// <summary>
		/// This is the key used to store and fetch the schedule component in CompList. InitView,
		/// InitialLoad, the select handlers and DefaultUpdateRule all depend on it.
		/// </summary>
		const string m_MaintSched = "MaintSched";
		/// <summary>
		/// These are resource IDs passed to LoadLocalString for the standard work order messages,
		/// so each must match its resource entry exactly.
		/// </summary>
		const string _errMsgIdCannotBeSelected = "StandardWorkOrderCannotBeSelected";
		const string _errMsgIdNotValidForActivity = "StandardWorOrderNotValidForActivity";
		const string _errMsgIdSWOInvalid = "StandardWorkOrderInvalid";

		public ScheduledMaintenanceInfoViewerApplet() 
		{
		}

		protected override string PageUrl
		{
			get{ return PagePath + "/ScheduledMaintenance/ScheduledMaintenanceInfoView.aspx";}
		}
		
		/// <summary>
		/// Sets the key on the schedule registered under MaintSched and loads it, then opens the
		/// page in a 975 by 700 window.
		/// </summary>
		public Result InitView(int ScheduleKey)
		{
			Result result;

			result = InitInfoViewer(ScheduleKey, m_MaintSched);

			IUnitMaintenanceSchedule theObj = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);

			if (theObj != null)
			{				
				theObj.UnitScheduleKey = ScheduleKey;

				result = theObj.LoadByKey();
			}

			result = OpenWindow(PageUrl, 975, 700);

			return result;
		}

		/// <summary>
		/// Sets the derived display fields and decides whether the reschedule-by-usage box can be
		/// edited, then hands off to base.InitialLoad.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			IUnitMaintenanceSchedule theSchedule;			

			theSchedule = (IUnitMaintenanceSchedule) CompList.GetByID(m_MaintSched);

			// The status is computed only when the page actually contains an ebWOStatus control.
			EditBox ebWOStatus = FindControl("ebWOStatus") as EditBox;

			if (ebWOStatus != null)
			{
				// Setting GeneratingMaintenanceSchedule to the schedule key makes the collection
				// load the work orders generated by this schedule.
				IWorkOrderCollection theMSWOs = (IWorkOrderCollection)ServerApplication.NewComponent("Welririx.WorkManagement.WorkOrderCollection",null,this.CurrentUser);

				theMSWOs.GeneratingMaintenanceSchedule = theSchedule.UnitScheduleKey;

				result += theMSWOs.Load();

                if(result.IsSuccess)
                {
                    string stringResource = null;
                    // The status is closed when there are no work orders or when all are
                    // completed. For example, three work orders with one still open give "O". The
                    // localized text goes into the box and the one-letter code onto the schedule.
                    if (theMSWOs.Count == 0 || AllWorkOrdersAreCompleted(theMSWOs) )
                    {
                        stringResource = "WorkOrderStatusClosed";
                        result += LoadLocalString(ref stringResource, "WorkOrderStatusClosed");
                        theSchedule.WorkOrderStatus = "C";
                    }
                    else
                    {
                        stringResource = "WorkOrderStatusOpen";
                        result += LoadLocalString(ref stringResource, "WorkOrderStatusOpen");
                        theSchedule.WorkOrderStatus = "O";
                    }
                    ebWOStatus.Text = stringResource;

                    // Loads the schedule's activity definition by its key so its average daily
                    // production unit can be shown in ebProductionUOM.
                    IActivityDefinition theActivity =(IActivityDefinition)NewComponent("Welririx.WorkManagement.ActivityDefinition");
                    
                    theActivity.ActivityDefinitionKey = Convert.ToInt32(theSchedule.Activity.ActivityDefinitionKey);
					result = theActivity.LoadByKey();
                    if(result.IsSuccess)
                    {
                        SetControlValueContaining("ebProductionUOM",theActivity.AverageDailyProductionUnit.Code);

                    }
                }

			}

			// For usage equipment, the usage unit is shown and the reschedule-by-usage box is
			// marked disabled-can-edit. Otherwise the box is disabled and that flag is cleared.
			if (IsUsageEquipmentAsset(theSchedule.AssetType))
			{
				// Copies the schedule's asset type onto its asset, because GetEquipmentUsageUOM
				// branches on the asset's own type.
				theSchedule.Asset.AssetType.AssetType = theSchedule.AssetType.AssetType;
				string strUsageUOM;
				result += this.GetEquipmentUsageUOM(theSchedule.Asset, out strUsageUOM);

				EditBox ebUsageUOM = FindControl("ebUsageUOM") as EditBox;

				// An empty unit leaves whatever text the box already had.
				if (ebUsageUOM != null && strUsageUOM != "")
				{
					ebUsageUOM.Text = strUsageUOM;
				}

				result += SetControlAttribute("ebReschedByUsageValue","DisabledCanEdit",true);
			}
			else
			{
				result += EnableControl("ebReschedByUsageValue", false);
				result += SetControlAttribute("ebReschedByUsageValue","DisabledCanEdit",false);
			}

			result += base.InitialLoad();
			
			return result;
		}

        /// <summary>
        /// Returns false at the first work order that is not completed. An empty collection gives
        /// true.
        /// </summary>
        public bool AllWorkOrdersAreCompleted(IWorkOrderCollection existMSWOs )
        {                                                            
            foreach (IWorkOrder wo in existMSWOs)
            {
                if (!wo.IsCompleted)
                {
                    return false;
                }
            }
            return true;
        }

		/// <summary>
		/// Registers a new schedule under MaintSched after the base defaults, so later CompList
		/// lookups by that ID find it. Nothing is added if NewComponent returns null.
		/// </summary>
		protected override Result SetDefaultValues()
		{			
			Result result = base.SetDefaultValues();

			IUnitMaintenanceSchedule theUnitSchedule =(IUnitMaintenanceSchedule)NewComponent("Welririx.AssetManagement.UnitMaintenanceSchedule");

			if (theUnitSchedule != null)
			{
				CompList.Add(theUnitSchedule, m_MaintSched);
			}

		
			return result;
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings ();
		}
		/// <summary>
		/// Clears the activity, which DefaultUpdateRule later checks against the asset type. For a
		/// non-usage type it also resets the usage value to 0.00 and disables its box.
		/// </summary>
		public Result OnAssetTypeSelect()
		{
			Result result = Result.Success;

			IUnitMaintenanceSchedule theUnitSchedule	= (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);
			result	+= SetControlValue("ebActivity", "");

			if (IsUsageEquipmentAsset(theUnitSchedule.AssetType))
			{
				result += EnableControl("ebReschedByUsageValue", true);
				result += SetControlAttribute("ebReschedByUsageValue","DisabledCanEdit",true);
			}
			else
			{
				result += SetControlValue("ebReschedByUsageValue", "0.00");
				result += EnableControl("ebReschedByUsageValue", false);
				result += SetControlAttribute("ebReschedByUsageValue","DisabledCanEdit",false);
			}

			return result;
		}

        /// <summary>
        /// Saves only if the page controls and the standard work order validate, the child applets
        /// return success with Information severity, and every schedule check passes. Each failed
        /// check sets a message and clears bIsValidatePass, but the later checks still run, so all
        /// messages appear together.
        /// </summary>
        public override Result DefaultUpdateRule()
        {
            Result result = Result.Success;

			bool bIsValidatePass = true;

			// Because && short-circuits, ValidStandardWorkOrder runs only after
			// ValidatePageControls returns true.
			if (ValidatePageControls() && ValidStandardWorkOrder())
			{
				result = ValidateChildApplets();
				if (result.IsSuccess && result.Severity == ResultSeverity.Information)
				{
					IUnitMaintenanceSchedule uSched	= (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);

					if (uSched != null)
					{
                        // For usage equipment, the asset is reloaded by its key so ebUsageUOM
                        // reflects the stored asset's usage unit.
                        if (IsUsageEquipmentAsset(uSched.AssetType))
						{
                            IAsset theAsset = NewComponent<IAsset>();
                            theAsset.AssetKey = uSched.Asset.AssetKey;
                            result += theAsset.LoadByKey();
							if (result.IsSuccess)
							{
                                string strUsageUOM;
                                result		+= this.GetEquipmentUsageUOM(theAsset, out strUsageUOM);

								if (strUsageUOM != "")
								{
									result += SetControlValue("ebUsageUOM", strUsageUOM);
								}
							}
						}

                        // Rejects the schedule when both weekday and weekend are unchecked.
                        if (!uSched.ValidOnWeekday && !uSched.ValidOnWeekend)
                        {
                            bIsValidatePass = false;
                            Page.AddCommand(new CmdSetValidationMsg("GroupBox1", "At least one of Weekend or Weekday must be selected."));
                        }

                        // A schedule needs a time interval or a usage interval, and both being
                        // zero fails.
                        if (uSched.TimeInterval == 0 && uSched.UsageInterval == 0)  
                        {
                            bIsValidatePass = false;
                            Page.AddCommand(new CmdSetValidationMsg("ebInterval", "Either time interval or usage schedule must be entered."));
                        }                        
                        string l_resId;
                        // A usage interval cannot be combined with rescheduling by scheduler
                        // date: usage-based schedules reschedule from completion.
                        if (uSched.UsageInterval > 0 && uSched.RescheduleMethod == RescheduleBy.SchedulerDate)
                        {
                            bIsValidatePass = false;
                            l_resId = "UseCompletionWithUsage";
                            LoadLocalString(ref l_resId, l_resId);
                            result += SetValidationMessage("ddbResched", l_resId);
                        }

                        // If the activity is limited to certain asset types, that list must
                        // include the schedule's asset type. An activity with no asset type rows
                        // is accepted for any type.
                        IActivityAssetTypeCollection col = (IActivityAssetTypeCollection)NewComponent("Welririx.WorkManagement.ActivityAssetTypeCollection");
                        col.Activity = uSched.Activity.ActivityDefinitionKey;
                        result  += col.Load();
                        if (col.Count > 0)
                        {
                            bool bFound = false;
                            foreach (IActivityAssetType item in col)
                            {
                                if (item.AssetType.AssetType == uSched.AssetType.AssetType)
                                {
                                    bFound = true;
                                    break;
                                }
                            }
                            if (!bFound)
                            {
                                bIsValidatePass = false;
                                Page.AddCommand(new CmdSetValidationMsg("ebActivity", "This activity is not valid for the type of asset specified."));
                            }
                        }

                        // The date is advanced only when the method is now completion date, the
                        // original value of RescheduleMethod is "C", and a scheduled date is set.
                        // This is decided here, before the checks below.
                        bool bAdvanceScheduledDate = uSched.RescheduleMethod == RescheduleBy.CompletionDate && uSched.GetOriginalDataValue("RescheduleMethod").ToString() == "C" && uSched.ScheduledDateTime != NullDefault.DateTimeDefault;

						// Equal from and to cycle dates are rejected when set, and so is a from
						// date with no to date. A to date with no from date passes both checks.
						if (uSched.CycleToMonthDay ==   uSched.CycleFromMonthDay &&  uSched.CycleFromMonthDay !=NullDefault.DateTimeDefault)
						{
							bIsValidatePass = false;
							l_resId = "CycleFromCycleTo";
							result += LoadLocalString(ref l_resId, l_resId);
							result += SetValidationMessage("ebCycleFrom", l_resId);
						}
                        if (uSched.CycleFromMonthDay != NullDefault.DateTimeDefault && uSched.CycleToMonthDay == NullDefault.DateTimeDefault)
						{
							bIsValidatePass = false;
							l_resId = "CycleToNull";
							result += LoadLocalString(ref l_resId, l_resId);
							result += SetValidationMessage("ebCycleTo", l_resId);
						}
                        // The base update runs only when no earlier Result failed and all checks
                        // passed. The scheduled date is advanced first, so the base update sees
                        // the new date.
                        if (result.IsSuccess)
                        {
                            if (bIsValidatePass)
                            {
                                if (bAdvanceScheduledDate)
                                {
                                    uSched.ScheduledDateTime = uSched.DetermineNextWorkOrderDateOffsetByInterval(uSched, uSched.UserInfo, uSched.ScheduledDateTime);
                                }
                                result  += base.DefaultUpdateRule();
                            }
                        }                        
					}
				}

			}
            return result;
        }

		/// <summary>
		/// Closes the viewer, passing true to CloseView.
		/// </summary>
		public Result FinishRule()
		{
			return CloseView(true);
		}

		/// <summary>
		/// Callback from the activity popup. The first parameter, when it is a string, is loaded as
		/// an activity code and assigned to the schedule. Planned quantity takes the average daily
		/// production, or 1 when that is zero or less (for example, 0 gives 1). With no string
		/// parameter, nothing changes and Success is returned.
		/// </summary>
		public Result OnSelectActCode(params object[] parameters)
		{
			Result result = Result.Success;
			
			IUnitMaintenanceSchedule theUnitSchedule	= (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);

			string actID		= "";

			if (parameters.Length > 0 && parameters[0] is string)
			{
				actID = parameters[0].ToString();
				IActivityDefinition theActivity = (IActivityDefinition) NewComponent("Welririx.WorkManagement.ActivityDefinition");
				theActivity.ActivityCode = actID;
				result	= theActivity.Load();

				if (result.IsSuccess)
				{
					theUnitSchedule.Activity = theActivity;

                    if (theActivity.AverageDailyProduction > 0)
                    {
                        theUnitSchedule.PlannedQuantity = theActivity.AverageDailyProduction;                        
                    }
                    else
                    {
                        theUnitSchedule.PlannedQuantity = 1;
                    }
                    SetControlValueContaining("ebProductionUOM",theActivity.AverageDailyProductionUnit.Code);
                    SetControlValueContaining("ebStandardWorkOrder",theActivity.StandardWorkOrder.Name);
				}
				
			}

			return result;
		}

        public Result OnPopActCode()
		{
			Result result = Result.Success;

			// Opens the activity popup with OnSelectActCode as the callback that receives the
			// chosen code.
			result = this.CallChildApplet("Welririx.WorkManagement.ActivityDefnPopupApplet", new EventDelegate(this.OnSelectActCode)); 
			return result;
		}

		/// <summary>
		/// Returns true only when the type supports usage and its code is not one of the six
		/// listed. For example, a usage-capable type 115 gives false.
		/// </summary>
		private bool IsUsageEquipmentAsset(IAssetType assetType)
		{
			bool bIsUsageEquipment = false;

			if (assetType.DoesSupportUsage())
			{
				bIsUsageEquipment = true;

				if (assetType.AssetType == 115 ||
					assetType.AssetType == 114 ||
					assetType.AssetType == 117 ||
					assetType.AssetType == 116 ||
					assetType.AssetType == 119 ||
					assetType.AssetType == 118)
				{
					bIsUsageEquipment = false;
				}
			}
			return bIsUsageEquipment;

		}

		/// <summary>
		/// System types read the unit from the asset detail: codes 110, 3 and 37 use the unit
		/// type's unit of work, and the others use the total usage unit. Non-system types load the
		/// pairing of asset type and unit type and take its unit of work. The out value starts
		/// empty and is set on every path.
		/// </summary>
		private Result GetEquipmentUsageUOM(IAsset oAsset, out string strUsageUOM)
		{
			Result result = Result.Success;
			strUsageUOM ="";

            if(oAsset.AssetType.IsSystemType())
            {
                if (oAsset.AssetType.AssetType == 110 || oAsset.AssetType.AssetType == 3 || oAsset.AssetType.AssetType == 37)
                {
                    strUsageUOM = oAsset.Detail.GetProperty("UnitType.UnitOfWork.Code").ToString();
                }
				else
				{
                    strUsageUOM = oAsset.Detail.GetProperty("TotalUsageUOM.Code").ToString();
				}

            }
            else
            {
                string code = oAsset.Detail.GetProperty("UnitType.Code").ToString();

                IAssetTypeUnitType theAssetTypeUnitType		= NewComponent<IAssetTypeUnitType>();
                theAssetTypeUnitType.UnitType.Code			= code;
                theAssetTypeUnitType.AssetType.AssetType	= oAsset.AssetType.AssetType;
                       
                result += theAssetTypeUnitType.Load();

                strUsageUOM = theAssetTypeUnitType.UnitOfWork.Code;
            }

			return result;

		}

        /// <summary>
        /// The popup opens only when the value read from ebActivity is not empty, and it receives
        /// that value along with the current standard work order. Otherwise a localized message is
        /// placed on the standard work order box.
        /// </summary>
        public Result OnStandardWorkOrderPopup()
        {
            Result result = Result.Success;
            string strCurStdWO = (string)GetControlValContaining("ebActivity");
            string strValueStdWO = (string)GetControlValContaining("ebStandardWorkOrder");

            if (strCurStdWO != null && strCurStdWO.Length > 0)
            {
                result = CallChildApplet("Welririx.WorkManagement.StandardWorkOrderPopupApplet", new EventDelegate(OnStandardWorkOrderPopupClosed), strValueStdWO, strCurStdWO);
            }
            else
            {
                string ctrlName = GetDecoratedName("ebStandardWorkOrder");

                string strMsg = NullDefault.StringDefault;

                result += ServerApplication.Strings.LoadLocalString(ref strMsg, this, _errMsgIdCannotBeSelected);

                Page.AddCommand(new CmdSetValidationMsg(ctrlName, strMsg));

            }

            return result;
		}

		/// <summary>
		/// The callback reads the key at index 0 and the name at index 1, but writes only the name
		/// into the standard work order box.
		/// </summary>
		public Result OnStandardWorkOrderPopupClosed(params object[] parameters)
		{
			Result result = Result.Success;
               
			if (parameters != null && parameters.Length > 0)
			{
				int Key		= (int)parameters[0];
				string Name	= parameters[1].ToString();

                string ctrlName = GetDecoratedName("ebStandardWorkOrder");

                result += SetControlValue(ctrlName, Name);
            }
			return result;
		}

        /// <summary>
        /// An empty standard work order passes. A non-empty one must load by name and be valid for
        /// the entered activity; otherwise a localized message is set on its box and false is
        /// returned. Only the flag is returned, not the load Result.
        /// </summary>
        private bool ValidStandardWorkOrder()
        {
            Result result = Result.Success;

            bool bIsValidSW = true;

            string ctrlName = GetDecoratedName("ebStandardWorkOrder");

            string stdWO	= ((object)GetControlValueContaining("ebStandardWorkOrder")).ToString();

            string activity    = ((object)GetControlValueContaining("ebActivity")).ToString();

            if (stdWO != null && stdWO.Length > 0 )
            {
                IStandardWorkOrder theStdWO = (IStandardWorkOrder)NewComponent("Welririx.WorkManagement.StandardWorkOrder", CurrentUser);

                theStdWO.Name = stdWO;

                result = theStdWO.LoadByID();

                if (result.IsSuccess && !result.IsNoDataFound)
                {
                    if (theStdWO.ValidActivity(activity))
                    {
                        bIsValidSW = true;
                    }
                    else
                    {
                        bIsValidSW = false;

                        string strMsg = NullDefault.StringDefault;

                        result += ServerApplication.Strings.LoadLocalString(ref strMsg, this, _errMsgIdNotValidForActivity);

                        Page.AddCommand(new CmdSetValidationMsg(ctrlName, strMsg));

                    }
                }
                else
                {
                    bIsValidSW = false;

                    string strMsg = NullDefault.StringDefault;

                    result += ServerApplication.Strings.LoadLocalString(ref strMsg, this, _errMsgIdSWOInvalid);

                    Page.AddCommand(new CmdSetValidationMsg(ctrlName, strMsg));

                }

            }
            
            return bIsValidSW;

        }
	}
}
