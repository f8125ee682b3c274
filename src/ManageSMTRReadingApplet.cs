using System;
using System.Xml.XPath;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.AssetManagement.Sewer;


namespace Welririx.AssetManagement 
{
    #region  "Summary"
    /// <summary>
    /// <p>
    /// Description:<br/>
    /// ?RenderMeterReading:?Renders meter reading with details.
    /// ?LoadMeterReading:Loads Meter Reading depeding upon asset key and reading key.
    /// ?RenderCorrectedCheckbox: Renders corrected checkbox when ever the evaluated meter reading is having 
    ///  IsCorrected value as true or during edit mode the evaluated meter reading is having IsCorrected value
    ///  as false. It will make the corrected checkbox as disabled otherwise.
    /// ?ValidateReadingDate: Validates whether the dated reading has conflicts with previous or next reading exists in the data store.
    /// ?Validates whether user provides valid reading and reading date value. 
    /// ?ValidateInitialReading: Validates whether user provides initial reading when ever the evaluated meter reading is having initial flag as 
    /// true. 
    /// ?ProcessPreviousReading:Process Previous Reading and shows in UI.
    /// ?IsReadingAndDateModified:Checks whether reading and reading date is modified by comparing Calculate Usage values with reading 
    /// and reading date values.
    /// ?PreCalculateUsage:PreCalculates usage when ever reading or reading date is modified.
    /// ?Shows Initial reading message when ever reading is modified. 
    /// ?CalculateUsage:Calculates Usage and prompts for rolled over value to user if meter is rolled over. 
    /// ?ShowUsage:Calculates Usage and renders in UI.
    /// ?Prompt user when billabe usage and usage values are different.
    /// ?CheckFailure:User defined function displays error message when ever CRUD operation fails. 
    /// ?InsertMeterReading: Insert Meter Reading.
    /// ?UpdateMeterReading:Updates Meter Reading.
    /// ?SaveMeterReading:Saves Meter Reading.
    /// ?ShowBillableUsage:Renders Billable Usage.
    /// ?OnClickCalculateUsage:Calculates Usage when ever user clicks on Calculate Usage button.
    /// ?OnClickMeterReadingRecordZero:Sets zero reading and ticks record zero reading checkbox when user clicks
    /// record zero reading button.
    /// ?OnClickMeterReadingBillZero:Sets reading is billable usage to zero when user clicks billZero checkbox.
    /// ?OnClickMeterReadingFinal:Unticks Initial checkbox when user clicks final checkbox.
    /// ?OnClickMeterReadingInitial:Unticks final checkbox and resets usage when user clicks intial checkbox.
    /// ?OnClickMeterReadingSave:Save meter reading when user clicks on Save button.
    /// ?OnOpenMeterReaderCode:Opens metter reader code popup.
    /// ?ComponentIsNull:Error when component is null.
    /// ?NOMeterReading:Error when meter reading failed to load.
    /// ?FAILOperation:Error when meter reading opration fails.
    /// ?SetNoOfDecimals: Sets no of decimal places for decimal type controls.
    /// ?GetFormControlValue(P_CONTROLNAME, ref DOUBLE):To get control value by passing contol name.
    /// ?GetFormControlValue(P_CONTROLNAME, ref DATETIME):To get control value by passing contol name.
    /// ?NOPreviousReadingCalculateUsage:Error when previous readings does not exist.
    /// ?NOPreviousReadingSave:Error when previous readings does not exist.
    /// ?Save and Calculate Usage confirmation dialogs.
    /// ?CalculateDailyAverage:Calculates and displays daily average usage.
    /// 
    /// </p>
    /// </summary>
    #endregion
    public class ManageSMTRReadingApplet : ChildVisualApplet
    {
        #region "Private Variables"

        //Compoents used in Meter Reading
        private const string m_SEWER_METER_READING = "MeterReading";
        private const string m_SEWER_METER_READINGMoniker = "Welririx.AssetManagement.Sewer.MeterReading";
        private const string m_SEWER_METER_READINGPage = "ManageSMTRReading.aspx";

        //ASPX Page Variables
        private const string m_EBReading = "ebReading";
        private const string m_EBPreviousReading = "ebPreviousReading";
        private const string m_EBUsage = "ebUsage";
        private const string m_EBPreviousUsage = "ebPreviousUsage";
        private const string m_EBBillableUsage = "ebBillableUsage";
        private const string m_EBPreviousBillableUsage = "ebPreviousBillableUsage";
        private const string m_EBReadingDateTime = "ebReadingDateTime";
        private const string m_EBPreviousReadingDateTime = "ebPreviousReadingDT";
        private const string m_EBReading_CalculateUsage = "ebReading_CalculateUsage";
        private const string m_EBReadingDateTime_CalculateUsage = "ebReadingDateTime_CalculateUsage";

        private const string m_CBBillZero = "cbBillZeroUsage";
        private const string m_CBFinal = "cbIsFinal";
        private const string m_CBIntial = "cbIsInitial";
        private const string m_CBZeroReading = "cbRecordZeroReading";
        private const string m_CBCorrected = "cbIsCorrected";
       
        protected int m_WorkOrderNumber = 1;
        protected int m_ServiceRequestNumber = 1;

        #endregion

        #region Overrides

        /// <summary>
        /// Gets a string representing the full URL.
        /// </summary>
        /// <value>The complete URL</value> 
        protected override string PageUrl
        {
            get { return base.PagePath + "/" + m_SEWER_METER_READINGPage; }
        }

        /// <summary>
        /// Called when retriving the state from an HttpSession Cache instance.
        /// </summary>
        /// <returns>Result</returns>
        protected override Result RetrieveStateSettings()
        {
            Result l_result = base.RetrieveStateSettings();
            m_WorkOrderNumber = GetStateValue<int>("_WorkOrder");
            m_ServiceRequestNumber = GetStateValue<int>("_ServiceRequest");
            return l_result;
        }

        /// <summary>
        /// Called when committing the state to an HttpSession Cache instance.
        /// </summary>
        /// <param name="final"></param>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
            //Save work order and service request numbers
            SaveStateValue("_WorkOrder", m_WorkOrderNumber);
            SaveStateValue("_ServiceRequest", m_ServiceRequestNumber);
        }

         /// <summary>
        /// Called when cleaning up the state setting instance.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            ClearStateValue("AssetKey");
            ClearStateValue("ReadingKey");
            ClearStateValue("InitialFlag");
            ClearStateValue("RollOverDisplayedBySave");
            ClearStateValue("_WorkOrder");
            ClearStateValue("_ServiceRequest");
            base.CleanUpStateSettings();
        }

        /// <summary>
        /// Called to set the default values.
        /// </summary>
        /// <returns>Result</returns>
        protected override Result SetDefaultValues()
        {
            Result l_result = Result.Success; 
            l_result += base.SetDefaultValues(); 

            if (l_result.IsSuccess)
            {
                IMeterReading l_MeterReading = NewComponent(m_SEWER_METER_READINGMoniker, CurrentUser) as IMeterReading;
                if (l_MeterReading != null)
                {
                    CompList.Add(l_MeterReading, m_SEWER_METER_READING);
                }
            }

            return l_result;
        }
       
        #endregion

        #region Init View

        /// <summary>
        /// This method is used to initialise the view.
        /// </summary>
        /// <param name="p_AssetKey"></param>
        /// <param name="p_ReadingKey"></param>
        /// <param name="WOKey"></param>
        /// <param name="SRKey"></param>
        /// <returns>Result</returns>
        public Result InitView(int p_AssetKey, int p_ReadingKey, int WOKey, int SRKey)
        {
            m_WorkOrderNumber = WOKey;
            m_ServiceRequestNumber = SRKey;
            return InitView(p_AssetKey, p_ReadingKey);
        }

        public Result InitView(int p_AssetKey, int p_ReadingKey)
        {
            Result l_Result = Result.Success;
            SaveStateValue("AssetKey", p_AssetKey);
            SaveStateValue("ReadingKey", p_ReadingKey);

            //Open manage meter reading form with specified asset with reading
            l_Result += OpenModalWindow(PageUrl, 630, 536, "Sewer Meter Reading");
            return l_Result;    
        }

        /// <summary>
        /// Loads initial details on the MeterReading.
        /// </summary>
        /// <returns>Result</returns>
        protected override Result InitialLoad()
        {
            Result l_result = Result.Success;

            l_result += base.InitialLoad();

            if (l_result.IsSuccess)
            { 
                int l_intAssetKey = Converter.CastToInt(GetStateValue("AssetKey"));
                int l_intReadingKey = Converter.CastToInt(GetStateValue("ReadingKey"));

                //This flag is used to determine whether the meter reading view is called by 
                //CalculateUsage Button(FALSE)or by SAVE Button(TRUE)
                SaveStateValue("InitialFlag", "false");

                //This flag is used to determine whether Show usage method is renedered by
                //Save button or not. It is used to prevent multiple rendering of the Showusage
                //meters when Save button is pressed.
                SaveStateValue("RollOverDisplayedBySave", "false");

                l_result += LoadMeterReading(l_intAssetKey, l_intReadingKey);
            }

            if (l_result.IsSuccess)
            {
                l_result += RenderMeterReading();
            }

            return l_result;
        }

        #endregion


        #region Event Handlers

        #region Form Events - button and checkbox events

        /// <summary>
        /// PreSaveMeterReadingClose:-  This functions saves Meter Reading when user answers NO to previous reading does not exists.
        /// </summary>
        /// <param name="p_ButtonPressed">Button pressed on MessageBox.</param>
        /// <returns>Result</returns>
        public Result OnPreSaveMeterReadingClose(params object[] p_ButtonPressed)
        {
            Result l_result = Result.Success;

            if (p_ButtonPressed != null)
            {
                bool p_CloseMessageBox = Converter.StringToBoolean(Converter.CastToString(p_ButtonPressed[0]));

                if (p_CloseMessageBox)
                {
                    l_result += SaveMeterReading();
                }
            }

            return l_result;
        }

        /// <summary>
        /// BillableUsageConfirmationClose:- This function updates or inserts meter reading based upon reading key.
        /// If reading key is other than 1, this function will update the meter reading and if reading key is 1
        /// this function will insert the Meter reading.
        /// </summary>
        /// <param name="p_ButtonPressed">Button pressed on MessageBox.</param>
        /// <returns>Result</returns>
        public Result OnBillableUsageConfirmationClose(params object[] p_ButtonPressed)
        {
            Result l_result = Result.Success;

            if (p_ButtonPressed != null)
            {
                bool p_CloseMessageBox = Converter.StringToBoolean(Converter.CastToString(p_ButtonPressed[0]));

                if (p_CloseMessageBox)
                {
                    int l_intReadingKey = Converter.CastToInt(GetStateValue("ReadingKey"));
                    // This follows the same rule as SaveMeterReading: a key above 1 updates, and
                    // anything else inserts.
                    if (l_intReadingKey > 1)
                    {
                        l_result += UpdateMeterReading();
                    }
                    else
                    {
                        l_result += InsertMeterReading();
                    }
                }
            }

            return l_result;
        }

        /// <summary>
        /// MeterReadingBillZero:- This function sets zero billable usage and ticks the Record Zero billing
        /// checkbox when user clicks on it.
        /// </summary>
        /// <returns>Result</returns>
        public Result OnClickMeterReadingBillZero()
        {
            Result l_result = Result.Success;

            l_result += SetControlValue(GetDecoratedName(m_EBBillableUsage),
                Converter.CastToString(NullDefault.DoubleDefault));
            l_result += SetControlValue(GetDecoratedName(m_CBBillZero), true);

            return l_result;
        }

        /// <summary>
        /// This function validates Reading date and previous reading exist or not, 
        /// and renders Calculate Usage method when ever user clicks Calculate Usage button.
        /// </summary>
        /// <returns>Result</returns>
        public Result OnClickCalculateUsage()
        {
            Result l_result = Result.Success;
            // Calculate never saves: its click clears the flag a refused Save left set.
            if (this.VContext.SourceID.Equals("lblCalculateUsage"))
            {
                SaveStateValue("RollOverDisplayedBySave", "false");
            }

            //Validate Reading date if reading key is greater than 0.
            int l_readingKey = Converter.CastToInt(GetStateValue("ReadingKey"));
            // Date conflicts are checked against other readings only when a key exists. A reading
            // key of 0 skips the check.
            if (l_readingKey > 0)
            {
                l_result += ValidateReadingDate();
            }
               
            if (l_result.IsSuccess)
            {
                //Validate user provides initial reading and reading date.
                l_result += ValidateInitialReading();
                
                if (l_result.IsSuccess)
                {
                    bool l_PreviousReadingExists = false;

                    l_result += IsPreviousReadingExist(out l_PreviousReadingExists);
                    if (l_result.IsSuccess)
                    {
                        if (l_PreviousReadingExists)
                        {
                            //To display usage            
                            l_result += PreCalculateUsage();
                        }
                        else
                        {
                            l_result += DisplayNoUsageCalculateMessage();
                        }
                    }
                }
            }
            
            return l_result;
        }

        /// <summary>
        /// PreCalculateUsage:- This function checks reading and reading date modified or not. 
        /// If any one of the reading and reading date is modifed then calculate usage function is
        /// called otherwise SaveMeterReading method is called.
        /// </summary>
        /// <returns>Result</returns>
        public Result PreCalculateUsage()
        {
            Result l_result = Result.Success;

            // When nothing changed since the last calculation, usage is not recomputed and the
            // save path runs directly. SaveMeterReading still does nothing unless the Save button
            // started this pass.
            if (IsReadingAndDateModified())
            {
                DateTime p_ReadingDate = NullDefault.DateTimeDefault;
                l_result += GetFormControlValue(m_EBReadingDateTime, ref p_ReadingDate);
                int p_AssetKey = Converter.CastToInt(GetStateValue("AssetKey"));
                l_result += ProcessPreviousReading(p_AssetKey, p_ReadingDate);

                //Calculate usage if reading and reading date is modified
                if (l_result.IsSuccess)
                {
                    l_result += CalculateUsage();
                }
            }
            else
            {
                //Save Meter reading if reading and reading date is not modified
                l_result += SaveMeterReading();
            }
            
            return l_result;
        }

     
        /// <summary>
        /// MeterReadingInitial:-This function unticks Final checkbox when ever user clicks on 
        /// Initial checkbox. Initial checkbox and final checkboxes are mutually exclusive.
        /// </summary>
        /// <returns>Result</returns>
        public Result OnClickMeterReadingInitial()
        {
            Result l_result = Result.Success;
            bool p_Is_Final = NullDefault.BoolDefault;

            //Unticks Final Usage checkbox
            l_result += GetFormControlValue(m_CBFinal, ref p_Is_Final);
            if (l_result.IsSuccess)
            {
                if (p_Is_Final)
                {
                    l_result += SetControlValue(GetDecoratedName(m_CBFinal),
                        Converter.CastToString(NullDefault.BoolDefault));
                }
            }

            //Reset Usage and Billable usage when control is checked to avoid past/non-relevant usage value of previous meter
            l_result += SetControlValue(GetDecoratedName(m_EBUsage),
                Converter.CastToString(NullDefault.DoubleDefault));
            l_result += SetControlValue(GetDecoratedName(m_EBBillableUsage),
                Converter.CastToString(NullDefault.DoubleDefault));

            //Set flag to know intial is true
            SaveStateValue("InitialFlag", "true");
            
            return l_result;
        }

        /// <summary>
        /// MeterReadingFinal:-This function unticks Initial checkbox when ever user clicks on 
        /// Final checkbox. Initial checkbox and final checkboxes are mutually exclusive.
        /// </summary>
        /// <returns>Result</returns>
        public Result OnClickMeterReadingFinal()
        {
            Result l_result = Result.Success;

            bool p_Is_Intial = NullDefault.BoolDefault;
            //Unticks Intial Usage checkbox
            l_result += GetFormControlValue(m_CBIntial, ref p_Is_Intial);
            if (l_result.IsSuccess)
            {
                if (p_Is_Intial)
                {
                    l_result += SetControlValue(GetDecoratedName(m_CBIntial),
                        Converter.CastToString(NullDefault.BoolDefault));
                }
            }

            return l_result;
        }

        /// <summary>
        /// MeterReadingRecordZero:- This function makes zero reading and ticks the record zero reading checkbox
        /// to allow user to proceed with zero reading.
        /// </summary>
        /// <returns>Result</returns>
        public Result OnClickMeterReadingRecordZero()
        {
            Result l_result = Result.Success;

            l_result += SetControlValue(GetDecoratedName(m_EBReading),
                Converter.CastToString(NullDefault.DoubleDefault));
            l_result += SetControlValue(GetDecoratedName(m_CBZeroReading), true);
            l_result += SetControlValue(GetDecoratedName(m_EBReading_CalculateUsage),
                Converter.CastToString(NullDefault.DoubleDefault));

            return l_result;
        }

        /// <summary>
        /// MeterReadingSave:-This function saves the meter reading when ever user clicks on 
        /// Save button. To make sure to call the ShowUsage once, reading rollover is not validated
        /// and Calculate Usage method is called.
        /// </summary>
        /// <returns>Result</returns>
        public Result OnClickMeterReadingSave()
        {
            Result l_result = Result.Success;

            if (ValidatePageControls())
            {
                //This flag makes to know whether ShowUsage has been called from save. If this flag 
                //is true, do not calls ShowUsage method when save button is clicked. 
                //It avoids multiple display of Roll Over warning.
                SaveStateValue("RollOverDisplayedBySave", "true");
                l_result += OnClickCalculateUsage();
            }

            return l_result;
        }

        /// <summary>
        /// RolloverConfirmationClose:-This function calls whether user confirms for meter is rolled over?
        /// User clicks Yes, Usage is calculated as Meter is rolled over. User Clicks No, Usage is calculated 
        /// when consider meter is not rolled over.
        /// </summary>
        /// <param name="p_ButtonPressed">Button pressed on messagebox.</param>
        /// <returns>Result</returns>
        public Result OnRolloverConfirmationClose(params object[] p_ButtonPressed)
        {
            Result l_result = Result.Success;

            if (p_ButtonPressed != null)
            {
                bool p_CloseMessageBox = Converter.StringToBoolean(Converter.CastToString(p_ButtonPressed[0]));
                // Yes recalculates usage as a rollover, and No recalculates without one. ShowUsage
                // already computes the daily average and saves, so the same two steps below run a
                // second time. The second save is stopped by the flag already having been cleared.
                l_result += ShowUsage(p_CloseMessageBox);
                if (l_result.IsSuccess)
                {
                    l_result += CalculateDailyAverage();
                    if (l_result.IsSuccess)
                    {
                        l_result += SaveMeterReading();
                    }
                }
            }

            return l_result;
        }

        /// <summary>
        /// OnMeterReaderCode:- This function opens Meter ReaderCode popup to select code.
        /// </summary>
        /// <returns>Result</returns>
        public Result OnOpenMeterReaderCode()
        {
            Result l_result = Result.Success;

            //Calling ReaderCode Search Applet 
            l_result += CallChildApplet("Welririx.AssetManagement.MeterReaderCodePopUpApplet",
                        new Welririx.UI.Web.Events.EventDelegate(OnSewerReaderPopUpClose), new object[] { "Sewer" });

            return l_result;
        }

        /// <summary>
        /// Loads the returned GridRow selection of a PopUp Applet.
        /// </summary>
        /// <param name="p_GridRowState"></param>
        /// <returns>Result</returns>
        public Result OnSewerReaderPopUpClose(params object[] p_GridRowState)
        {
            Result l_result = Result.Success;

            if ((p_GridRowState != null) && (p_GridRowState.Length > 0))
            {
                GridState l_gridState = p_GridRowState[0] as GridState;

                if (l_gridState != null)
                {
                    // Only the first selected row is used. An empty selection throws here.
                    GridState.GridRow l_Row = l_gridState.SelectedRows[0];

                    string l_ReaderCode = l_Row.Cells.GetByInternalColumnID("Code").Value.ToString();

                    IMeterReading l_MeterReading = CompList.GetByID(m_SEWER_METER_READING) as IMeterReading;

                    if (l_MeterReading != null)
                    {
                        l_MeterReading.ReaderCode.Code = l_ReaderCode;
                    }
                }
            }
            return l_result;
        }

        #endregion
       
        #region User defined functions

        /// <summary>
        /// CheckFailure:- This function handles error message when inserting or updating operation fails.
        /// </summary>
        /// <returns>Result</returns>
        private Result CheckFailure(long p_Code)
        {
            Result l_result = Result.Success;

            // Result code 6011 is shown as the PrimaryKeyVoilation message and 2018 as the
            // RecordChanged message. Any other code is reported as an error.
            if (p_Code == 6011L)
            {
                string l_ValueStr = "PrimaryKeyVoilation";
                l_result += LoadLocalString(ref l_ValueStr, "PrimaryKeyVoilation");
                l_result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Information, l_ValueStr);
            }
            else if (p_Code == 2018L)
            {
                string l_ValueStr = "RecordChanged";
                l_result += LoadLocalString(ref l_ValueStr, "RecordChanged");
                l_result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Information, l_ValueStr);
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.USERMessage, ResultSeverity.Error, l_result.Description);
            }

            return l_result;
        }
        
        /// <summary>
        /// CalculateUsage: This function calculates Meters and prompts user if meter is rolled over. 
        /// This function calls ShowUsage if user confirms meter is not rolled over otherwise prompts user
        /// say whether It is Rolled Over.
        /// </summary>
        /// <returns>Result</returns>
        private Result CalculateUsage()
        {
            Result l_result = Result.Success;
            bool p_RollOver = false;
            bool p_Is_Initial = false;

            l_result += GetFormControlValue(m_CBIntial, ref p_Is_Initial);
            if (l_result.IsSuccess)
            {
                // An Initial reading has no usage to calculate, so it goes straight to save.
                if (!p_Is_Initial)
                {
                    IMeterReading l_MeterReading = CompList.GetByID(m_SEWER_METER_READING) as IMeterReading;
                    if (l_MeterReading != null)
                    {
                        l_result += l_MeterReading.IsRollover(ref p_RollOver);

                        if (l_result.IsSuccess)
                        {
                            // A rollover needs the user's confirmation first. Usage is computed
                            // later in OnRolloverConfirmationClose, not here.
                            if (p_RollOver)
                            {
                                //Initialise ResourceKeys
                                string l_ResourceKeyStr = "IsRollover";

                                l_result += LoadLocalString(ref l_ResourceKeyStr, "IsRollover");

                                if (l_result.IsSuccess)
                                {
                                    //Ask if Usage was Rollover Binary Confirmation
                                    l_result += OpenMessageBox(l_ResourceKeyStr, CmdShowMessageBox.MessageBoxType.OkCancel,
                                        new Welririx.UI.Web.Events.EventDelegate(OnRolloverConfirmationClose), CmdShowMessageBox.MessageBoxButton.Yes);
                                }
                            }
                            else
                            {
                                l_result += ShowUsage(p_RollOver);
                            }
                        }
                    }
                    else
                    {
                        l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                            "Unable to load Meter Reading object in CalculateUsage.");
                    }
                }
                else
                {
                    l_result += SaveMeterReading();
                }
            }

            return l_result;
        }

        /// <summary>
        /// CalculateDailyAverage:- This function displays Calculate Daily Average value in UI after calculate usage.
        /// </summary>
        /// <returns>Result</returns>
        private Result CalculateDailyAverage()
        {
            Result l_result = Result.Success;
            int l_NumberOfDays = NullDefault.IntDefault;
            int l_DailyAverage = NullDefault.IntDefault;

            IMeterReading l_Meter = CompList.GetByID(m_SEWER_METER_READING) as IMeterReading;
            if (l_Meter != null)
            {
                double l_Usage = NullDefault.DoubleDefault;
                DateTime l_ReadingDate = NullDefault.DateTimeDefault;
                DateTime l_PreviousReadingDate = NullDefault.DateTimeDefault;

                l_result += this.GetFormControlValue(m_EBReadingDateTime, ref l_ReadingDate);
                l_result += this.GetFormControlValue(m_EBPreviousReadingDateTime, ref l_PreviousReadingDate);

                if (l_result.IsSuccess)
                {
                    l_Usage = l_Meter.Usage;

                    if (l_result.IsSuccess)
                    {
                        // The day count is worked out only when a previous date is shown.
                        // Otherwise it stays at the default, no average is computed, and the label
                        // still reports the default values.
                        if (DateTime.Compare(l_PreviousReadingDate, NullDefault.DateTimeDefault) != 0)
                        {
                            l_NumberOfDays = l_Meter.DaysBetweenReadings(l_ReadingDate, l_PreviousReadingDate);
                        }
                        if (l_NumberOfDays > NullDefault.IntDefault)
                        {
                            // Return in Display Units of Measure Meter  
                            if ((l_Meter.SewerMeter.UnitType != null) && (l_Meter.SewerMeter.UnitType.Code.Length > 0) && (!l_Meter.SewerMeter.UnitType.Code.Equals(" ")))
                            {
                                // A non-blank unit type scales usage by its LowRegisterMultiplier
                                // before dividing. The cast to int truncates toward zero. For
                                // example, usage 95 with multiplier 1 over 30 days gives 3, not
                                // 3.17.
                                l_DailyAverage = (int)((l_Meter.SewerMeter.UnitType.LowRegisterMultiplier * l_Usage) / l_NumberOfDays);
                            }
                            else
                            {
                                l_DailyAverage = (int)(l_Usage / l_NumberOfDays);
                            }

                        }
                        // UnitType is dereferenced here without the null check used above, so a
                        // missing unit type throws at this point.
                        l_result += this.SetControlValue(GetDecoratedName("lblDailyAverage"), "Daily average usage of " + l_DailyAverage
                            + " " + l_Meter.SewerMeter.UnitType.UnitOfMeasure + " for " + l_NumberOfDays + " days.");
                    }
                }
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                            "CalculateDailyAverage:- Unable to load Meter Reading object.");
            }
            return l_result;
        }

        /// <summary>
        /// CheckEquals:- This function compares Reading and PreCalculate readings and returns 
        /// true if it is equal otherwise false.
        /// </summary>
        /// <param name="p_FirstValue">First value</param>
        /// <param name="p_SecondValue">Second value</param>
        /// <returns>bool</returns>
        private bool CheckEquals(double p_FirstValue, double p_SecondValue)
        {
            //To checks whether values are same
            bool p_IsEquals = false;

            //Compare and return true if values are same
            if ((p_FirstValue >= p_SecondValue) && (p_FirstValue <= p_SecondValue))
            {
                p_IsEquals = true;
            }

            return p_IsEquals;
        }

        /// <summary>
        /// GetFormControlValue:- This function returns form control's value as Double.
        /// </summary>
        /// <param name="p_ControlName">Name of the control.</param>
        /// <param name="p_ControlValue">Value of the control as double.</param>
        /// <returns>Result</returns>
        private Result GetFormControlValue(string p_ControlName, ref double p_ControlValue)
        {
            Result l_result = Result.Success;

            //Get value from EditBox by providing control name.
            object p_value = GetControlValue(GetDecoratedName(p_ControlName));

            if (p_value != null)
            {
                if (Converter.CastToString(p_value).Length > 0)
                {
                     p_ControlValue = Converter.CastToDouble(p_value);
                }
            }
            else
            {
                EditBox editBox = FindControl(GetDecoratedName(p_ControlName)) as EditBox;

                if (editBox != null)
                {
                    // A null value falls back to the EditBox text. Empty text is passed to
                    // CastToDouble as it is.
                    p_ControlValue = Converter.CastToDouble(editBox.Text);
                }
                else
                {
                    l_result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error,
                "GetFormControlValue:- Unable to get " + p_ControlName + " control value.");
                }
             } 
            return l_result;
        }

        /// <summary>
        /// GetFormControlValue:- This function returns form control's value as DateTime.
        /// </summary>
        /// <param name="p_ControlName">Name of the control.</param>
        /// <param name="p_ControlValue">Value of the control as DateTime.</param>
        /// <returns>Result</returns>
        private Result GetFormControlValue(string p_ControlName, ref DateTime p_ControlValue)
        {
            Result l_result = Result.Success;

            //Get value from EditBox by providing control name as string data type.
            object p_value = GetControlValue(GetDecoratedName(p_ControlName));

            if (p_value != null)
            {
                if (Converter.CastToString(p_value).Length > 0)
                {
                    p_ControlValue = Convert.ToDateTime(p_value);
                }
            }
            else
            {
                EditBox editBox = FindControl(GetDecoratedName(p_ControlName)) as EditBox;

                if (editBox != null)
                {
                    // Convert.ToDateTime throws on text it cannot parse, unlike the Result-based
                    // failure below.
                    p_ControlValue = Convert.ToDateTime(editBox.Text);
                }
                else
                {
                    l_result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error,
                "GetFormControlValue:- Unable to get " + p_ControlName + " control value.");
                }
            }

            return l_result;
        }

        /// <summary>
        /// GetFormControlValue:- This function returns form control's value as Boolean.
        /// </summary>
        /// <param name="p_ControlName">Name of the control.</param>
        /// <param name="p_ControlValue">Value of the control as Boolean.</param>
        /// <returns>Result</returns>
        private Result GetFormControlValue(string p_ControlName, ref bool p_ControlValue)
        {
            Result l_result = Result.Success;

            //Get value from checkBox by providing control name as string data type.
            object p_value = GetControlValue(GetDecoratedName(p_ControlName));

            if (p_value != null)
            {
                if (Converter.CastToString(p_value).Length > 0)
                {
                        p_ControlValue = Converter.StringToBoolean(Converter.CastToString(p_value));
                }
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error,
        "GetFormControlValue:- Unable to get " + p_ControlName + " control value.");
            }
            return l_result;
        }
        /// <summary>
        /// GetFormControlValue:- This function returns form control's value as String.
        /// </summary>
        /// <param name="p_ControlName">Name of the control.</param>
        /// <param name="p_ControlValue">Value of the control as String.</param>
        /// <returns>Result</returns>
        private Result GetFormControlValue(string p_ControlName, ref string p_ControlValue)
        {
            Result l_result = Result.Success;

            //Get value from control whose name contains the provided control name.
            object p_value = GetControlValueContaining(p_ControlName);

            if (p_value != null)
            {
                if (Converter.CastToString(p_value).Length > 0)
                {
                    p_ControlValue = Converter.CastToString(p_value);
                }
            }
            else
            {
                EditBox editBox = FindControl(GetDecoratedName(p_ControlName)) as EditBox;
                if (editBox != null)
                {
                    p_ControlValue = editBox.Text;
                }
                else
                {
                    l_result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error,
        "GetFormControlValue:- Unable to get " + p_ControlName + " control value.");
                }
            }
            return l_result;
        }

        /// <summary>
        /// InsertMeterReading:- This function inserts meter reading in database.
        /// </summary>
        /// <returns>Result</returns>
        private Result InsertMeterReading()
        {
            Result l_result = Result.Success;

            IMeterReading l_MeterReading = CompList.GetByID(m_SEWER_METER_READING) as IMeterReading;

            if (l_MeterReading != null)
            {
                //Insert form details in database
                l_result += l_MeterReading.Add(false, false);
                if (l_result.IsSuccess)
                {
                    l_result += CloseModalView();
                }
                else
                {
                    l_result += CheckFailure(l_result.Code);
                }
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                    "InsertMeterReading:- Unable to Load MeterReading Object.");
            }
            return l_result;

        }

        /// <summary>
        /// IsReadingAndDateModified:-This fucntion return true if reading and reading date are modified by comparing Calculate Usage values with 
        /// reading and readind date values otherwise false. 
        /// </summary>
        /// <returns>bool</returns>
        private bool IsReadingAndDateModified()
        {
            Result l_result = Result.Success;
            bool l_Modified = false;

            double p_ReadingValue = NullDefault.DoubleDefault;
            l_result += this.GetFormControlValue(m_EBReading, ref p_ReadingValue);
            double p_PreCalculateReading = NullDefault.DoubleDefault;
            l_result += this.GetFormControlValue(m_EBReading_CalculateUsage, ref p_PreCalculateReading);

            DateTime p_ReadingDate = NullDefault.DateTimeDefault;
            l_result += this.GetFormControlValue(m_EBReadingDateTime, ref p_ReadingDate);
            DateTime p_PreDateTime = NullDefault.DateTimeDefault;
            l_result += this.GetFormControlValue(m_EBReadingDateTime_CalculateUsage, ref p_PreDateTime);
            if (l_result.IsSuccess)
            {
                // A mismatch here writes the current reading and date into the CalculateUsage
                // controls. Those controls are the snapshot of the last calculated values, so the
                // next call reports unchanged unless the user edits again. Calling this method
                // therefore changes state, and a second call in the same pass returns false.
                if ((!CheckEquals(p_ReadingValue, p_PreCalculateReading)) || (DateTime.Compare(p_ReadingDate, p_PreDateTime) != 0))
                {
                    l_result += this.SetControlValue(GetDecoratedName(m_EBReading_CalculateUsage), 
                        Converter.CastToString(p_ReadingValue));
                    l_result += this.SetControlValue(GetDecoratedName(m_EBReadingDateTime_CalculateUsage), p_ReadingDate);

                    l_Modified = true;
                }
                else
                {
                    //To calculate show usage when intial flag is true.
                    object p_InitialFlag = GetStateValue("InitialFlag");
                    if (p_InitialFlag != null)
                    {
                        bool p_Initial = Converter.StringToBoolean(Converter.CastToString(p_InitialFlag));
                        if (p_Initial)
                        {
                            l_Modified = true;
                            this.SaveStateValue("InitialFlag", "false");
                        }
                    }
                }
            }
            return l_Modified;
        }

        /// <summary>
        /// LoadMeterReading:-This function loads meter reading component based upon Asset Key and Reading Key.
        /// If reading key is 1, then sets asset key and current date and time on the component.
        /// If reading key is greater than 1, then component is loaded based upon reading key.
        /// </summary>
        /// <param name="p_AssetKey"></param>
        /// <param name="p_ReadingKey"></param>
        /// <returns>Result</returns>
        private Result LoadMeterReading(int p_AssetKey, int p_ReadingKey)
        {
            Result l_result = Result.Success;

            IMeterReading l_MeterReading = CompList.GetByID(m_SEWER_METER_READING) as IMeterReading;

            if (l_MeterReading != null)
            {
                // A key above 1 loads an existing reading. Otherwise a new reading is set up for
                // the asset with the current time. Work order and service request numbers are
                // attached only when above 1, which matches the field defaults of 1.
                if (p_ReadingKey > 1)
                {
                    //Set input criteria and load the meter reading object
                    l_MeterReading.ReadingKey = p_ReadingKey;
                    l_result += l_MeterReading.LoadByKey();
                    if (l_result.IsSuccess)
                    {
                        //Sets reading date value if retrived, otherwise blank
                        l_result += this.SetControlValue(GetDecoratedName(m_EBReading_CalculateUsage),
                                    l_MeterReading.ReadingDateTime);
                        l_result += this.SetControlValue(GetDecoratedName(m_EBReadingDateTime_CalculateUsage),
                                    l_MeterReading.ReadingDateTime);
                    }
                }
                else
                {
                    l_MeterReading.SewerMeter.AssetKey = p_AssetKey;
                    l_MeterReading.ReadingDateTime = DateTime.Now;
                    if (this.m_ServiceRequestNumber > 1)
                    {
                        l_MeterReading.ServiceRequest.ServiceRequestNumber = this.m_ServiceRequestNumber;
                    }
                    if (this.m_WorkOrderNumber > 1)
                    {
                        l_MeterReading.WorkOrder.WorkOrderNumber = this.m_WorkOrderNumber;
                    }
                }    
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                    "LoadMeterReading:- Unable to Load Meter Reading Object.");
            }

            if (l_result.IsSuccess)
            {
                //SetDefaultValues Reading Dates
                l_result += this.SetControlValue(GetDecoratedName(m_EBReadingDateTime), l_MeterReading.ReadingDateTime);

                //Get Previous reading based upon asset key and reading date time value - If available.
                l_result += ProcessPreviousReading(p_AssetKey, l_MeterReading.ReadingDateTime);
            }

            return l_result;
        }

        /// <summary>
        /// ProcessPreviousReading:-This function calls meter reading based upon asset key and reading date value and evluate previous reading
        /// if available and render section room in UI.
        /// </summary>
        /// <param name="p_AssetKey"></param>
        /// <param name="p_ReadingDate"></param>
        /// <returns>Result</returns>
        private Result ProcessPreviousReading(int p_AssetKey, DateTime p_ReadingDate)
        {
            Result l_result = Result.Success;
            IMeterReading l_PreviousReading = NewComponent(m_SEWER_METER_READINGMoniker, CurrentUser) as IMeterReading;

            // This component is created fresh, so looking up the previous reading never changes
            // the reading being edited in CompList.
            if (l_PreviousReading != null)
            {
                l_PreviousReading.SewerMeter.AssetKey = p_AssetKey;
                l_PreviousReading.ReadingDateTime = p_ReadingDate;
                // Plain assignment replaces the Result rather than adding to it, so any failure
                // gathered earlier in this method is dropped.
                l_result = l_PreviousReading.GetPreviousReading();

                if (l_result.IsSuccess)
                {
                    if (l_PreviousReading.IsLoaded)
                    {
                        //Display Previous Reading
                        l_result += SetControlValue(m_EBPreviousReadingDateTime, l_PreviousReading.ReadingDateTime);
                        l_result += SetControlValue(m_EBPreviousReading, Converter.CastToString(l_PreviousReading.Reading));
                        l_result += this.SetControlValue(m_EBPreviousUsage, Converter.CastToString(l_PreviousReading.Usage));
                        l_result += SetControlValue(m_EBPreviousBillableUsage, Converter.CastToString(l_PreviousReading.BillableUsage));
                    }
                    else
                    {
                        //To clear Reading, Usage and BillableUsage control values when does not exist 
                        //without reinitialising the meter reading applet.
                        l_result += SetControlValue(m_EBPreviousReading, string.Empty);
                        l_result += this.SetControlValue(m_EBPreviousUsage, string.Empty);
                        l_result += this.SetControlValue(m_EBPreviousBillableUsage, string.Empty);
                    }
                }
                else
                {
                    l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                        "ProcessPreviousReading:- GetPreviousReading method failed.");
                }
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                    "ProcessPreviousReading:- Unable to Load MeterReading Object.");
            }
            
            return l_result;
        }
        
        /// <summary>
        /// PreviousReadingExists:- This function calls meter reading based upon asset key and reading date value and
        /// checks whether the reading exists or not in database.
        /// </summary>
        /// <param name="p_AssetKey"></param>
        /// <param name="p_ReadingDate"></param>
        /// <param name="p_ReadingExists"></param>
        /// <returns>Result</returns>
        private Result PreviousReadingExists(int p_AssetKey, DateTime p_ReadingDate, bool p_ReadingExists)
        {
           Result l_result = Result.Success;
            p_ReadingExists = false;
            IMeterReading l_PreviousReading = NewComponent(m_SEWER_METER_READINGMoniker, CurrentUser) as IMeterReading;

            if (l_PreviousReading != null)
            {
                l_PreviousReading.SewerMeter.AssetKey = p_AssetKey;
                l_PreviousReading.ReadingDateTime = p_ReadingDate;
                l_result = l_PreviousReading.GetPreviousReading();

                if (l_result.IsSuccess)
                {
                    if (l_PreviousReading.IsLoaded)
                    {
                        p_ReadingExists = true;
                    }
                }
                else
                {
                    l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                        "ProcessPreviousReading:- GetPreviousReading method failed.");
                }
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                    "ProcessPreviousReading:- Unable to Load MeterReading Object.");
            }

            return l_result;
        }

        /// <summary>
        /// RenderMeterReading:- This function sets number of decimals and renders corrected checkbox.
        /// </summary>
        /// <returns>Result</returns>
        private Result RenderMeterReading()
        {
            Result l_result = Result.Success;
            bool l_editMode = false;

            IMeterReading l_MeterReading = CompList.GetByID(m_SEWER_METER_READING) as IMeterReading;
            
            if (l_MeterReading != null)
            {
                //Sets specified number of decimals for Reading, PreviousReading, Usage, PreviousUsage,
                //BillableUsage, PreviousBillableUsage and ReadingCalculate.
                l_result += this.SetNoOfDecimals(l_MeterReading.SewerMeter.UnitType.LowRegisterNumberOfDecimals);
                if (l_result.IsSuccess)
                {
                    // Keys above 1 mean an existing reading (edit mode). A key of 1 or less means
                    // a new reading, the same rule LoadMeterReading and the save dispatch use.
                    if (l_MeterReading.ReadingKey > 1)
                    {
                        l_editMode = true;
                    }

                    //Sets corrected checkbox 
                    l_result += RenderCorrectedCheckbox(l_editMode);
                }
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                    "RenderMeterReading:- Unable to Load Meter Reading Object.");
            }

            if (l_result.IsSuccess)
            {
                if (l_editMode)
                {
                    // A stored reading of exactly zero re-ticks Record Zero, so that validation
                    // accepts it again on the next save.
                    if (CheckEquals(l_MeterReading.Reading, NullDefault.DoubleDefault))
                    {
                        l_result += this.SetControlValue(GetDecoratedName(m_CBZeroReading), true);
                    }

                    //This function resets values depending upon whether initial checkbox is ticked or not.
                    if (!l_MeterReading.IsInitial)
                    {
                        l_result += this.SetControlValue(GetDecoratedName(m_EBReading_CalculateUsage),
                            Converter.CastToString(l_MeterReading.Reading));
                        l_result += this.SetControlValue(GetDecoratedName(m_EBReadingDateTime_CalculateUsage),
                            l_MeterReading.ReadingDateTime);

                        if (l_result.IsSuccess)
                        {
                            l_result += this.CalculateDailyAverage();
                        }
                    }
                }
            }
            return l_result;
        }

        /// <summary>
        /// RenderCorrectedCheckbox:- This function disables the corrected checkbox during edit mode when the
        /// evaluated meter reading is having IsCorrected value as true. It hides the corrected checkbox otherwise.
        /// </summary>
        /// <returns>Result</returns>
        private Result RenderCorrectedCheckbox(bool p_EditMode)
        {
            Result l_result = Result.Success;

            CheckBox l_ChkBox = this.FindControl(m_CBCorrected) as CheckBox;

            if (l_ChkBox != null)
            {
                if (p_EditMode)
                {
                    IMeterReading l_MeterReading = CompList.GetByID(m_SEWER_METER_READING) as IMeterReading;

                    if (l_MeterReading != null)
                    {
                        // A reading already marked corrected shows the box locked. Otherwise the
                        // box, and the box on new readings, is hidden.
                        if (l_MeterReading.IsCorrected)
                        {
                            l_ChkBox.Enabled = false;
                        }
                        else
                        {
                            l_ChkBox.Visible = false;
                        }
                    }
                    else
                    {
                        l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                        "Unable to load Meter Reading object in RenderCorrectedCheckbox.");
                    }
                }
                else
                {
                    l_ChkBox.Visible = false;
                }
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error,
                "RenderCorrectedCheckbox:- Unable to find Corrected checkbox control.");
            }
            return l_result;
        }

        /// <summary>
        /// SetDecimalPlaces:- This function sets number of decimal places for each decimal type control.
        /// </summary>
        /// <param name="p_controlName">Control Name.</param>
        /// <param name="p_NoofDecimals">Number of decimals.</param>
        /// <returns>Result</returns>
        private Result SetDecimalPlaces(string p_controlName, int p_NoofDecimals)
        {
            Result l_Result = Result.Success;

            Welririx.UI.Web.Controls.EditBox l_EBCurrent = FindControl(GetDecoratedName(p_controlName)) as EditBox;
            if (l_EBCurrent != null)
            {
                // Nine characters are allowed for the integer part plus the decimals. For example,
                // 2 decimals gives a MaxLength of 11. That count does not leave room for the
                // decimal point itself.
                l_EBCurrent.MaxLength = 9 + p_NoofDecimals;
                l_EBCurrent.DecimalPlaces = (short)p_NoofDecimals;
            }
            else
            {
                l_Result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error,
                "SetDecimalPlaces:- Unable to find " + p_controlName+ " control.");
            }
            return l_Result;
        }

        /// <summary>
        /// SetNoOfDecimals:- This function sets number of decimals for Reading, PreviousReading, Usage, PreviousUsage,
        /// BillableUsage, PreviousBillableUsage and ReadingCalculate controls.
        /// </summary>
        /// <param name="p_NumberOfDecimals">Number of decimals.</param>
        /// <returns>Result</returns>
        private Result SetNoOfDecimals(int p_NumberOfDecimals)
        {
            Result l_Result = Result.Success;

            l_Result += this.SetDecimalPlaces(m_EBReading, p_NumberOfDecimals);
            l_Result += this.SetDecimalPlaces(m_EBPreviousReading, p_NumberOfDecimals);
            l_Result += this.SetDecimalPlaces(m_EBUsage, p_NumberOfDecimals);
            l_Result += this.SetDecimalPlaces(m_EBPreviousUsage, p_NumberOfDecimals);
            l_Result += this.SetDecimalPlaces(m_EBBillableUsage, p_NumberOfDecimals);
            l_Result += this.SetDecimalPlaces(m_EBPreviousBillableUsage, p_NumberOfDecimals);
            l_Result += this.SetDecimalPlaces(m_EBReading_CalculateUsage, p_NumberOfDecimals);

            if (!l_Result.IsSuccess)
            {
                l_Result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error,
                    "Unable to set Decimal positions in SetNoOfDecimals()");
            }
            return l_Result;
        }

        /// <summary>
        /// ShowUsage:- This function calculates usage depending upon whether meter is rolled over and
        /// renders both usage and billable usage if necessary and calculates dialy average.
        /// </summary>
        /// <param name="p_Rollover">Is meter rolled over?</param>
        /// <returns>Result</returns>
        private Result ShowUsage(bool p_Rollover)
        {
            Result l_result = Result.Success;

            IMeterReading l_MeterReading = CompList.GetByID(m_SEWER_METER_READING) as IMeterReading;
            if (l_MeterReading != null)
            {
                double l_Usage = NullDefault.DoubleDefault;

                //Calculate Usage between current reading and previous reading
                if (p_Rollover)
                {
                    l_result += l_MeterReading.CalculateUsageForRollover(ref l_Usage);
                }
                else
                {
                    l_result += l_MeterReading.CalculateUsage(false, ref l_Usage);
                }
                // This captures the usage from before this calculation, and it must be read before
                // the assignment two lines below. After that assignment the comparison with
                // BillableUsage would test the new usage instead.
                double l_Billable = l_MeterReading.Usage;
                l_result += this.SetControlValue(GetDecoratedName(m_EBUsage), l_Usage);
                l_MeterReading.Usage = l_Usage;

                

                // Billable usage is shown and overwritten only when the stored billable value
                // still equals the old usage, read before Usage is overwritten above. So a
                // billable value the user or a bill-zero action set apart from usage is kept. For
                // example, old usage 40 and billable 40 become the new usage, but billable 0
                // against usage 40 stays 0.
                if (CheckEquals(l_Billable, l_MeterReading.BillableUsage))
                {
                     //To display Billable usage code
                    l_result += ShowBillableUsage(l_Usage);
                }

                if (l_result.IsSuccess)
                {
                    l_result += this.CalculateDailyAverage();

                    if (l_result.IsSuccess)
                    {
                        l_result += this.SaveMeterReading();
                    }
                }
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                    "ShowUsage:- Unable to load Meter Reading object.");
            }
            return l_result;
        }

        /// <summary>
        /// ShowBillableUsage: This function render billable usage by doing business logic if record zero billing
        /// is unticked.
        /// </summary>
        /// <returns>Result</returns>
        private Result ShowBillableUsage(double p_Usage)
        {
            Result l_result = Result.Success;
            bool l_Checked = NullDefault.BoolDefault;

            l_result += GetFormControlValue(m_CBBillZero, ref l_Checked);

            if (l_result.IsSuccess)
            {
                //If record zero billing checkbox is not ticked
                if (!l_Checked)
                {
                    IMeterReading l_MeterReading = CompList.GetByID(m_SEWER_METER_READING) as IMeterReading;
                    if (l_MeterReading != null)
                    {
                        //Displays billable usage
                        l_result += this.SetControlValue(GetDecoratedName(m_EBBillableUsage), p_Usage);
                        l_MeterReading.BillableUsage = p_Usage;
                    }
                    else
                    {
                        l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                            "ShowBillableUsage:- Unable to Load MeterReading Object.");
                    }
                }
            }
            return l_result;
        }

        /// <summary>
        /// IsPreviousReadingExist:- This function calls meter reading based upon asset key and reading date value and returns a
        /// bool variable to indicate whether the reading exists or not in database.
        /// </summary>
        /// <param name="p_ReadingExist"></param>
        /// <returns>Result</returns>
        private Result IsPreviousReadingExist(out bool p_ReadingExist)
        {
            Result l_result = Result.Success;

            //Default value to Reading exists
            p_ReadingExist = false;
            DateTime l_ReadingDate = NullDefault.DateTimeDefault;

            //Gets Reading date to call previous reading
            l_result += this.GetFormControlValue(m_EBReadingDateTime, ref l_ReadingDate);
            int p_AssetKey = Converter.CastToInt(GetStateValue("AssetKey"));

            IMeterReading l_PreviousReading = NewComponent(m_SEWER_METER_READINGMoniker, CurrentUser) as IMeterReading;

            if (l_PreviousReading != null)
            {
                l_PreviousReading.SewerMeter.AssetKey = p_AssetKey;
                l_PreviousReading.ReadingDateTime = l_ReadingDate;
                // Plain assignment throws away any failure from reading the date control above.
                // The lookup then runs with whatever date was left, which may be the default.
                l_result = l_PreviousReading.GetPreviousReading();

                if (l_result.IsSuccess)
                {
                    if (l_PreviousReading.IsLoaded)
                    {
                        p_ReadingExist = true;
                    }
                }
                else
                {
                    l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                        "ProcessPreviousReading:- GetPreviousReading method failed.");
                }
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                    "ProcessPreviousReading:- Unable to Load MeterReading Object.");
            }

            return l_result;
        }

        private Result SaveMeterReading()
        {
            Result l_result = Result.Success;

            //To check whether ShowUsage is called from Save button or not
            object p_RolloverBySave = GetStateValue("RollOverDisplayedBySave");

            if (p_RolloverBySave != null)
            {
                // The flag is stored as "true" or "false" text, so bool.Parse accepts it; any
                // other stored value would throw here rather than fail through the Result. Only a
                // pass that began from the Save button gets past this check, and the flag is
                // cleared before anything is saved. This lets the rollover path and the
                // no-rollover path each call SaveMeterReading while still giving at most one save
                // per click.
                bool p_RolloverBySaveFlag = bool.Parse(Converter.CastToString(p_RolloverBySave));

                if (p_RolloverBySaveFlag)
                {
                    //To reset Roll Over to false
                    this.SaveStateValue("RollOverDisplayedBySave", "false");

                    //To check whether insert or update
                    int l_intReadingKey = Converter.CastToInt(GetStateValue("ReadingKey"));
                    double l_Usage = NullDefault.DoubleDefault;
                    double l_BillableUsage = NullDefault.DoubleDefault;
                    l_result += GetFormControlValue(m_EBUsage, ref l_Usage);
                    l_result += GetFormControlValue(m_EBBillableUsage, ref l_BillableUsage);

                    if (l_result.IsSuccess)
                    {
                        //To prompt user if billable and usage are different 
                        if (CheckEquals(l_Usage, l_BillableUsage))
                        {
                            if (l_intReadingKey > 1)
                            {
                                l_result += UpdateMeterReading();
                            }
                            else
                            {
                                l_result += InsertMeterReading();
                            }
                        }
                        else
                        {
                            //Initialise ResourceKeys
                            string l_ResourceKeyStr = "DifferentUsageAndBillable";

                            l_result += LoadLocalString(ref l_ResourceKeyStr, "DifferentUsageAndBillable");

                            if (l_result.IsSuccess)
                            {
                                //Ask if continue save? Binary Confirmation
                                l_result += OpenMessageBox(l_ResourceKeyStr, CmdShowMessageBox.MessageBoxType.OkCancel,
                                    new Welririx.UI.Web.Events.EventDelegate(OnBillableUsageConfirmationClose),
                                    CmdShowMessageBox.MessageBoxButton.Yes);
                            }
                        }
                    }
                }
            }
            return l_result;
        }

        /// <summary>
        /// UpdateMeterReading:- This function updates the existing meter reading.
        /// </summary>
        /// <returns>Result</returns>
        private Result UpdateMeterReading()
        {
            Result l_result = Result.Success;

            IMeterReading l_MeterReading = CompList.GetByID(m_SEWER_METER_READING) as IMeterReading;

            if (l_MeterReading != null)
            {
                //Update form details in database
                l_result += l_MeterReading.Update(false, false);
                if (l_result.IsSuccess)
                {
                    l_result += CloseModalView();
                }
                else
                {
                    l_result += CheckFailure(l_result.Code);
                }
            }
            else
            {
                l_result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                    "UpdateMeterReading:- Unable to Load MeterReading Object.");
            }

            return l_result;
        }

        /// <summary>
        /// ValidateInitialReading:-this function validates whether user provides initial reading when ever 
        /// the evaluated meter reading is having initial flag as true.  
        /// </summary>
        /// <returns>Result</returns>
        private Result ValidateInitialReading()
        {
            Result l_result = Result.Success;
            bool l_InitialFlag =  false;

            //Validates whether user provides initial reading value.
            l_result += this.GetFormControlValue(m_CBIntial, ref l_InitialFlag);
            if (l_result.IsSuccess)
            {

                if (l_InitialFlag)
                {

                    //Set display values to blank if user clicks Calculate Usage and set flag to true to cancel
                    //usage calculation
                    l_result += SetControlValue(GetDecoratedName(m_EBUsage),
                        Converter.CastToString(NullDefault.DoubleDefault));
                    l_result += SetControlValue(GetDecoratedName(m_EBBillableUsage),
                        Converter.CastToString(NullDefault.DoubleDefault));

                    //Inform to user if he clicks calculate Usage that usage is not calculated when intial is true.
                    if (this.VContext.SourceID.Equals("lblCalculateUsage"))
                    {
                        string l_ResourceKeyStr = "NOUsageInitial";

                        l_result += LoadLocalString(ref l_ResourceKeyStr, "NOUsageInitial");
                        if (l_result.IsSuccess)
                        {
                            l_result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Information, l_ResourceKeyStr);
                        }
                    }
                }
            }

            if (l_result.IsSuccess)
            {
                double l_Reading = NullDefault.DoubleDefault;

                //Checks in Reading control whether the reading is 0.0 or NullDefault.DoubleDefault
                l_result += this.GetFormControlValue(m_EBReading, ref l_Reading);
                // A zero reading counts as missing unless the Record Zero checkbox is ticked. The
                // date is checked only when the reading is non-zero.
                if (CheckEquals(l_Reading, NullDefault.DoubleDefault))
                {
                    //Checks whether ZeroCheckBox is ticked -  This flag is used to allow to proceed with reading = 0
                    //Initialise ResourceKeys
                    bool l_CBCheckd = false;
                    l_result += this.GetFormControlValue(m_CBZeroReading, ref l_CBCheckd);

                    if (!l_CBCheckd)
                    {
                        string l_ResourceKeyStr = "NOReadingAndDate";

                        l_result += LoadLocalString(ref l_ResourceKeyStr, "NOReadingAndDate");
                        l_result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Information, l_ResourceKeyStr);
                    }
                }
                else
                {
                    //Checks whether reading date control value is NullDefault.DateTimeDefault
                    DateTime l_ReadingDate = NullDefault.DateTimeDefault;
                    l_result += this.GetFormControlValue(m_EBReadingDateTime, ref l_ReadingDate);
                    if (DateTime.Compare(l_ReadingDate, NullDefault.DateTimeDefault) == 0)
                    {
                        string l_ResourceKeyStr = "NOReadingAndDate";

                        l_result += LoadLocalString(ref l_ResourceKeyStr, "NOReadingAndDate");
                        l_result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Information, l_ResourceKeyStr);
                    }
                }
            }
            return l_result;
        }

        /// <summary>
        /// ValidateReadingDate: Validates prevoius and next readings and reading date of provided reading.
        /// </summary>
        /// <returns>Result</returns>
        private Result ValidateReadingDate()
        {
            Result l_Result = Result.Success;

            DateTime l_ReadingDate = NullDefault.DateTimeDefault;
            DateTime l_CalculateUsageReadingDate = NullDefault.DateTimeDefault;
            DateTime l_PreviousReadingDate = NullDefault.DateTimeDefault;
            DateTime l_NextReadingDate = NullDefault.DateTimeDefault;
                        
            l_Result += GetFormControlValue(m_EBReadingDateTime_CalculateUsage, ref l_CalculateUsageReadingDate);
            l_Result += GetFormControlValue(m_EBReadingDateTime, ref l_ReadingDate);

            //Checks whether reading date control value is NullDefault.DateTimeDefault
            if (l_ReadingDate.Date == NullDefault.DateTimeDefault)
            {
                string l_ResourceKeyStr = "NOReadingAndDate";

                l_Result += LoadLocalString(ref l_ResourceKeyStr, "NOReadingAndDate");
                l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Information, l_ResourceKeyStr);
            }   
            
            //Gets Reading date to call previous and next readings to validate with provided reading.
            if (l_Result.IsSuccess)
            {
                IMeterReading l_PreviousReading = NewComponent(m_SEWER_METER_READINGMoniker, CurrentUser) as IMeterReading;
                if (l_PreviousReading == null)
                {
                    l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                        "ValidateReadingDate:- Unable to load Meter Reading object.");
                }
                IMeterReading l_NextReading = NewComponent(m_SEWER_METER_READINGMoniker, CurrentUser) as IMeterReading;
                if (l_NextReading == null)
                {
                    l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                        "ValidateReadingDate:- Unable to load Meter Reading object.");
                }

                if (l_Result.IsSuccess)
                {
                    //Pass inputs to check whether previous reading exists.
                    l_PreviousReading.SewerMeter.AssetKey = Converter.CastToInt(GetStateValue("AssetKey"));
                    // The ReadingKey is passed along with the date, presumably so that the
                    // neighbour lookup leaves out the reading being edited. Both lookups use the
                    // date from the last calculation, not the date now typed in, while the
                    // comparisons below use the new date.
                    l_PreviousReading.ReadingKey = Converter.CastToInt(GetStateValue("ReadingKey"));
                    l_PreviousReading.ReadingDateTime = l_CalculateUsageReadingDate;

                    l_Result += l_PreviousReading.GetPreviousReading();
                    if (l_Result.IsSuccess)
                    {
                        if (l_PreviousReading.IsLoaded)
                        {
                            //Gets previous reading date if data exists.
                            l_PreviousReadingDate = l_PreviousReading.ReadingDateTime;
                        }
                    }
                }
                if (l_Result.IsSuccess)
                {
                    //Pass inputs to check if next reading exists.
                    l_NextReading.SewerMeter.AssetKey = Converter.CastToInt(GetStateValue("AssetKey"));
                    l_NextReading.ReadingKey = Converter.CastToInt(GetStateValue("ReadingKey"));
                    l_NextReading.ReadingDateTime = l_CalculateUsageReadingDate;

                    l_Result += l_NextReading.GetNextReading();
                    if (l_Result.IsSuccess)
                    {
                        if (l_NextReading.IsLoaded)
                        {
                            //Gets next reading date if data exists.
                            l_NextReadingDate = l_NextReading.ReadingDateTime;
                        }
                    }
                }

                //Checks whether previous reading date is not NullDefault.DateTimeDefault 
                //It means previous reading exists.
                if ((l_Result.IsSuccess) && (DateTime.Compare(l_PreviousReadingDate.Date, NullDefault.DateTimeDefault) != 0))
                {
                    // The new date must be strictly after the previous reading and strictly before
                    // the next one. An equal timestamp on either side is rejected.
                    if (DateTime.Compare(l_ReadingDate, l_PreviousReadingDate) <= 0)
                    {
                        string l_ResourceKeyStr = "PreviousDateVoilation";

                        l_Result += LoadLocalString(ref l_ResourceKeyStr, "PreviousDateVoilation");
                        l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Information,
                            l_ResourceKeyStr + l_PreviousReadingDate);
                    }
                }
                //Checks whether next reading date is not NullDefault.DateTimeDefault 
                if ((l_Result.IsSuccess) && (DateTime.Compare(l_NextReadingDate.Date, NullDefault.DateTimeDefault) != 0))
                {
                    if (DateTime.Compare(l_ReadingDate, l_NextReadingDate) >= 0)
                    {
                        string l_ResourceKeyStr = "NextDateVoilation";

                        l_Result += LoadLocalString(ref l_ResourceKeyStr, "NextDateVoilation");
                        l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Information,
                            l_ResourceKeyStr + l_NextReadingDate);
                    }
                }
            }
            return l_Result;
        }

        /// <summary>
        /// DisplayNoUsageCalculateMessage:- This functions displayes message to user
        /// if previous reading does not exist depending upon Usgae button or Save button.
        /// </summary>
        /// <returns>Result</returns>
        private Result DisplayNoUsageCalculateMessage()
        {
            Result l_result = Result.Success;

            //If trigger has come from Save MeterReading then show the messages
            //     if user clicks Calculate Usage, then don't prompt Save message
            if (IsReadingAndDateModified())
            {
                DateTime p_ReadingDate = NullDefault.DateTimeDefault;
                l_result += this.GetFormControlValue(m_EBReadingDateTime, ref p_ReadingDate);
                int p_AssetKey = Converter.CastToInt(GetStateValue("AssetKey"));
                l_result += this.ProcessPreviousReading(p_AssetKey, p_ReadingDate);
            }

            // The Calculate Usage label only warns. Any other source is the Save path, which asks
            // for confirmation unless the reading is Initial.
            if (this.VContext.SourceID.Equals("lblCalculateUsage"))
            {
                //Initialise ResourceKeys
                string l_ResourceKeyStr = "NOPreviousReadingCalculateUsage";

                l_result += LoadLocalString(ref l_ResourceKeyStr, "NOPreviousReadingCalculateUsage");

                //Warning Message
                l_result += OpenMessageBox(l_ResourceKeyStr, CmdShowMessageBox.MessageBoxType.Ok);
            }
            else
            {
                bool l_IntialFlag = NullDefault.BoolDefault;
                l_result += this.GetFormControlValue(m_CBIntial, ref l_IntialFlag);

                if (!l_IntialFlag)
                {
                    //Initialise ResourceKeys
                    string l_ResourceKeyStr = "NOPreviousReadingSave";

                    l_result += LoadLocalString(ref l_ResourceKeyStr, "NOPreviousReadingSave");

                    //Ask if continue save? Binary Confirmation
                    l_result += OpenMessageBox(l_ResourceKeyStr, CmdShowMessageBox.MessageBoxType.OkCancel,
                        new Welririx.UI.Web.Events.EventDelegate(OnPreSaveMeterReadingClose),
                         CmdShowMessageBox.MessageBoxButton.Yes);
                }
                else
                {
                    l_result += this.SaveMeterReading();
                }
            }
            return l_result;
        }
        #endregion

        #region Result Codes
        /// <summary>
        /// Predefined result codes.
        /// </summary>
        public struct ResultCodesApplet
        {
            public static long ComponentIsNull = 0L;
            public static long NOMeterReading = 1L;
            public static long FAILOperation = 2L;
            public static long NOMeterReadingCollection = 3L;
            public static long NOSewerMeterType = 4L;
            public static long USERMessage = 5L;
        }
        #endregion
    }
  
    #endregion
}
