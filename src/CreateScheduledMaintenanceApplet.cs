/*
 * Drives the page for creating or updating a unit maintenance schedule for an asset type or a
 * single asset, then validating it and saving it inside a transaction. The InitView overloads set
 * up the schedule component kept in the component list under one shared ID. They also set two
 * state values: "updateExisting" later decides whether saving calls Update or Add, and
 * "ShowSavedPage" decides whether a confirmation page is shown or the view is closed. Popup
 * handlers open child applets and receive the user's choice through callback delegates, copying
 * activity and standard work order data into the schedule and the page controls. OnSave runs page,
 * standard work order and child applet validation, then the schedule rules, and commits or rolls
 * back.
 */
using System;

using Welririx.Core;
using Welririx.Security;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Holds no fields of its own besides constants; all data between calls lives in the schedule
    /// component and in named state values.
    /// </summary>
    public class CreateScheduledMaintenanceApplet : ChildVisualApplet
    {
        /// <summary>
        /// Key under which SetDefaultValues stores the schedule in CompList and every other handler
        /// fetches it back, so all of them must use this same value.
        /// </summary>
        private const string m_MaintSched = "MaintSched";
        /// <summary>
        /// Resource IDs passed as-is to LoadLocalString when the standard work order popup cannot
        /// open or the work order fails validation.
        /// </summary>
        private const string _errMsgIdCannotBeSelected = "StandardWorkOrderCannotBeSelected";
        private const string _errMsgIdNotValidForActivity = "StandardWorOrderNotValidForActivity";
        private const string _errMsgIdSWOInvalid = "StandardWorkOrderInvalid";
        
        public CreateScheduledMaintenanceApplet()
        {
          
        }

        /// <summary>
        /// Every InitView overload shows this page, either in the current view or in a new window.
        /// </summary>
        protected override string PageUrl
        {
            get
            {
                return PagePath + "/ScheduledMaintenance/CreateScheduledMaintenance.aspx";
            }
        }

        /// <summary>
        /// Starts a blank schedule in the current view; ShowSavedPage true means a successful save
        /// moves on to the confirmation page.
        /// </summary>
        public override Result InitView()
        {
            SaveStateValue("updateExisting",false);
            SaveStateValue("ShowSavedPage", true);
            SetViewPage(PageUrl);

            return Result.Success;
        }

        /// <summary>
        /// Presets the asset type from an untyped argument through Converter.CastToInt; the null
        /// check skips this when no schedule has been registered yet.
        /// </summary>
        public override Result InitView(object AssetType)
        {
            Result result = Result.Success;
            SaveStateValue("ShowSavedPage", true);
            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);
            if (oSchedule != null)
            {
                oSchedule.AssetType.AssetType = Converter.CastToInt(AssetType);
            }
            SaveStateValue("updateExisting", false);

            result = SetViewPage(PageUrl);

            return result;
        }

        /// <summary>
        /// Opens in a new window with ShowSavedPage false, so a successful save closes that window
        /// instead of showing the confirmation page.
        /// </summary>
        public Result InitView(int AssetType, int AssetKey)
        {
            Result result = Result.Success;
            SaveStateValue("ShowSavedPage", false);
            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);
            if (oSchedule != null)
            {
                oSchedule.AssetType.AssetType = AssetType;
                oSchedule.Asset.AssetKey = AssetKey;
            }
            SaveStateValue("updateExisting", false);
            result = OpenWindow(PageUrl);

            return result;
        }

        /// <summary>
        /// Loads the asset first and copies its asset type, so the type shown always matches the
        /// asset; the activity code is preset from the caller.
        /// </summary>
        public Result InitView(int AssetKey, string ActivityCode)
        {
            Result result = Result.Success;
            SaveStateValue("ShowSavedPage", false);
            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);
            if (oSchedule != null)
            {
                oSchedule.Asset.AssetKey = AssetKey;
                oSchedule.Asset.LoadByKey();
                oSchedule.AssetType.AssetType = oSchedule.Asset.AssetType.AssetType;
                oSchedule.Activity.ActivityCode = ActivityCode;
            }
            SaveStateValue("updateExisting", false);
            result = OpenWindow(PageUrl);

            return result;
            
        }

        /// <summary>
        /// Edits an existing schedule: its values come from LoadByKey on ScheduleKey, and
        /// updateExisting true makes OnSave call Update instead of Add.
        /// </summary>
        public Result InitView(int AssetType, int AssetKey, int ScheduleKey)
        {
            Result result = Result.Success;
            SaveStateValue("ShowSavedPage", false);
            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);
            if (oSchedule != null)
            {
                oSchedule.UnitScheduleKey = ScheduleKey;
                result = oSchedule.LoadByKey();
            }
            SaveStateValue("updateExisting", true);
            result = OpenWindow(PageUrl);

            return result;
        }

        /// <summary>
        /// Same edit path as the three-key overload, but ShowSavedPage true sends a successful save
        /// to the confirmation page.
        /// </summary>
        public Result InitView(int ScheduleKey)
        {
            Result result = Result.Success;
            SaveStateValue("ShowSavedPage",true);
            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);
            if (oSchedule != null)
            {
                oSchedule.UnitScheduleKey = ScheduleKey;
                result = oSchedule.LoadByKey();
            }
            SaveStateValue("updateExisting", true);
            result = OpenWindow(PageUrl);

            return result;
        }

        /// <summary>
        /// Runs on first load of either page: the confirmation page gets the schedule number and
        /// message, the edit page gets the usage field enabled or disabled and, when updating, a
        /// new title.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result oResult = Result.Success;
            // Unboxing needs "updateExisting" set by an InitView overload first; a missing value
            // would make this cast throw a NullReferenceException.
            bool bUpdateExisting = (bool)GetStateValue("updateExisting");
            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);

            // ViewPage is compared against the bare file name that OnSave switches to after a
            // successful save.
            if (Page.ViewPage == "AfterSaveSchedMaint.aspx")
            {
                Label MS = (Label)FindControl("lblMSno");
                if (MS != null)
                {
                    MS.Text = Converter.CastToString(oSchedule.UnitScheduleKey);
                }

                Label MessageText = (Label)FindControl("lbMessage");
                if (MessageText != null)
                {
                    // Only the tail of the sentence is written here; for example, with
                    // updateExisting true the label reads "has been updated.".
                    string sText = "";
                    if (bUpdateExisting)
                        sText = sText + "has been updated.";
                    else
                        sText = sText + "has been saved.";
                    MessageText.Text = sText;
                }
            }
            else 
            {
                // A type of 1 or less disables the usage field without calling
                // IsUsageEquipmentAsset; for example, a type of 0 goes straight to the else
                // branch.
                int iType = oSchedule.AssetType.AssetType;
                if (iType > 1)
                {
                    if (this.IsUsageEquipmentAsset(iType))
                    {
                        oResult += EnableControl("ebReschedByUsageValue", true);
                    }
                    else
                    {
                        oResult += EnableControl("ebReschedByUsageValue", false);
                    }
                }
                else
                {
                    oResult += EnableControl("ebReschedByUsageValue", false);
                }

                // The title is changed only when updating; a new schedule keeps whatever title the
                // page sets itself.
                CreateScheduledMaintenance oPage = Page as CreateScheduledMaintenance;
                if (bUpdateExisting)
                {
                     oPage.HeaderTitle = "Update Maintenance Schedule"; 
                }
            }

            // Base loading runs after the controls above are configured, and its result is added
            // to theirs.
            oResult += base.InitialLoad();

            return oResult;
        }

        /// <summary>
        /// Creates the schedule with WorkdaysOnly true and registers it under m_MaintSched; the
        /// later handlers read the schedule from here rather than creating their own.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result oResult = base.SetDefaultValues();

            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)NewComponent("Welririx.AssetManagement.UnitMaintenanceSchedule");
            if (oSchedule != null)
            {
                oSchedule.WorkdaysOnly = true;
                CompList.Add(oSchedule, m_MaintSched);
            }

            return oResult;
        }


        /// <summary>
        /// Removes this applet's two state keys before the base cleanup runs.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            ClearStateValue("updateExisting");
            ClearStateValue("ShowSavedPage");
            base.CleanUpStateSettings();
        }

        /// <summary>
        /// A new asset type clears the activity field, and the usage field is then handled in one
        /// of three cases: system types defer to IsUsageEquipmentAsset, other types are enabled
        /// only if they carry a "Usage" attribute, and otherwise the field is reset to "0.00" and
        /// disabled.
        /// </summary>
        public Result OnAssetTypeSelect()
        {
            Result result = Result.Success;

            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);

            // A previously chosen activity may not be allowed for the new type, so it is cleared.
            result += SetControlValue("ebActivity", "");

            int iType = oSchedule.AssetType.AssetType;
            IAssetType oAssetType = NewComponent<IAssetType>();
            oAssetType.AssetType = iType;
            if (oAssetType.IsSystemType())
            {
                if (this.IsUsageEquipmentAsset(iType))
                {
                    result += EnableControl("ebReschedByUsageValue", true);
                }
                else
                {
                    // Unlike InitialLoad, disabling here also resets the value so a stale usage
                    // interval is not saved.
                    result += SetControlValue("ebReschedByUsageValue", "0.00");
                    result += EnableControl("ebReschedByUsageValue", false);
                }
            }
            else if (oAssetType.HasAttribute("Usage"))
            {
                result += EnableControl("ebReschedByUsageValue", true);
            }
            else
            {
                result += SetControlValue("ebReschedByUsageValue", "0.00");
                result += EnableControl("ebReschedByUsageValue", false);
            }

            return result;
        }

        /// <summary>
        /// Saving stops quietly when validation fails; each failing rule adds its own message to
        /// the page, and the view changes only after a successful commit.
        /// </summary>
        public Result OnSave()
        {
            Result result = Result.Success;

            // The && means ValidStandardWorkOrder runs, and shows its messages, only after the
            // page controls pass.
            bool bValid = ValidatePageControls() && ValidStandardWorkOrder();

            if (bValid)
            {
                result = ValidateChildApplets();
                // Requiring Success severity as well as IsSuccess means warnings from child
                // applets also block the save.
                if (result.IsSuccess && result.Severity == ResultSeverity.Success)
                {
                    // Tracks rule failures; each failing check clears it and adds a message, but
                    // checking continues so the user sees every problem at once.
                    bool bTmp = true;
                    bool bUpdateExisting = (bool)GetStateValue("updateExisting");
                    IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);

                    // After the rule checks, this transaction ends in a commit after a successful
                    // Add or Update, or in a rollback, always under the same name "SaveMS".
                    result += oSchedule.BeginTransaction("SaveMS");

                    // With neither weekdays nor weekends allowed, no day could qualify.
                    if (!oSchedule.ValidOnWeekday && !oSchedule.ValidOnWeekend)
                    {
                        bTmp = false;
                        CmdSetValidationMsg oValidMsg = new CmdSetValidationMsg("GroupBox1", "At least one of Weekend or Weekday must be selected.");
                        Page.AddCommand(oValidMsg);
                    }

                    // At least one interval must be non-zero; for example, TimeInterval 30 with
                    // UsageInterval 0 passes.
                    if (oSchedule.TimeInterval == 0 && oSchedule.UsageInterval == 0)
                    {
                        bTmp = false;
                        CmdSetValidationMsg oValidMsg = new CmdSetValidationMsg("ebInterval", "Either time interval or usage schedule must be entered.");
                        Page.AddCommand(oValidMsg);
                    }

                    // A usage-based interval cannot be combined with rescheduling by scheduler
                    // date; LoadLocalString replaces the ID in ErrMsgId with the localized text.
                    if (oSchedule.UsageInterval > 0 && oSchedule.RescheduleMethod == RescheduleBy.SchedulerDate)
                    {
                        bTmp = false;
                        string ErrMsgId = "UseCompletionWithUsage";
                        LoadLocalString(ref ErrMsgId, ErrMsgId);
                        result += SetValidationMessage("ddbResched", ErrMsgId);
                    }

                    // Loads the asset types linked to the chosen activity; when the load fails or
                    // returns none, no asset type restriction is applied.
                    IActivityAssetTypeCollection oAATs = (IActivityAssetTypeCollection)NewComponent("Welririx.WorkManagement.ActivityAssetTypeCollection");
                    oAATs.Activity = oSchedule.Activity.ActivityDefinitionKey;
                    result += oAATs.Load();

                    bool bFound;
                    if (result.IsSuccess && oAATs.Count > 0)
                    {
                        bFound = false;
                        foreach (IActivityAssetType oAAT in oAATs)
                        {
                            if (oAAT.AssetType.AssetType == oSchedule.AssetType.AssetType)
                            {
                                bFound = true;
                                break;
                            }
                        }

                        if (!bFound)
                        {
                            bTmp = false;
                            CmdSetValidationMsg oValidMsg = new CmdSetValidationMsg("ebActivity", "This activity is not valid for the type of asset specified.");
                            Page.AddCommand(oValidMsg);
                        }
                    }

                    // The planned quantity check runs only when every earlier rule passed.
                    if (result.IsSuccess)
                    {
                        if (bTmp)
                        {


                            IMilestone oMS;

                            // A new Milestone serves as the fallback when the activity has no
                            // milestone with order 1; its key then decides whether the constraint
                            // check runs.
                            oMS = (IMilestone)NewComponent("Welririx.WorkManagement.Milestone");
                            foreach (IMilestone oMS2 in oSchedule.Activity.Milestones)
                            {
                                if (oMS2.MilestoneOrder == 1)
                                {
                                    oMS = oMS2;
                                    break;
                                }
                            }

                            // Only a first milestone with a key above 1 is checked; if its
                            // workflow requires production units, the planned quantity must be
                            // greater than zero.
                            if (oMS.MilestoneKey > 1)
                            {
                                bool bPlannedUnitsRequired;
                                result += ActivityCheckConstraint(oMS, out bPlannedUnitsRequired);
                                if (bPlannedUnitsRequired && oSchedule.PlannedQuantity <= 0)
                                {
                                    bTmp = false;
                                    string ErrMsgId = "PlannedQtyRequired";
                                    result += LoadLocalString(ref ErrMsgId, ErrMsgId);
                                    result += SetValidationMessage("ebPlannedQty", ErrMsgId);
                                }
                            }
                        }
                    }

                    // Only day and month are compared, so 15 March to 15 March of any years is
                    // rejected, unless the from date is still the null default.
                    if (oSchedule.CycleToMonthDay.Day == oSchedule.CycleFromMonthDay.Day && oSchedule.CycleToMonthDay.Month == oSchedule.CycleFromMonthDay.Month && oSchedule.CycleFromMonthDay != Welririx.Core.Business.NullDefault.DateTimeDefault)
                    {
                        bTmp = false;
                        string ErrMsgId = "CycleFromCycleTo";
                        result += LoadLocalString(ref ErrMsgId, ErrMsgId);
                        result += SetValidationMessage("ebCycleFrom", ErrMsgId);
                    }

                    // A from date without a to date is rejected; a to date without a from date is
                    // not checked here.
                    if (oSchedule.CycleFromMonthDay != Welririx.Core.Business.NullDefault.DateTimeDefault && oSchedule.CycleToMonthDay == Welririx.Core.Business.NullDefault.DateTimeDefault)
                    {
                        bTmp = false;
                        string ErrMsgId = "CycleToNull";
                        result += LoadLocalString(ref ErrMsgId, ErrMsgId);
                        result += SetValidationMessage("ebCycleTo", ErrMsgId);
                    }

                    // Add or Update runs only when nothing failed, so a new schedule is never
                    // written with a rule message still showing.
                    if (result.IsSuccess && bTmp != false)
                    {
                        try
                        {
                            if (bUpdateExisting)
                            {
                                result += oSchedule.Update();
                            }
                            else
                            {
                                result += oSchedule.Add();
                            }

                            if (result.IsSuccess)
                            {
                                result += oSchedule.CommitTransaction("SaveMS");
                            }
                            else
                            {
                                result += oSchedule.RollBackTransaction("SaveMS");
                            }
                        }
                        catch
                        {
                            // Rolls back before rethrowing, so an exception from Add, Update or
                            // commit does not leave the transaction open.
                            result += oSchedule.RollBackTransaction("SaveMS");
                            throw;
                        }
                    }
                    else
                    {
                        result += oSchedule.RollBackTransaction("SaveMS");
                    }

                    // After a committed save, ShowSavedPage chooses between the confirmation page
                    // and closing the view.
                    if (result.IsSuccess)
                    {
                        if (bTmp)
                        {
                            if ((bool)GetStateValue("ShowSavedPage"))
                                result += SetViewPage(PagePath + "/ScheduledMaintenance/AfterSaveSchedMaint.aspx");
                            else
                                CloseView(true);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up the "ProductionUnits" workflow item for the milestone; the flag is true only
        /// when the load succeeds with data and its CreateOption is
        /// "CreateProductionUnitsRequired", and the load result is returned so the caller can add
        /// it to its own.
        /// </summary>
        public Result ActivityCheckConstraint(IMilestone oMS, out bool bPlannedUnitsRequired)
        {
            Result result = Result.Success;
            IActivityWorkFlow oAWF;

            // Set first so the flag stays false when the load fails or finds nothing.
            bPlannedUnitsRequired = false;

            oAWF = (IActivityWorkFlow)NewComponent("Welririx.WorkManagement.ActivityWorkFlow");
            oAWF.Milestone = oMS.MilestoneKey;
            oAWF.WorkFlowItem = "ProductionUnits";
            result += oAWF.LoadByKey();

            if(result.IsSuccess && !result.IsNoDataFound && oAWF.CreateOption == "CreateProductionUnitsRequired") 
            {
                bPlannedUnitsRequired = true;
            }
            return result;
        }

        public Result FinishRule()
        {
            return CloseView(true);
        }
        /// <summary>
        /// Opens the info viewer for the current schedule key; OnCloseViewer just returns success,
        /// so nothing is refreshed when the viewer closes.
        /// </summary>
        public Result OnOpenViewer()
        {
            Result result = Result.Success;
            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);

            result += CallChildApplet("Welririx.AssetManagement.ScheduledMaintenanceInfoViewerApplet", new EventDelegate(OnCloseViewer), oSchedule.UnitScheduleKey);
            return result;
        }
        public Result OnCloseViewer(params object[] objs)
        {
            return Result.Success;
        }

        /// <summary>
        /// Scans every cell of every selected row; a cell counts when its column has an ID and is
        /// bound to "ActivityCode", and the last match wins, so the result is empty when nothing
        /// matches.
        /// </summary>
        public string GetSelectActCode(GridState Grid)
        {
            string sRet = "";

            if (Grid.SelectedRows.Count > 0)
            {
                foreach (GridState.GridRow row in Grid.SelectedRows)
                {
                    foreach (GridState.GridCell Cell in row.Cells)
                    {
                        if (Cell.Column.ID != null)
                        {
                            if (Cell.Column.Bind.CompareTo("ActivityCode") == 0)
                            {
                                sRet = Cell.Value.ToString();
                            }
                        }
                    }
                }
            }

            return sRet;
        }

        /// <summary>
        /// Callback for the activity code popup: reads the first selected row of the returned grid,
        /// loads the activity definition by key and copies its production defaults into the
        /// schedule and controls.
        /// </summary>
        public Result OnSelectActCode(params object[] obj)
        {
            string ActivityDefinitionKey = "";
            Result oResult = Result.Success;

            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);

            if (obj.Length > 0 && obj[0] is GridState)
            {
                GridState Grid = (GridState)obj[0];
                string ActCode = Grid.SelectedRows[0].Cells["ActivityCode"].Value.ToString();
                ActivityDefinitionKey = Grid.SelectedRows[0].Cells["ActivityDefinitionKey"].Value.ToString();
                // Convert.ToInt32 throws a FormatException on a non-numeric key; keys of 1 or less
                // are ignored.
                if (Convert.ToInt32(ActivityDefinitionKey) > 1)
                {
                    IActivityDefinition oAD;
                    oAD = (IActivityDefinition)NewComponent("Welririx.WorkManagement.ActivityDefinition");

                    oAD.ActivityDefinitionKey = Convert.ToInt32(ActivityDefinitionKey);
                    oResult = oAD.LoadByKey();

                    if (oResult.IsSuccess)
                    {
                        oSchedule.Activity = oAD;
                        // Planned quantity falls back to 1 when there is no positive daily
                        // average; for example, an average of 0 gives 1 and 12.5 gives 12.5.
                        if (oAD.AverageDailyProduction > 0)
                            oSchedule.PlannedQuantity = oAD.AverageDailyProduction;
                        else
                            oSchedule.PlannedQuantity = 1;
                        SetControlValueContaining("ebProductionUOM", oAD.AverageDailyProductionUnit.Code);
                        SetControlValueContaining("ebStandardWorkOrder", oAD.StandardWorkOrder.Name);

              
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// The popup's choice comes back through OnSelectActCode.
        /// </summary>
        public Result OnPopActCode()
        {
            Result oResult = Result.Success;

            oResult = CallChildApplet("Welririx.AssetManagement.ActCodePopupApplet", new EventDelegate(OnSelectActCode));

            return oResult;
        }

        /// <summary>
        /// The six listed type numbers always return false; any other type asks DoesSupportUsage.
        /// </summary>
        bool IsUsageEquipmentAsset(int iAssetType)
        {
            bool bRet = false;

            if (iAssetType == 115 ||
                iAssetType == 114 ||
                iAssetType == 117 ||
                iAssetType == 116 ||
                iAssetType == 119 ||
                iAssetType == 118)
                bRet = false;
            else
            {
                IAssetType oAssetType = NewComponent<IAssetType>();
                oAssetType.AssetType = iAssetType;
                if (oAssetType.DoesSupportUsage())
                    bRet = true;
                else
                    bRet = false;
            }

            return bRet;
        }

        public Result OnActivityDefnPopup()
        {
            Result oResult = Result.Success;

            // The value of the control that raised the event is passed to the popup as its
            // argument.
            string sValue = (string)GetControlValue(VContext.SourceID);
            oResult = CallChildApplet("Welririx.WorkManagement.ActivityDefnPopupApplet", new EventDelegate(OnActvityDefnPopupClosed), sValue);

            return oResult;
        }


        /// <summary>
        /// Treats the first returned value as an activity code and loads it by ID; this fills the
        /// activity, unit and work order controls and the planned quantity, while the schedule's
        /// Activity itself is not assigned here.
        /// </summary>
        public Result OnActvityDefnPopupClosed(params object[] val)
        {
            Result oResult = Result.Success;
            IUnitMaintenanceSchedule oSchedule = (IUnitMaintenanceSchedule)CompList.GetByID(m_MaintSched);

            string sKey = "";

            if (val != null && val.Length > 0)
            {
                sKey = val[0].ToString();
                if (oResult.IsSuccess)
                {
                    IActivityDefinition oAF = (IActivityDefinition)NewComponent("Welririx.WorkManagement.ActivityDefinition");
                    oAF.ActivityCode = sKey;
                    oResult = oAF.LoadByID();

                    if (oResult.IsSuccess)
                    {
                        SetControlValueContaining("ebActivity", oAF.ActivityCode);
                        // Same fallback as OnSelectActCode: the daily average if positive,
                        // otherwise 1.
                        if (oAF.AverageDailyProduction > 0)
                            oSchedule.PlannedQuantity = oAF.AverageDailyProduction;
                        else
                            oSchedule.PlannedQuantity = 1;
                        SetControlValueContaining("ebProductionUOM", oAF.AverageDailyProductionUnit.Code);
                        SetControlValueContaining("ebStandardWorkOrder", oAF.StandardWorkOrder.Name);
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// The popup needs an activity code to list work orders; without one, a localized message
        /// is attached to the work order field instead.
        /// </summary>
        public Result OnStandardWorkOrderPopup() 
        {
            Result oResult = Result.Success;

            string sActivityCode = (string)GetControlValContaining("ebActivity");
            string sStandardWorkOrder = (string)GetControlValContaining("ebStandardWorkOrder");

            if (sActivityCode != null && sActivityCode.Length > 0)
            {
                oResult = CallChildApplet("Welririx.WorkManagement.StandardWorkOrderPopupApplet", new EventDelegate(OnStandardWorkOrderPopupClosed), sStandardWorkOrder, sActivityCode);
            }
            else
            {
                // Validation messages target the decorated control name, not the short ID.
                string fieldName    = GetDecoratedName("ebStandardWorkOrder");

                string ErrMsg       = Welririx.Core.Business.NullDefault.StringDefault;
                oResult += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref ErrMsg, this, _errMsgIdCannotBeSelected);

                Page.AddCommand(new Welririx.UI.Web.Controls.CmdSetValidationMsg(fieldName, ErrMsg));
            }

            return oResult;
        }

        /// <summary>
        /// Expects the key as an int in the first slot and the name in the second; only the name is
        /// written into the field.
        /// </summary>
        public Result OnStandardWorkOrderPopupClosed(params object[] parameters)
        {
            Result oResult = Result.Success;

            if (parameters != null && parameters.Length > 0)
            {
                int key = (int)parameters[0];
                string name = parameters[1].ToString();

                string fieldName = GetDecoratedName("ebStandardWorkOrder");
                oResult += SetControlValue(fieldName, name);
            }

            return oResult;
        }

        /// <summary>
        /// An empty work order field counts as valid; otherwise the work order is loaded by name,
        /// then checked against the current activity code, and each failure adds its own message
        /// and returns false.
        /// </summary>
        private bool ValidStandardWorkOrder()
        {
            Result oResult = Result.Success;

            bool valid = true;

            string standWorkOrderDecField = GetDecoratedName("ebStandardWorkOrder");
            string standWorkOrderActDecField = GetDecoratedName("ebActivity");
            string standWorkOrderFieldValue = GetControlValueContaining("ebStandardWorkOrder").ToString();
            string standWorkOrderActFieldValue = GetControlValueContaining("ebActivity").ToString();

            if (standWorkOrderFieldValue != null && standWorkOrderFieldValue.Length > 0)
            {
                Welririx.WorkManagement.IStandardWorkOrder stanWorkOrder = (Welririx.WorkManagement.IStandardWorkOrder)NewComponent("Welririx.WorkManagement.StandardWorkOrder", CurrentUser);
                stanWorkOrder.Name = standWorkOrderFieldValue;

                oResult = stanWorkOrder.LoadByID();

                // No data found is treated as an invalid work order even though the load itself
                // succeeded.
                if (oResult.IsSuccess && !oResult.IsNoDataFound)
                {
                    if (stanWorkOrder.ValidActivity(standWorkOrderActFieldValue))
                    {
                        valid = true;
                    }
                    else                   
                    {
                        valid = false;
                        string ErrMsg = Welririx.Core.Business.NullDefault.StringDefault;
                        oResult += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref ErrMsg, this, _errMsgIdNotValidForActivity);
                        Page.AddCommand(new Welririx.UI.Web.Controls.CmdSetValidationMsg(standWorkOrderDecField, ErrMsg));
                    }
                }
                else
                {
                    valid = false;
                    string ErrMsg = Welririx.Core.Business.NullDefault.StringDefault;
                    oResult += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref ErrMsg, this, _errMsgIdSWOInvalid);
                    Page.AddCommand(new Welririx.UI.Web.Controls.CmdSetValidationMsg(standWorkOrderDecField, ErrMsg));
                }
            }

            return valid;
        }
    }
}
