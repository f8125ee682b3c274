/*
 * Drives a modal page for entering or editing one water meter reading, including the high register
 * of compound meters. InitView stores the asset and reading keys, works out from the meter's unit
 * type whether the meter is compound and opens the matching page. InitialLoad then fills the form
 * from the MeterReading component that SetDefaultValues keeps in CompList under "MeterReading",
 * and shows the previous reading beside it. Save and Calculate both run ProcessUsage: it validates
 * dates and readings, looks for an earlier reading, recalculates usage when inputs changed since
 * the last calculation, and ends in SaveMeterReading, which inserts or updates. State such as
 * AssetKey, ReadingKey, MeterConfiguration, IsSaveClicked, InitialFlag and ReadyFlag is carried
 * between requests with SaveStateValue and GetStateValue, and InitView must store
 * MeterConfiguration before any handler runs. Several confirmations are message boxes whose close
 * handlers resume the save.
 */
using System;
using System.Web;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core.Business;
using Welririx.Core;
using Welririx.AssetManagement.Water;
using Welririx.MeterManagement.Water;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Applet for adding and updating water meter readings.
    /// </summary>
    public class ManageWMTRReadingApplet : ChildVisualApplet
    {
        #region Internal variables

        /// <summary>
        /// Component list key of the meter reading
        /// </summary>
        private const string m_WATER_METER_READING = "MeterReading";

        /// <summary>
        /// Defines the Moniker for WaterMeterReading Class.
        /// </summary>
        private const string m_WATER_METER_READINGMoniker = "Welririx.AssetManagement.Water.MeterReading";

        /// <summary>
        /// Defines the Moniker for UsageEstimationSetupCollection Class.
        /// </summary>
        private const string m_USAGEESTIMATIONSETUPSMoniker = "Welririx.MeterManagement.Water.UsageEstimationSetupCollection";

        /// <summary>
        /// ManageWMTRReading.aspx
        /// </summary>
        private const string m_WATER_METER_READINGPage = "ManageWMTRReading.aspx";

        /// <summary>
        /// ebReading
        /// </summary>
        private const string m_EBReading = "ebReading";

        /// <summary>
        /// ebPreviousReading
        /// </summary>
        private const string m_EBPreviousReading = "ebPreviousReading";

        /// <summary>
        /// ebUsage
        /// </summary>
        private const string m_EBUsage = "ebUsage";

        /// <summary>
        /// ebPreviousUsage
        /// </summary>
        private const string m_EBPreviousUsage = "ebPreviousUsage";

        /// <summary>
        /// ebBillableUsage
        /// </summary>
        private const string m_EBBillableUsage = "ebBillableUsage";

        /// <summary>
        /// ebPreviousBillableUsage
        /// </summary>
        private const string m_EBPreviousBillableUsage = "ebPreviousBillableUsage";

        /// <summary>
        /// ebReadingDateTime
        /// </summary>
        private const string m_EBReadingDateTime = "ebReadingDateTime";

        /// <summary>
        /// ebPreviousReadingDT
        /// </summary>
        private const string m_EBPreviousReadingDateTime = "ebPreviousReadingDT";

        /// <summary>
        /// ebReading_CalculateUsage
        /// </summary>
        private const string m_EBReading_CalculateUsage = "ebReading_CalculateUsage";

        /// <summary>
        /// ebReadingDateTime_CalculateUsage
        /// </summary>
        private const string m_EBReadingDateTime_CalculateUsage = "ebReadingDateTime_CalculateUsage";

        /// <summary>
        /// cbBillZeroUsage
        /// </summary>
        private const string m_CBBillZero = "cbBillZeroUsage";

        /// <summary>
        /// cbIsFinal
        /// </summary>
        private const string m_CBFinal = "cbIsFinal";

        /// <summary>
        /// cbIsInitial
        /// </summary>
        private const string m_CBIntial = "cbIsInitial";

        /// <summary>
        /// cbRecordZeroReading
        /// </summary>
        private const string m_CBZeroReading = "cbRecordZeroReading";

        /// <summary>
        /// cbIsCorrected
        /// </summary>
        private const string m_CBCorrected = "cbIsCorrected";

        /// <summary>
        /// cbIsEstimate
        /// </summary>
        private const string m_CBEstimate = "cbIsEstimate";

        /// <summary>
        /// ebPreviousReaderCode
        /// </summary>
        private const string m_EBPreviousReaderCode = "ebPreviousReaderCode";

        /// <summary>
        /// ebPreviousProblemCode
        /// </summary>
        private const string m_EBPreviousProblemCode = "ebPreviousProblemCode";

        /// <summary>
        /// ebPreviousDaysBetweenReads
        /// </summary>
        private const string m_EBPreviousDaysBetweenReads = "ebPreviousDaysBetweenReads";

        /// <summary>
        /// ebPreviousFieldNotes
        /// </summary>
        private const string m_EBPreviousFieldNotes = "ebPreviousFieldNotes";

        /// <summary>
        /// cbPreviousIsCycle
        /// </summary>
        private const string m_CBPreviousCycle = "cbPreviousIsCycle";

        /// <summary>
        /// cbPreviousIsCorrected
        /// </summary>
        private const string m_CBPreviousCorrected = "cbPreviousIsCorrected";

        /// <summary>
        /// cbPreviousIsEstimate
        /// </summary>
        private const string m_CBPreviousEstimate = "cbPreviousIsEstimate";

        /// <summary>
        /// cbPreviousIsFinal
        /// </summary>
        private const string m_CBPreviousFinal = "cbPreviousIsFinal";

        /// <summary>
        /// cbPreviousIsNoRead
        /// </summary>
        private const string m_CBPreviousNoRead = "cbPreviousIsNoRead";

        /// <summary>
        /// cbPreviousIsInitial
        /// </summary>
        private const string m_CBPreviousInitial = "cbPreviousIsInitial";

        /// <summary>
        /// cbPreviousIsReadyToBill
        /// </summary>
        private const string m_CBPreviousReadyToBill = "cbPreviousIsReadyToBill";

        /// <summary>
        /// cbIsNoRead
        /// </summary>
        private const string m_CBNoRead = "cbIsNoRead";

        /// <summary>
        /// cbIsReadyToBill
        /// </summary>
        private const string m_CBIsReadyToBill = "cbIsReadyToBill";

        /// <summary>
        /// ebDaysBetweenReads
        /// </summary>
        private const string m_EBDaysBetweenReads = "ebDaysBetweenReads";

        /// <summary>
        /// lblRecordZeroReading
        /// </summary>
        private const string m_LBLRecordZeroReading = "lblRecordZeroReading";

        /// <summary>
        /// lblEstimate
        /// </summary>
        private const string m_LBLEstimate = "lblEstimate";

        /// <summary>
        /// lblCalculateUsage
        /// </summary>
        private const string m_LBLCalculateUsage = "lblCalculateUsage";

        /// <summary>
        /// lblBillZeroUsage
        /// </summary>
        private const string m_LBLBillZeroUsage = "lblBillZeroUsage";

        #region controls for Meter High Reading
        /// <summary>
        /// ebHighUsage
        /// </summary>
        private const string m_EBHighUsage = "ebHighUsage";

        /// <summary>
        /// ebHighReading
        /// </summary>
        private const string m_EBHighReading = "ebHighReading";

        /// <summary>
        /// ebPreviousHighReading
        /// </summary>
        private const string m_EBPreviousHighReading = "ebPreviousHighReading";

        /// <summary>
        /// ebPreviousHighUsage
        /// </summary>
        private const string m_EBPreviousHighUsage = "ebPreviousHighUsage";

        /// <summary>
        /// ebHighBillableUsage
        /// </summary>
        private const string m_EBHighBillableUsage = "ebHighBillableUsage";

        /// <summary>
        /// ebHighReading_CalculateUsage
        /// </summary>
        private const string m_EBHighReading_CalculateUsage = "ebHighReading_CalculateUsage";

        /// <summary>
        /// ebTotalBillableUsage
        /// </summary>
        private const string m_EBTotalBillableUsage = "ebTotalBillableUsage";

        /// <summary>
        /// cbBillZeroHighUsage
        /// </summary>
        private const string m_CBBillZeroHighUsage = "cbBillZeroHighUsage";

        /// <summary>
        /// cbRecordZeroHighReading
        /// </summary>
        private const string m_CBZeroHighReading = "cbRecordZeroHighReading";

        /// <summary>
        /// lblRecordZeroHighReading
        /// </summary>
        private const string m_LBLRecordZeroHighReading = "lblRecordZeroHighReading";

        /// <summary>
        /// lblHighEstimate
        /// </summary>
        private const string m_LBLHighEstimate = "lblHighEstimate";

        /// <summary>
        /// lblBillZeroHighUsage
        /// </summary>
        private const string m_LBLBillZeroHighUsage = "lblBillZeroHighUsage";

        #endregion
        #endregion

        /// <summary>
        /// Structure containing ResultCodes used by the applet.
        /// </summary>
        public struct ResultCodesApplet
        {
            /// <summary>
            /// NullReference
            /// </summary>
            public static long ComponentIsNull = 0;

            /// <summary>
            /// NOMeterReading
            /// </summary>
            public static long NOMeterReading = 1;

            /// <summary>
            /// FAILOperation
            /// </summary>
            public static long FAILOperation = 2;

            /// <summary>
            /// Error returned if Meter Reading Collection is empty
            /// </summary>
            public static long NOMeterReadingCollection = 3;

            /// <summary>
            /// Error returned if meter unit Type does not exist.
            /// </summary>
            public static long NOWaterMeterType = 4;

            /// <summary>
            /// USERMessage
            /// </summary>
            public static long USERMessage = 5;

            /// <summary>
            /// Error returned if loader failed to execute
            /// </summary>
            public static long FAILEDLoad = 6;
        }

        #region Page Methods

        /// <summary>
        /// PageUrl.
        /// </summary>
        protected override string PageUrl
        {
            // Joins the base page path with the standard reading page. InitView opens this URL for
            // meters that are not compound, and a separate compound page otherwise.
            get
            {
                return this.PagePath + "/" + ManageWMTRReadingApplet.m_WATER_METER_READINGPage;
            }
        }

        /// <summary>
        /// Used to store Work Order number
        /// </summary>
        protected int m_WorkOrderNumber = 1;

        /// <summary>
        /// Used to store Service Request number
        /// </summary>
        protected int m_ServiceRequestNumber = 1;

        /// <summary>
        /// RetrieveStateSettings
        /// </summary>
        /// <returns></returns>
        protected override Result RetrieveStateSettings()
        {
            // Restores the work order and service request numbers that SaveStateSettings wrote, so
            // LoadMeterReading can attach them to a new reading on a later request. Only the base
            // class result is returned; the two reads do not change it.
            Result res = base.RetrieveStateSettings();
            this.m_WorkOrderNumber = this.GetStateValue<int>("_WorkOrder");
            this.m_ServiceRequestNumber = this.GetStateValue<int>("_ServiceRequest");
            return res;
        }

        /// <summary>
        /// SaveStateSettings.
        /// </summary>
        /// <param name="final"></param>
        protected override void SaveStateSettings(bool final)
        {
            // Fields do not survive between requests, so the numbers that the four-argument
            // InitView placed in fields are persisted here. The final flag is only passed on to
            // the base class.
            base.SaveStateSettings(final);
            this.SaveStateValue("_WorkOrder", m_WorkOrderNumber);
            this.SaveStateValue("_ServiceRequest", m_ServiceRequestNumber);
        }

        /// <summary>
        /// CleanUpStateSettings
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            // Remove all state variables that are stored in Session
            this.ClearStateValue("AssetKey");
            // Removes each key this applet stores with SaveStateValue, so a later opening of the
            // page cannot pick up a stale reading key, compound flag or pending save request. The
            // base cleanup runs last, after the applet's own keys are gone.
            this.ClearStateValue("ReadingKey");
            this.ClearStateValue("ReadyFlag");
            this.ClearStateValue("InitialFlag");
            this.ClearStateValue("IsSaveClicked");
            this.ClearStateValue("MeterConfiguration");
            this.ClearStateValue("LowRegisterRolloverPrompt");
            this.ClearStateValue("HighRegisterRolloverPrompt");
            this.ClearStateValue("_WorkOrder");
            this.ClearStateValue("_ServiceRequest");
            base.CleanUpStateSettings();
        }

        /// <summary>
        /// To Load the meter reading component used by the page controls.
        /// </summary>
        /// <returns></returns>
        protected override Result SetDefaultValues()
        {
            // Creates an empty MeterReading component and registers it in CompList under
            // "MeterReading". Every handler later fetches this same instance by that key, so
            // values that event handlers set on it, such as the reader code or estimates, are on
            // the object that InsertMeterReading and UpdateMeterReading later save. Nothing is
            // added if the base defaults fail or the component cannot be created; handlers then
            // report NOMeterReading or ComponentIsNull.
            Result res = Result.Success;
            res += base.SetDefaultValues();
            if (res.IsSuccess)
            {
                // NewComponent resolves the class from its moniker for the current user, and the
                // as-cast gives null if the result is not an IMeterReading.
                IMeterReading bc = this.NewComponent(m_WATER_METER_READINGMoniker, this.CurrentUser) as IMeterReading;

                if (bc != null)
                {
                    this.CompList.Add(bc, m_WATER_METER_READING);
                }
            }
            return res;
        }
        #endregion

        #region Page Events

        /// <summary>
        /// Construtor
        /// </summary>
        public ManageWMTRReadingApplet() { }

        /// <summary>
        /// InitView Method
        /// </summary>
        /// <param name="p_AssetKey"></param>
        /// <param name="p_ReadingKey"></param>
        /// <param name="WOKey">Work Order Number</param>
        /// <param name="SRKey">Service Request Number</param>
        /// <returns></returns>
        public Result InitView(int p_AssetKey, int p_ReadingKey, int WOKey, int SRKey)
        {
            // This overload is used when the reading comes from a work order or service request.
            // The numbers go into fields so that SaveStateSettings persists them, and the two-key
            // InitView does the rest.
            m_WorkOrderNumber = WOKey;
            m_ServiceRequestNumber = SRKey;
            return InitView(p_AssetKey, p_ReadingKey);
        }

        /// <summary>
        /// Initial Method for the applet.
        /// </summary>
        /// <param name="p_AssetKey"></param>
        /// <param name="p_ReadingKey"></param>
        public Result InitView(int p_AssetKey, int p_ReadingKey)
        {
            Result res = Result.Success;
            // Without this access right the method returns Result.Success without storing any
            // state and without opening a window.
            if (this.CurrentUser.HasAccess(47345) == false)
            {
                return res;
            }

            // Both keys are stored before anything is loaded, because InitialLoad reads them back
            // on the page's first request.
            this.SaveStateValue("AssetKey", p_AssetKey);
            this.SaveStateValue("ReadingKey", p_ReadingKey);
            bool m_bConfiguration = false;

            // These two components are created only to find the meter's register configuration.
            // The component the page works with comes from SetDefaultValues.
            IMeterReading meterreading = ServerApplication.NewComponent(m_WATER_METER_READINGMoniker, this.CurrentUser) as IMeterReading;
            IWaterMeter waterMeter = ServerApplication.NewComponent("Welririx.AssetManagement.Water.WaterMeter", this.CurrentUser) as IWaterMeter;
            if (meterreading == null || waterMeter == null)
            {
                return res;
            }

            // For an existing reading (key above the integer default), the reading is loaded and
            // its meter's unit type decides the configuration. Otherwise the meter itself is
            // loaded from the asset key, and an asset key of 1 or less ends the method with
            // success and no window.
            if (p_ReadingKey > NullDefault.IntDefault)
            {
                meterreading.ReadingKey = p_ReadingKey;
                res += meterreading.LoadByKey();
                if (meterreading.WaterMeter.UnitType.Configuration.Equals(MeterRegisterConfig.CompoundMeterWithUnitMultipliers))
                {
                    m_bConfiguration = true;
                }
            }
            else
            {
                if (p_AssetKey <= 1)
                {
                    return res;
                }
                waterMeter.AssetKey = p_AssetKey;
                res += waterMeter.LoadByKey();
                if (waterMeter.UnitType.Configuration.Equals(MeterRegisterConfig.CompoundMeterWithUnitMultipliers))
                {
                    m_bConfiguration = true;
                }
            }
            // MeterConfiguration is true only for the CompoundMeterWithUnitMultipliers unit type
            // configuration. Every other method casts this state value straight to bool, so it
            // must be stored here before the page loads; unboxing an absent value would throw.
            this.SaveStateValue("MeterConfiguration", m_bConfiguration);

            if (res.IsSuccess)
            {
                string strTitle = string.Empty;
                // The window title comes from the local string WaterMeterReadingTitle, and a
                // failed lookup keeps the window from opening.
                res += ServerApplication.Strings.LoadLocalString(ref strTitle, this, "WaterMeterReadingTitle");

                if (res.IsSuccess)
                {
                    // Compound meters open ManageCompoundWMTRReading.aspx at width 886 instead of
                    // 736, and both pages use height 630. The high-register branches elsewhere in
                    // this class run only when this flag is true.
                    if (m_bConfiguration)
                    {
                        res += this.OpenModalWindow(this.PagePath + "/ManageCompoundWMTRReading.aspx", 630, 886, strTitle);
                    }
                    else
                    {
                        res += this.OpenModalWindow(this.PageUrl, 630, 736, strTitle);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Override method of the ChildVisualApplet applet.
        /// </summary>
        /// <returns></returns>
        protected override Result InitialLoad()
        {
            Result res = Result.Success;

            // Runs on the first load of the page that InitView opened. The base load must succeed
            // before the stored keys are read back.
            res += base.InitialLoad();

            if (res.IsSuccess)
            {
                // Initialize save action status as false.
                int m_iAssetKey = Converter.CastToInt(this.GetStateValue("AssetKey"));
                int m_iReadingKey = Converter.CastToInt(this.GetStateValue("ReadingKey"));
                this.SaveStateValue("InitialFlag", "false");
                this.SaveStateValue("IsSaveClicked", "false");
                res += LoadMeterReading(m_iAssetKey, m_iReadingKey);
            }

            if (res.IsSuccess)
            {
                // Rendering runs only after a successful load, since it reads the component's unit
                // type, keys and flags.
                res += RenderMeterReading();
            }

            return res;
        }

        /// <summary>
        /// Close event of the save confirmation without previous reading
        /// </summary>
        /// <param name="p_ButtonPressed"></param>
        /// <returns></returns>
        public Result OnPreSaveMeterReadingClose(params object[] p_ButtonPressed)
        {
            Result res = Result.Success;
            if (p_ButtonPressed != null)
            {
                // The first argument holds the pressed button in a form that converts to a boolean
                // string, and only Yes continues. This box comes from
                // DisplayNoUsageCalculateMessage, where no save has run yet, so IsSaveClicked is
                // still "true" and SaveMeterReading goes on to insert or update.
                bool m_bYESButton = Converter.StringToBoolean(Converter.CastToString(p_ButtonPressed[0]));
                if (m_bYESButton)
                {
                    res += SaveMeterReading();
                }
            }

            return res;
        }

        /// <summary>
        /// Close event of the billable usage confirmation
        /// </summary>
        /// <param name="p_ButtonPressed"></param>
        /// <returns></returns>
        public Result OnBillableUsageConfirmationClose(params object[] p_ButtonPressed)
        {
            Result res = Result.Success;
            if (p_ButtonPressed != null)
            {
                bool m_bYESButton = Converter.StringToBoolean(Converter.CastToString(p_ButtonPressed[0]));
                if (m_bYESButton)
                {
                    // Yes means the user accepts a billable usage that differs from usage.
                    // SaveMeterReading reset IsSaveClicked to "false" before asking, so calling it
                    // again would do nothing. The insert or update is called directly instead: an
                    // update when the stored reading key is above 1, an insert otherwise.
                    int m_iKeyValue = Converter.CastToInt(this.GetStateValue("ReadingKey"));
                    if (m_iKeyValue > 1)
                    {
                        res += UpdateMeterReading();
                    }
                    else
                    {
                        res += InsertMeterReading();
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// OnClick event for Bill Zero control
        /// </summary>
        /// <returns></returns>
        public Result OnClickMeterReadingBillZero()
        {
            Result res = Result.Success;
            // Sets the billable usage box to the double default and checks Bill Zero. While that
            // box is checked, ShowBillableUsage leaves billable usage alone, so a later
            // recalculation keeps this choice. SaveMeterReading then finds that usage and billable
            // usage differ and asks for confirmation, unless usage is also the default.
            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
            res += this.SetControlValue(GetDecoratedName(m_CBBillZero), true);
            return res;
        }

        /// <summary>
        /// OnClick event for Bill Zero Compund Meter control
        /// </summary>
        /// <returns></returns>
        public Result OnClickMeterHighReadingBillZero()
        {
            // This is the high-register version of Bill Zero for compound meters.
            // ShowBillableUsage reads cbBillZeroHighUsage only when MeterConfiguration is true.
            Result res = Result.Success;
            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
            res += this.SetControlValue(GetDecoratedName(m_CBBillZeroHighUsage), true);
            return res;
        }

        /// <summary>
        /// OnClick event for Calculate button
        /// </summary>
        /// <returns></returns>
        public Result OnClickCalculateUsage()
        {
            Result res = Result.Success;
            // Calculate must not save, so IsSaveClicked is set to "false" and the chain that ends
            // in SaveMeterReading stops after showing the new usage.
            this.SaveStateValue("IsSaveClicked", "false");
            res += ProcessUsage();
            return res;
        }

        /// <summary>
        /// To process the calculation of Usage.
        /// </summary>
        /// <returns></returns>
        private Result ProcessUsage()
        {
            Result res = Result.Success;
            // Shared by Save and Calculate. For a stored reading, the date range and billed state
            // are checked first. If that check opened the "reading is billed" Yes/No box, isPrompt
            // is true and processing stops here until OnIsBilledConfirmationClose resumes it.
            // Otherwise the reading and date are validated, and the method either recalculates
            // usage or takes the no-previous-reading path, depending on whether the meter has an
            // earlier reading.
            int m_iReadingKey = Converter.CastToInt(this.GetStateValue("ReadingKey"));
            bool m_bIsPrompt = false;
            if (m_iReadingKey > 0)
            {
                res += ValidateReadingDataBeforeUpdate(ref m_bIsPrompt);
            }
            if (res.IsSuccess && !m_bIsPrompt)
            {
                res += ValidateReadingAndDate();
                if (res.IsSuccess)
                {
                    bool m_bReadingExist = false;
                    res += IsPreviousReadingExist(out m_bReadingExist);
                    if (res.IsSuccess)
                    {
                        if (m_bReadingExist)
                        {
                            // True tells PreCalculateUsage to refresh billable usage as well; the
                            // billed-confirmation path passes false instead.
                            res += PreCalculateUsage(true);
                        }
                        else
                        {
                            // Without an earlier reading, no usage can be derived.
                            // DisplayNoUsageCalculateMessage decides whether to inform the user,
                            // ask first or save.
                            res += DisplayNoUsageCalculateMessage();
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// To process the calculation of Usage.
        /// </summary>
        /// <returns></returns>
        public Result PreCalculateUsage(Boolean p_bReCalculateBillableUsage)
        {
            Result res = Result.Success;
            // Usage is recomputed only when the reading, high reading, date, No Read state or
            // initial flag changed since the last calculation; otherwise the values on screen are
            // current and the reading goes straight to SaveMeterReading. Before recomputing, the
            // previous-reading panel is refreshed for the date now in the form, because a new date
            // can select a different previous reading.
            if (IsReadingAndDateModified())
            {
                // The date is read again from the form because ProcessPreviousReading needs the
                // date as now entered, not the date as loaded.
                DateTime m_dtReadingDateTime = NullDefault.DateTimeDefault;
                res += GetFormControlValue(m_EBReadingDateTime, ref m_dtReadingDateTime);

                int m_iAssetKey = Converter.CastToInt(this.GetStateValue("AssetKey"));
                res += ProcessPreviousReading(m_iAssetKey, m_dtReadingDateTime);

                if (res.IsSuccess)
                {
                    res += CalculateUsage(p_bReCalculateBillableUsage);
                }
            }
            else
            {
                // With nothing changed, SaveMeterReading compares the usage and billable usage
                // already on the form. After Calculate, IsSaveClicked is "false", so nothing is
                // saved.
                res += SaveMeterReading();
            }
            return res;
        }

        /// <summary>
        /// OnClick event for Mark Intial
        /// </summary>
        /// <returns></returns>
        public Result OnClickMeterReadingInitial()
        {
            Result res = Result.Success;

            // Initial and Final are kept mutually exclusive: marking Initial unchecks Final, and
            // OnClickMeterReadingFinal does the reverse.
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            bool m_bFinal = NullDefault.BoolDefault;
            res += GetFormControlValue(m_CBFinal, ref m_bFinal);
            if (res.IsSuccess)
            {
                if (m_bFinal)
                {
                    res += this.SetControlValue(GetDecoratedName(m_CBFinal), Converter.CastToString(NullDefault.BoolDefault));
                }
            }

            // An initial reading has no usage, so usage and billable usage are set to the double
            // default. Compound meters get the same for the high-register pair.
            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBUsage), Converter.CastToString(NullDefault.DoubleDefault));
            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
            if (m_bConfiguration)
            {
                res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighUsage), Converter.CastToString(NullDefault.DoubleDefault));
                res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
            }
            // InitialFlag makes the next IsReadingAndDateModified report a change once, even when
            // reading and date are untouched, so the usage path runs for the initial state. That
            // method resets the flag to "false".
            this.SaveStateValue("InitialFlag", "true");
            return res;
        }

        /// <summary>
        /// OnClick event for Mark Final
        /// </summary>
        /// <returns></returns>
        public Result OnClickMeterReadingFinal()
        {
            Result res = Result.Success;

            bool m_bInitial = NullDefault.BoolDefault;
            res += GetFormControlValue(m_CBIntial, ref m_bInitial);
            if (res.IsSuccess)
            {
                if (m_bInitial)
                {
                    // Only Initial is cleared here; Final needs no usage reset.
                    res += this.SetControlValue(GetDecoratedName(m_CBIntial), Converter.CastToString(NullDefault.BoolDefault));
                }
            }
            return res;
        }

        /// <summary>
        /// OnClick event for Mark Record Zero High Reading
        /// </summary>
        /// <returns></returns>
        public Result OnClickMeterHighReadingRecordZero()
        {
            Result res = Result.Success;
            // Record Zero writes the double default into both the high reading and its
            // _CalculateUsage copy, so this click alone does not count as a change in
            // IsReadingAndDateModified. It also checks cbRecordZeroHighReading, which lets
            // ValidateReadingAndDate accept a default high reading instead of reporting
            // NOHighReadingToCalculateUsage.
            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighReading), Converter.CastToString(NullDefault.DoubleDefault));
            res += this.SetControlValue(GetDecoratedName(m_CBZeroHighReading), true);
            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighReading_CalculateUsage), Converter.CastToString(NullDefault.DoubleDefault));
            return res;
        }

        /// <summary>
        /// OnClick event for Mark Record Zero Reading
        /// </summary>
        /// <returns></returns>
        public Result OnClickMeterReadingRecordZero()
        {
            Result res = Result.Success;
            // This is the low-register version: reading and shadow copy both go to the double
            // default, and the checked cbRecordZeroReading lets ValidateReadingAndDate accept that
            // value instead of reporting NOReadingToCalculateUsage.
            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBReading), Converter.CastToString(NullDefault.DoubleDefault));
            res += this.SetControlValue(GetDecoratedName(m_CBZeroReading), true);
            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBReading_CalculateUsage), Converter.CastToString(NullDefault.DoubleDefault));
            return res;
        }

        /// <summary>
        /// OnClick event for Save button
        /// </summary>
        /// <returns></returns>
        public Result OnClickMeterReadingSave()
        {
            Result res = Result.Success;

            // Nothing happens unless the page validators pass. Setting IsSaveClicked to "true" is
            // what later lets SaveMeterReading insert or update; ProcessUsage then runs the same
            // checks as Calculate.
            if (this.ValidatePageControls() == true)
            {
                this.SaveStateValue("IsSaveClicked", "true");
                res += ProcessUsage();
            }
            return res;
        }

        /// <summary>
        /// OnIsBilledConfirmationClose
        /// </summary>
        /// <param name="p_ButtonPressed"></param>
        /// <returns></returns>
        public Result OnIsBilledConfirmationClose(params object[] p_ButtonPressed)
        {
            Result res = Result.Success;
            if (p_ButtonPressed != null)
            {
                bool m_bYESButton = Converter.StringToBoolean(Converter.CastToString(p_ButtonPressed[0]));
                if (m_bYESButton)
                {
                    // Yes on the billed warning repeats ProcessUsage from the reading validation
                    // onward, skipping the billed check that raised the prompt. False is passed so
                    // that the billable usage of a billed reading is not recalculated, although
                    // usage itself may still be recomputed.
                    res += ValidateReadingAndDate();
                    if (res.IsSuccess)
                    {
                        bool m_bReadingExist = false;
                        res += IsPreviousReadingExist(out m_bReadingExist);
                        if (res.IsSuccess)
                        {
                            if (m_bReadingExist)
                            {
                                res += PreCalculateUsage(false);
                            }
                            else
                            {
                                res += DisplayNoUsageCalculateMessage();
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// OnClick event for OpenMeterReaderCode.
        /// </summary>
        /// <returns></returns>
        public Result OnOpenMeterReaderCode()
        {
            Result res = Result.Success;
            // Opens the reader-code picker with the argument "Water"; the selection comes back
            // through OnWaterReaderPopUpClose.
            res += this.CallChildApplet("Welririx.AssetManagement.MeterReaderCodePopUpApplet", new EventDelegate(this.OnWaterReaderPopUpClose), "Water");
            return res;
        }

        /// <summary>
        /// OnClosePopup
        /// </summary>
        /// <param name="p_GridRowState"></param>
        /// <returns></returns>
        public Result OnWaterReaderPopUpClose(params object[] p_GridRowState)
        {
            Result res = Result.Success;
            if (p_GridRowState != null && p_GridRowState.Length > 0)
            {
                // The popup returns its grid state as the first argument. The Code cell of the
                // first selected row is written to the component's ReaderCode, not to a form
                // control. If no arguments or no grid state come back, nothing changes.
                GridState gridState = p_GridRowState[0] as GridState;
                if (gridState != null)
                {
                    GridState.GridRow row = gridState.SelectedRows[0];
                    string m_sCode = row.Cells.GetByInternalColumnID("Code").Value.ToString();

                    IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
                    if (meterRead != null)
                    {
                        meterRead.ReaderCode.Code = m_sCode;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// OnClick event for Mark Estimate
        /// </summary>
        /// <returns></returns>
        public Result OnClickEstimateReading()
        {
            Result res = Result.Success;
            // Estimates the low-register reading from the configured usage-estimation rules, using
            // only the first setup in the loaded collection. If none is configured, the user sees
            // NOESTIMATIONSetup and the reading keeps its values.
            IMeterReading meterRead = CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
            if (meterRead != null)
            {
                //Get Estimation Setup
                IUsageEstimationSetupCollection estimateSetupColl = NewComponent(m_USAGEESTIMATIONSETUPSMoniker, CurrentUser) as IUsageEstimationSetupCollection;
                if (estimateSetupColl != null)
                {
                    // The setup collection is loaded again on every click, and a failed load
                    // returns FAILEDLoad.
                    res += estimateSetupColl.Load();
                    if (res.IsSuccess)
                    {
                        if (estimateSetupColl.Count > 0)
                        {
                            IUsageEstimationSetup estimateSetup = estimateSetupColl[0] as IUsageEstimationSetup;
                            double m_dEstimatedUsage = NullDefault.DoubleDefault;
                            bool m_bApplyDefaultReads = NullDefault.BoolDefault;
                            string m_strWarningMessage = NullDefault.StringDefault;

                            IUsageEstimateHistory estimateHistory = NewComponent("Welririx.MeterManagement.Water.UsageEstimateHistory", CurrentUser) as IUsageEstimateHistory;
                            // A second component copied from the current one looks up the reading
                            // before it. That reading's Reading is the base the estimate is added
                            // to.
                            IMeterReading previousReading = NewComponent(m_WATER_METER_READINGMoniker, CurrentUser) as IMeterReading;
                            res += previousReading.CopyFrom(meterRead);
                            res += previousReading.GetPreviousReading(true);

                            if (estimateHistory != null)
                            {
                                bool m_bIsConsecutiveFail = NullDefault.BoolDefault;
                                // The consecutive-estimate rule is checked for the meter's address
                                // key and position. When it fails, InvalidEstimateReading is shown
                                // and the reading is left unchanged.
                                res += estimateSetup.ValidateConsecutiveEstimateReadings(meterRead.WaterMeter.Address.AddressKey, meterRead.WaterMeter.Position, ref m_bIsConsecutiveFail);

                                if (!m_bIsConsecutiveFail)
                                {
                                    // Cycle readings use the setup's single-cycle rule group and
                                    // other readings the non-cycle group. The false first argument
                                    // is the only difference from OnClickEstimateHighReading,
                                    // which passes true and fills the high-register fields.
                                    if (meterRead.IsCycle)
                                    {
                                        res += ((IUsageEstimationSetupBase)estimateSetup).DefaultSingleCycleRuleGroup.EvaluateEstimatedUsage(false, meterRead.WaterMeter.Address.AddressKey, meterRead.WaterMeter.Position, meterRead, ref m_dEstimatedUsage, ref m_bApplyDefaultReads, ref m_strWarningMessage);
                                    }
                                    else
                                    {
                                        res += ((IUsageEstimationSetupBase)estimateSetup).DefaultSingleNonCycleRuleGroup.EvaluateEstimatedUsage(false, meterRead.WaterMeter.Address.AddressKey, meterRead.WaterMeter.Position, meterRead, ref m_dEstimatedUsage, ref m_bApplyDefaultReads, ref m_strWarningMessage);
                                    }

                                    if (res.IsSuccess)
                                    {
                                        // The estimate becomes both usage and billable usage, and
                                        // the reading is the previous reading plus that usage: a
                                        // previous reading of 1200 and an estimate of 35 give
                                        // reading 1235, usage 35 and billable 35. The reading is
                                        // flagged estimated and no longer no-read. Only the
                                        // component changes; this method sets no form control
                                        // values.
                                        meterRead.Reading = previousReading.Reading + m_dEstimatedUsage;
                                        meterRead.Usage = m_dEstimatedUsage;
                                        meterRead.BillableUsage = m_dEstimatedUsage;
                                        meterRead.IsNoRead = false;
                                        meterRead.IsEstimate = true;
                                    }
                                }
                                else
                                {
                                    res += DisplayMessage("InvalidEstimateReading", NullDefault.StringDefault);
                                }
                            }
                            else
                            {
                                // If the estimate history component cannot be created, no estimate
                                // is made and a ComponentIsNull error is returned.
                                res += new Result(this, ManageWMTRReadingApplet.ResultCodesApplet.ComponentIsNull, ResultSeverity.Error, "UsageEstimateHistory component is null in OnClickEstimateReading().");
                            }
                        }
                        else
                        {
                            // With no setup configured, the NOESTIMATIONSetup text appears in an
                            // OK box. This path adds no error result of its own.
                            string strMessage = NullDefault.StringDefault;
                            res += this.LoadLocalString(ref strMessage, "NOESTIMATIONSetup");
                            res += this.OpenMessageBox(strMessage, CmdShowMessageBox.MessageBoxType.OK);
                        }
                    }
                    else
                    {
                        res += new Result(this, ManageWMTRReadingApplet.ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "UsageEstimation Setup load failed in OnClickEstimateReading().");
                    }
                }
                else
                {
                    res += new Result(this, ManageWMTRReadingApplet.ResultCodesApplet.ComponentIsNull, ResultSeverity.Error, "MeterManagement.Water.UsageEstimationSetup component is null in OnClickEstimateReading().");
                }
            }
            else
            {
                res += new Result(this, ManageWMTRReadingApplet.ResultCodesApplet.ComponentIsNull, ResultSeverity.Error, "MeterReading component is null in OnClickEstimateReading().");
            }
            return res;
        }

        /// <summary>
        /// OnClickEstimateHighReading
        /// </summary>
        /// <returns></returns>
        public Result OnClickEstimateHighReading()
        {
            Result res = Result.Success;
            // High-register version of OnClickEstimateReading for compound meters. It uses the
            // same setup, rule group and consecutive-estimate checks, but asks the rule group with
            // true and puts the result into HighReading, HighUsage and HighBillableUsage. The
            // low-register values stay as they are.
            IMeterReading meterRead = CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
            if (meterRead != null)
            {
                //Get Estimation Setup
                IUsageEstimationSetupCollection estimateSetupColl = NewComponent(m_USAGEESTIMATIONSETUPSMoniker, CurrentUser) as IUsageEstimationSetupCollection;
                if (estimateSetupColl != null)
                {
                    res += estimateSetupColl.Load();
                    if (res.IsSuccess)
                    {
                        if (estimateSetupColl.Count > 0)
                        {
                            IUsageEstimationSetup estimateSetup = estimateSetupColl[0] as IUsageEstimationSetup;
                            double m_dEstimatedUsage = NullDefault.DoubleDefault;
                            bool m_bApplyDefaultReads = NullDefault.BoolDefault;
                            string m_strWarningMessage = NullDefault.StringDefault;

                            IUsageEstimateHistory estimateHistory = NewComponent("Welririx.MeterManagement.Water.UsageEstimateHistory", CurrentUser) as IUsageEstimateHistory;
                            IMeterReading previousReading = NewComponent(m_WATER_METER_READINGMoniker, CurrentUser) as IMeterReading;
                            res += previousReading.CopyFrom(meterRead);
                            res += previousReading.GetPreviousReading(true);

                            if (estimateHistory != null)
                            {
                                bool m_bIsConsecutiveFail = NullDefault.BoolDefault;
                                res += estimateSetup.ValidateConsecutiveEstimateReadings(meterRead.WaterMeter.Address.AddressKey, meterRead.WaterMeter.Position, ref m_bIsConsecutiveFail);

                                if (!m_bIsConsecutiveFail)
                                {
                                    if (meterRead.IsCycle)
                                    {
                                        res += ((IUsageEstimationSetupBase)estimateSetup).DefaultSingleCycleRuleGroup.EvaluateEstimatedUsage(true, meterRead.WaterMeter.Address.AddressKey, meterRead.WaterMeter.Position, meterRead, ref m_dEstimatedUsage, ref m_bApplyDefaultReads, ref m_strWarningMessage);
                                    }
                                    else
                                    {
                                        res += ((IUsageEstimationSetupBase)estimateSetup).DefaultSingleNonCycleRuleGroup.EvaluateEstimatedUsage(true, meterRead.WaterMeter.Address.AddressKey, meterRead.WaterMeter.Position, meterRead, ref m_dEstimatedUsage, ref m_bApplyDefaultReads, ref m_strWarningMessage);
                                    }

                                    if (res.IsSuccess)
                                    {
                                        // A previous high reading of 80 and an estimate of 5 give
                                        // HighReading 85, HighUsage 5 and HighBillableUsage 5.
                                        // IsEstimate and IsNoRead are shared with the low
                                        // register, so they change for the whole reading.
                                        meterRead.HighReading = previousReading.HighReading + m_dEstimatedUsage;
                                        meterRead.HighUsage = m_dEstimatedUsage;
                                        meterRead.HighBillableUsage = m_dEstimatedUsage;
                                        meterRead.IsNoRead = false;
                                        meterRead.IsEstimate = true;
                                    }
                                }
                                else
                                {
                                    res += DisplayMessage("InvalidEstimateReading", NullDefault.StringDefault);
                                }
                            }
                            else
                            {
                                res += new Result(this, ManageWMTRReadingApplet.ResultCodesApplet.ComponentIsNull, ResultSeverity.Error, "UsageEstimateHistory component is null in OnClickEstimateHighReading().");
                            }
                        }
                        else
                        {
                            string strMessage = NullDefault.StringDefault;
                            res += this.LoadLocalString(ref strMessage, "NOESTIMATIONSetup");
                            res += this.OpenMessageBox(strMessage, CmdShowMessageBox.MessageBoxType.OK);
                        }
                    }
                    else
                    {
                        res += new Result(this, ManageWMTRReadingApplet.ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "UsageEstimation Setup load failed in OnClickEstimateHighReading().");
                    }
                }
                else
                {
                    res += new Result(this, ManageWMTRReadingApplet.ResultCodesApplet.ComponentIsNull, ResultSeverity.Error, "MeterManagement.Water.UsageEstimationSetup component is null in OnClickEstimateHighReading().");
                }
            }
            else
            {
                res += new Result(this, ManageWMTRReadingApplet.ResultCodesApplet.ComponentIsNull, ResultSeverity.Error, "MeterReading component is null in OnClickEstimateReading().");
            }
            return res;
        }

        /// <summary>
        /// OnClick event for OpenMeterProblemCode.
        /// </summary>
        /// <returns></returns>
        public Result OnOpenMeterProblemCode()
        {
            Result res = Result.Success;
            // The problem-code picker works like the reader-code picker, and its result comes back
            // through OnWaterProblemPopUpClose.
            res += this.CallChildApplet("Welririx.AssetManagement.MeterProblemCodePopUpApplet", new EventDelegate(this.OnWaterProblemPopUpClose), "Water");
            return res;
        }

        /// <summary>
        /// OnClosePopup
        /// </summary>
        /// <param name="p_GridRowState"></param>
        /// <returns></returns>
        public Result OnWaterProblemPopUpClose(params object[] p_GridRowState)
        {
            Result res = Result.Success;
            if (p_GridRowState != null && p_GridRowState.Length > 0)
            {
                GridState gridState = p_GridRowState[0] as GridState;
                if (gridState != null)
                {
                    // The Code cell of the first selected row becomes the component's
                    // ProblemCode.Code.
                    GridState.GridRow row = gridState.SelectedRows[0];
                    string m_sCode = row.Cells.GetByInternalColumnID("Code").Value.ToString();

                    IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
                    if (meterRead != null)
                    {
                        meterRead.ProblemCode.Code = m_sCode;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// OnClick event to enable and populate the controls based on No Read checkbox value.
        /// </summary>
        /// <returns></returns>
        public Result OnNoReadChange()
        {
            Result res = Result.Success;
            // Switches the form between a no-read entry and a normal one. If the checkbox value
            // cannot be read, or the component is missing, no control is touched.
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");
            bool m_bNoRead = false;
            res += GetFormControlValue(m_CBNoRead, ref m_bNoRead);

            IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
            if (meterRead != null && res.IsSuccess)
            {
                if (m_bNoRead)
                {
                    // Checking No Read on a reading that is not billed clears usage, billable
                    // usage and days between reads, and disables the reading and billable inputs.
                    // Ready to Bill, Estimate and Initial are unchecked and disabled, and the Bill
                    // Zero, Calculate, Estimate and Record Zero links are turned off. Record Zero
                    // Reading is checked so that a default reading passes ValidateReadingAndDate.
                    // A billed reading is left unchanged.
                    if (!meterRead.IsBilled)
                    {
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBUsage), Converter.CastToString(NullDefault.DoubleDefault));
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBDaysBetweenReads), Converter.CastToString(NullDefault.DoubleDefault));

                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_EBBillableUsage, "enabled", false);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_EBReading, "enabled", false);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_CBIsReadyToBill, "enabled", false);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_CBEstimate, "enabled", false);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_CBIntial, "enabled", false);

                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_CBIsReadyToBill, "checked", false);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_CBEstimate, "checked", false);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_CBIntial, "checked", false);

                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLBillZeroUsage, "InfoViewerEnable", false);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLCalculateUsage, "InfoViewerEnable", false);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLEstimate, "InfoViewerEnable", false);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLRecordZeroReading, "InfoViewerEnable", false);

                        res += this.SetControlValue(GetDecoratedName(m_CBZeroReading), true);

                        // Compound meters get the same treatment for the high reading, high usage
                        // and high billable usage.
                        if (m_bConfiguration)
                        {
                            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighUsage), Converter.CastToString(NullDefault.DoubleDefault));
                            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
                            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighReading), Converter.CastToString(NullDefault.DoubleDefault));

                            res += this.SetControlAttribute(ManageWMTRReadingApplet.m_EBHighBillableUsage, "enabled", false);
                            res += this.SetControlAttribute(ManageWMTRReadingApplet.m_EBHighReading, "enabled", false);

                            res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLRecordZeroHighReading, "InfoViewerEnable", false);
                            res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLHighEstimate, "InfoViewerEnable", false);
                            res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLBillZeroHighUsage, "InfoViewerEnable", false);
                        }
                    }
                }
                else
                {
                    // Unchecking No Read re-enables the inputs and links but does not restore the
                    // cleared values or uncheck Record Zero Reading. This branch runs whether or
                    // not the reading is billed.
                    res += this.SetControlAttribute(ManageWMTRReadingApplet.m_EBBillableUsage, "enabled", true);
                    res += this.SetControlAttribute(ManageWMTRReadingApplet.m_EBReading, "enabled", true);
                    res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLBillZeroUsage, "InfoViewerEnable", true);
                    res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLCalculateUsage, "InfoViewerEnable", true);
                    res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLEstimate, "InfoViewerEnable", true);
                    res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLRecordZeroReading, "InfoViewerEnable", true);

                    res += this.SetControlAttribute(ManageWMTRReadingApplet.m_CBIsReadyToBill, "enabled", true);
                    res += this.SetControlAttribute(ManageWMTRReadingApplet.m_CBEstimate, "enabled", true);
                    res += this.SetControlAttribute(ManageWMTRReadingApplet.m_CBIntial, "enabled", true);

                    if (m_bConfiguration)
                    {
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_EBHighBillableUsage, "enabled", true);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_EBHighReading, "enabled", true);

                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLRecordZeroHighReading, "InfoViewerEnable", true);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLHighEstimate, "InfoViewerEnable", true);
                        res += this.SetControlAttribute(ManageWMTRReadingApplet.m_LBLBillZeroHighUsage, "InfoViewerEnable", true);
                    }
                }
            }
            return res;
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// To Process the database errors.
        /// </summary>
        /// <param name="p_Code"></param>
        /// <returns></returns>
        private Result CheckFailure(long p_Code)
        {
            Result res = Result.Success;
            // Turns two specific failure codes from a failed Add or Update into user messages
            // taken from the local strings PrimaryKeyVoilation and RecordChanged, returned as
            // USERMessage with informational severity. Every other code becomes a USERMessage
            // error. Each message variable starts out holding its own key name before
            // LoadLocalString is called.
            if (p_Code == 6011L)
            {
                string m_strStrValidIdMissing = "PrimaryKeyVoilation";
                res += this.LoadLocalString(ref m_strStrValidIdMissing, "PrimaryKeyVoilation");
                res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_strStrValidIdMissing);
            }
            else if (p_Code == 2018L)
            {
                string m_strRecordChanged = "RecordChanged";
                res += this.LoadLocalString(ref m_strRecordChanged, "RecordChanged");
                res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_strRecordChanged);
            }
            else
            {
                res += new Result(this, ResultCodesApplet.USERMessage, ResultSeverity.Error, res.Description);
            }
            return res;
        }

        /// <summary>
        /// To calculate usage.
        /// </summary>
        /// <returns></returns>
        private Result CalculateUsage(bool p_bReCalculateBillableUsage)
        {
            Result res = Result.Success;
            // Initial readings have no usage, so they skip calculation and go straight to
            // SaveMeterReading. Otherwise both meter configurations go through ShowUsage, which
            // works out both registers when MeterConfiguration is true.
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            bool m_bInitial = false;
            res += GetFormControlValue(m_CBIntial, ref m_bInitial);

            if (res.IsSuccess)
            {
                if (!m_bInitial)
                {
                    IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;

                    if (meterRead != null)
                    {
                        if (m_bConfiguration)
                        {
                            if (res.IsSuccess)
                            {
                                res += ShowUsage(p_bReCalculateBillableUsage);
                            }
                        }

                        else
                        {
                            res += ShowUsage(p_bReCalculateBillableUsage);
                        }
                    }
                    else
                    {
                        res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "Unable to load Meter Reading object in CalculateUsage.");
                    }
                }
                else
                {
                    res += SaveMeterReading();
                }
            }
            return res;
        }

        /// <summary>
        /// To Calculate Daily Average Usage.
        /// </summary>
        /// <returns></returns>
        private Result CalculateDailyAverage()
        {
            Result res = Result.Success;
            // Fills the lblDailyAverage label from the component's usage and the two dates on the
            // form. The day count comes from the component's DaysBetweenReadings and stays at the
            // integer default when the previous date box holds the default date.
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
            if (meterRead != null)
            {
                DateTime m_dtReadingDateTime = NullDefault.DateTimeDefault;
                res += GetFormControlValue(m_EBReadingDateTime, ref m_dtReadingDateTime);

                DateTime m_dtPrevReadingDateTime = NullDefault.DateTimeDefault;
                res += GetFormControlValue(m_EBPreviousReadingDateTime, ref m_dtPrevReadingDateTime);

                if (res.IsSuccess)
                {
                    double m_dUsage = NullDefault.DoubleDefault;
                    // Usage is read from the component, which ShowUsage updates before calling
                    // this method, and not from the usage box.
                    m_dUsage = meterRead.Usage;
                    if (res.IsSuccess)
                    {
                        int m_iDailyAverageUse = NullDefault.IntDefault;
                        int m_iNumberDays = NullDefault.IntDefault;

                        if (DateTime.Compare(m_dtPrevReadingDateTime, NullDefault.DateTimeDefault) != 0)
                        {
                            m_iNumberDays = meterRead.DaysBetweenReadings(m_dtReadingDateTime, m_dtPrevReadingDateTime);
                        }

                        // The average is computed only when the day count exceeds the integer
                        // default, and it is truncated to an int, not rounded. Compound meters use
                        // CompoundUsage times the low-register multiplier: multiplier 10,
                        // CompoundUsage 95 and 30 days give 950 / 30 = 31.67, shown as 31.
                        if (m_iNumberDays > NullDefault.IntDefault)
                        {
                            if (m_bConfiguration)
                            {
                                m_iDailyAverageUse = (int)(meterRead.WaterMeter.UnitType.LowRegisterMultiplier * meterRead.CompoundUsage / m_iNumberDays);
                            }
                            else
                            {
                                // A simple meter applies the low-register multiplier only when its
                                // unit type has a code other than empty or a single space.
                                // Multiplier 10, usage 7.5 and 30 days give 75 / 30 = 2.5, shown
                                // as 2.
                                if (meterRead.WaterMeter.UnitType != null &&
                                    meterRead.WaterMeter.UnitType.Code.Length > 0 &&
                                    !meterRead.WaterMeter.UnitType.Code.Equals(" "))
                                {
                                    m_iDailyAverageUse = (int)(meterRead.WaterMeter.UnitType.LowRegisterMultiplier * m_dUsage / m_iNumberDays);
                                }
                                else
                                {
                                    // Without a usable unit code, the raw usage is divided: usage
                                    // 45 over 30 days gives 1.5, shown as 1.
                                    m_iDailyAverageUse = (int)(m_dUsage / m_iNumberDays);
                                }
                            }
                        }

                        // The decorated id is used when GetDecoratedName returns one, and the
                        // plain id otherwise. The text reads, for example, "Daily average usage of
                        // 2 gal for 30 days.", using the unit type's UnitOfMeasure.
                        if (this.GetDecoratedName("lblDailyAverage") != null)
                        {
                            res += this.SetControlValue(GetDecoratedName("lblDailyAverage"), "Daily average usage of "
                                                            + m_iDailyAverageUse + " "
                                                            + meterRead.WaterMeter.UnitType.UnitOfMeasure
                                                            + " for "
                                                            + m_iNumberDays
                                                            + " days."
                                                            );
                        }
                        else
                        {
                            res += this.SetControlValue("lblDailyAverage", "Daily average usage of "
                                                            + m_iDailyAverageUse + " "
                                                            + meterRead.WaterMeter.UnitType.UnitOfMeasure
                                                            + " for "
                                                            + m_iNumberDays
                                                            + " days."
                                                            );
                        }
                    }
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "CalculateDailyAverage:- Unable to load Meter Reading object.");
            }

            return res;
        }

        /// <summary>
        /// To Check whether both the values are equal.
        /// </summary>
        /// <param name="p_FirstValue"></param>
        /// <param name="p_SecondValue"></param>
        private bool CheckEquals(double p_FirstValue, double p_SecondValue)
        {
            // Tests exact equality with two comparisons; both hold only when the values are equal.
            // So 2.5 matches 2.5, but 2.5 does not match 2.5000001. There is no tolerance, and NaN
            // never matches anything, not even itself. The class uses this to compare readings and
            // usages with their shadow copies and with the double default.
            bool m_bEquals = false;
            if (p_FirstValue >= p_SecondValue && p_FirstValue <= p_SecondValue)
            {
                m_bEquals = true;
            }
            return m_bEquals;
        }

        /// <summary>
        /// To display error messages.
        /// </summary>
        /// <param name="p_strMsgID"></param>
        /// <param name="p_strControlID"></param>
        /// <returns></returns>
        private Result DisplayMessage(string p_strMsgID, string p_strControlID)
        {
            Result res = Result.Success;
            string p_strMessage = NullDefault.StringDefault;

            // Loads the text for p_strMsgID. With no control id (the string default), the text is
            // shown in an OK message box; otherwise it becomes a validation message on the named
            // control. A failed display or a missing resource adds a FAILOperation error.
            res += ServerApplication.Strings.LoadLocalString(ref p_strMessage, this, p_strMsgID);
            if (res.IsSuccess)
            {
                if (p_strControlID.Equals(NullDefault.StringDefault))
                {
                    res += this.OpenMessageBox(p_strMessage, CmdShowMessageBox.MessageBoxType.OK);
                }
                else
                {
                    res += this.Page.AddCommand(new CmdSetValidationMsg(GetDecoratedName(p_strControlID), p_strMessage));
                }

                if (!res.IsSuccess)
                {
                    res += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Display Message failed in DisplayMessage().");
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Unable to read resource file in DisplayMessage().");
            }
            return res;
        }

        /// <summary>
        /// To get the value from the form controls.
        /// </summary>
        /// <param name="p_ControlName"></param>
        /// <param name="p_ControlValue"></param>
        private Result GetFormControlValue(string p_ControlName, ref double p_ControlValue)
        {
            Result res = Result.Success;
            // Double overload. GetControlValue with the decorated name is tried first. A non-empty
            // value is converted, and an empty one leaves the caller's starting value, which is
            // why callers start from NullDefault.DoubleDefault. When no value is posted, the
            // EditBox text is converted instead; if that control cannot be found either, a
            // FAILOperation error names it.
            object m_Value = this.GetControlValue(GetDecoratedName(p_ControlName));

            if (m_Value != null)
            {
                if (Converter.CastToString(m_Value).Length > 0)
                {
                    p_ControlValue = Converter.CastToDouble(m_Value);
                }
            }
            else
            {
                EditBox m_Edit = this.FindControl(GetDecoratedName(p_ControlName)) as EditBox;

                if (m_Edit != null)
                {
                    p_ControlValue = Converter.CastToDouble(m_Edit.Text);
                }
                else
                {
                    res += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "GetFormControlValue:- Unable to get "
                                        + p_ControlName + " control value.");
                }
            }
            return res;
        }

        /// <summary>
        /// To get the value from the form controls.
        /// </summary>
        /// <param name="p_ControlName"></param>
        /// <param name="p_ControlValue"></param>
        private Result GetFormControlValue(string p_ControlName, ref DateTime p_ControlValue)
        {
            Result res = Result.Success;
            // DateTime overload with the same lookup order. Conversion uses Convert.ToDateTime, so
            // text that is not a date throws a FormatException instead of producing a failed
            // Result.
            object m_Value = this.GetControlValue(GetDecoratedName(p_ControlName));

            if (m_Value != null)
            {
                if (Converter.CastToString(m_Value).Length > 0)
                {
                    p_ControlValue = Convert.ToDateTime(m_Value);
                }
            }
            else
            {
                EditBox m_Edit = this.FindControl(GetDecoratedName(p_ControlName)) as EditBox;

                if (m_Edit != null)
                {
                    p_ControlValue = Convert.ToDateTime(m_Edit.Text);
                }
                else
                {
                    res += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "GetFormControlValue:- Unable to get "
                                        + p_ControlName + " control value.");
                }
            }
            return res;
        }

        /// <summary>
        /// To get the value from the form controls.
        /// </summary>
        /// <param name="p_ControlName"></param>
        /// <param name="p_ControlValue"></param>
        private Result GetFormControlValue(string p_ControlName, ref bool p_ControlValue)
        {
            Result res = Result.Success;

            // Boolean overload with no EditBox fallback: a null posted value gives a FAILOperation
            // error, so a missing checkbox makes callers such as ValidateReadingAndDate and
            // CalculateUsage fail. An empty value keeps the caller's starting value.
            object m_Value = this.GetControlValue(GetDecoratedName(p_ControlName));

            if (m_Value != null)
            {
                if (Converter.CastToString(m_Value).Length > 0)
                {
                    p_ControlValue = Converter.StringToBoolean(Converter.CastToString(m_Value));
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "GetFormControlValue:- Unable to get "
                                        + p_ControlName + " control value.");
            }
            return res;
        }

        /// <summary>
        /// To get the value from the form controls.
        /// </summary>
        /// <param name="p_ControlName"></param>
        /// <param name="p_ControlValue"></param>
        private Result GetFormControlValue(string p_ControlName, ref string p_ControlValue)
        {
            Result res = Result.Success;

            // Unlike the other overloads, this string overload looks the value up with
            // GetControlValueContaining and the plain name. The EditBox fallback still uses the
            // decorated name.
            object m_Value = this.GetControlValueContaining(p_ControlName);

            if (m_Value != null)
            {
                if (Converter.CastToString(m_Value).Length > 0)
                {
                    p_ControlValue = Converter.CastToString(m_Value);
                }
            }
            else
            {
                EditBox m_Edit = this.FindControl(GetDecoratedName(p_ControlName)) as EditBox;

                if (m_Edit != null)
                {
                    p_ControlValue = m_Edit.Text;
                }
                else
                {
                    res += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "GetFormControlValue:- Unable to get "
                                        + p_ControlName + " control value.");
                }
            }
            return res;
        }

        /// <summary>
        /// To Insert Meter Reading.
        /// </summary>
        /// <returns></returns>
        private Result InsertMeterReading()
        {
            Result res = Result.Success;

            // Adds the new reading held in CompList and closes the modal view on success. On
            // failure, CheckFailure turns the failure code into a message, and the view stays
            // open.
            IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
            if (meterRead != null)
            {
                res += meterRead.Add(false, false);
                if (res.IsSuccess)
                {
                    res += this.CloseModalView();
                }
                else
                {
                    res += CheckFailure(res.Code);
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "InsertMeterReading:- Unable to Load MeterReading Object.");
            }
            return res;

        }

        /// <summary>
        /// To check whether the Meter Reading And Date Time are modified.
        /// </summary>
        private bool IsReadingAndDateModified()
        {
            Result res = Result.Success;

            // Decides whether usage must be recalculated by comparing each input with its
            // _CalculateUsage copy, which holds the value from the last calculation. A difference
            // copies the current value into the copy and reports a change, so a repeat call
            // without new edits reports none. For example, reading 1250 against copy 1200 updates
            // the copy to 1250 and returns true; the next call finds them equal.
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            double m_HighReading = NullDefault.DoubleDefault;
            double m_HighReading_CalculateUsage = NullDefault.DoubleDefault;

            bool m_bModified = false;

            double m_Reading = NullDefault.DoubleDefault;
            res += GetFormControlValue(m_EBReading, ref m_Reading);

            double m_Reading_CalculateUsage = NullDefault.DoubleDefault;
            res += GetFormControlValue(m_EBReading_CalculateUsage, ref m_Reading_CalculateUsage);

            // The high-register pair is read only for compound meters. Otherwise both stay at the
            // double default and compare as equal.
            if (m_bConfiguration)
            {
                res += GetFormControlValue(m_EBHighReading, ref m_HighReading);
                res += GetFormControlValue(m_EBHighReading_CalculateUsage, ref m_HighReading_CalculateUsage);
            }


            DateTime m_ReadingDateTime = NullDefault.DateTimeDefault;
            res += GetFormControlValue(m_EBReadingDateTime, ref m_ReadingDateTime);

            DateTime m_ReadingDateTime_CalculateUsage = NullDefault.DateTimeDefault;
            res += GetFormControlValue(m_EBReadingDateTime_CalculateUsage, ref m_ReadingDateTime_CalculateUsage);

            // If any form value could not be read, the method reports no change and updates
            // nothing; its Result is not returned, only the boolean.
            if (res.IsSuccess)
            {
                // A high-register difference updates only the high copy. The low reading and the
                // date are compared separately, and either difference makes the result true.
                if (m_bConfiguration && !CheckEquals(m_HighReading, m_HighReading_CalculateUsage))
                {
                    res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighReading_CalculateUsage), Converter.CastToString(m_HighReading));
                    m_bModified = true;
                }
                if (!CheckEquals(m_Reading, m_Reading_CalculateUsage) ||
                    DateTime.Compare(m_ReadingDateTime, m_ReadingDateTime_CalculateUsage) != 0
                    )
                {
                    res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBReading_CalculateUsage), Converter.CastToString(m_Reading));
                    res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBReadingDateTime_CalculateUsage), m_ReadingDateTime);
                    m_bModified = true;
                }
                else
                {
                    // With reading and date unchanged, the stored reading is loaded again to see
                    // whether the component's No Read flag now differs from the saved one. Such a
                    // difference on a saved reading (key above 1) counts as a change.
                    IMeterReading oldMeterRead = ServerApplication.NewComponent(m_WATER_METER_READINGMoniker, this.CurrentUser) as IMeterReading;
                    IMeterReading newMeterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
                    if (newMeterRead != null)
                    {
                        oldMeterRead.ReadingKey = newMeterRead.ReadingKey;
                        res += oldMeterRead.LoadByKey();
                        if (oldMeterRead.ReadingKey > 1 &&
                            oldMeterRead.IsNoRead != newMeterRead.IsNoRead)
                        {
                            m_bModified = true;
                        }
                    }
                    // InitialFlag, set by OnClickMeterReadingInitial, forces one pass down the
                    // recalculation path and is then reset to "false" so it counts only once.
                    object m_IsInitial = this.GetStateValue("InitialFlag");
                    if (m_IsInitial != null)
                    {
                        bool i_IsInitial = Converter.StringToBoolean(Converter.CastToString(m_IsInitial));
                        if (i_IsInitial)
                        {
                            m_bModified = true;
                            this.SaveStateValue("InitialFlag", "false");
                        }
                    }
                }
            }

            return m_bModified;
        }

        /// <summary>
        /// LoadMeterReading.
        /// </summary>
        /// <param name="p_AssetKey"></param>
        /// <param name="p_ReadingKey"></param>
        private Result LoadMeterReading(int p_AssetKey, int p_ReadingKey)
        {
            Result res = Result.Success;

            // Prepares the component held in CompList for either a stored reading or a new one.
            // For a stored reading, the key is loaded and IsReadyToBill is kept as ReadyFlag,
            // which UpdateMeterReading compares with the saved value. ReadyFlag is stored before
            // the load result is checked.
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
            if (meterRead != null)
            {
                if (p_ReadingKey > 1)
                {
                    meterRead.ReadingKey = p_ReadingKey;
                    res += meterRead.LoadByKey();

                    this.SaveStateValue("ReadyFlag", meterRead.IsReadyToBill);
                    if (res.IsSuccess)
                    {
                        // The date copy gets the stored reading date, so IsReadingAndDateModified
                        // sees no date change until the user edits the date.
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBReading_CalculateUsage), meterRead.ReadingDateTime);
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBReadingDateTime_CalculateUsage), meterRead.ReadingDateTime);
                        if (m_bConfiguration)
                        {
                            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighReading_CalculateUsage), meterRead.ReadingDateTime);
                        }
                        // On a billed reading the Ready to Bill checkbox is disabled, and the Bill
                        // Zero, Record Zero and Estimate links are switched off, as is the Record
                        // Zero High link on compound meters. Controls are found here by their
                        // plain ids, and each group changes only if every control in it is found.
                        if (meterRead.IsBilled)
                        {
                            CheckBox cbNoRead = this.FindControl(ManageWMTRReadingApplet.m_CBNoRead) as CheckBox;
                            CheckBox cbRTB = this.FindControl(ManageWMTRReadingApplet.m_CBIsReadyToBill) as CheckBox;
                            if (cbNoRead != null && cbRTB != null)
                            {
                                cbRTB.Enabled = false;
                            }

                            Label lblBZ = this.FindControl(ManageWMTRReadingApplet.m_LBLBillZeroUsage) as Label;
                            Label lblCalc = this.FindControl(ManageWMTRReadingApplet.m_LBLRecordZeroReading) as Label;
                            Label lblEst = this.FindControl(ManageWMTRReadingApplet.m_LBLEstimate) as Label;

                            if (lblBZ != null && lblEst != null && lblCalc != null)
                            {
                                lblBZ.InfoViewerEnabled = false;
                                lblEst.InfoViewerEnabled = false;
                                lblCalc.InfoViewerEnabled = false;
                            }

                            if (m_bConfiguration)
                            {
                                Label lblHighZ = this.FindControl(ManageWMTRReadingApplet.m_LBLRecordZeroHighReading) as Label;

                                if (lblHighZ != null)
                                {
                                    lblHighZ.InfoViewerEnabled = false;
                                }
                            }
                        }
                        // A saved no-read reading opens in the state OnNoReadChange produces. The
                        // reading and billable inputs are disabled, the links are off, and
                        // Estimate, Ready to Bill and Initial are unchecked and disabled. Usage
                        // values are not cleared here.
                        if (meterRead.IsNoRead)
                        {
                            EditBox eUsage = this.FindControl(ManageWMTRReadingApplet.m_EBUsage) as EditBox;
                            EditBox eBUsage = this.FindControl(ManageWMTRReadingApplet.m_EBBillableUsage) as EditBox;
                            EditBox eReading = this.FindControl(ManageWMTRReadingApplet.m_EBReading) as EditBox;

                            if (eUsage != null && eBUsage != null && eReading != null)
                            {
                                eBUsage.Enabled = false;
                                eReading.Enabled = false;
                            }

                            Label lblBZ = this.FindControl(ManageWMTRReadingApplet.m_LBLBillZeroUsage) as Label;
                            Label lblCalc = this.FindControl(ManageWMTRReadingApplet.m_LBLCalculateUsage) as Label;
                            Label lblEst = this.FindControl(ManageWMTRReadingApplet.m_LBLEstimate) as Label;
                            Label lblRecZ = this.FindControl(ManageWMTRReadingApplet.m_LBLRecordZeroReading) as Label;
                            CheckBox cbEstimate = this.FindControl(ManageWMTRReadingApplet.m_CBEstimate) as CheckBox;
                            CheckBox cbRTB = this.FindControl(ManageWMTRReadingApplet.m_CBIsReadyToBill) as CheckBox;
                            CheckBox cbIntial = this.FindControl(ManageWMTRReadingApplet.m_CBIntial) as CheckBox;

                            if (lblBZ != null && lblCalc != null && lblEst != null && lblRecZ != null)
                            {
                                lblBZ.InfoViewerEnabled = false;
                                lblCalc.InfoViewerEnabled = false;
                                lblEst.InfoViewerEnabled = false;
                                lblRecZ.InfoViewerEnabled = false;
                            }
                            if (cbEstimate != null)
                            {
                                cbEstimate.Enabled = false;
                                cbEstimate.Checked = false;
                            }
                            if (cbRTB != null)
                            {
                                cbRTB.Enabled = false;
                                cbRTB.Checked = false;
                            }
                            if (cbIntial != null)
                            {
                                cbIntial.Enabled = false;
                                cbIntial.Checked = false;
                            }
                            if (m_bConfiguration)
                            {
                                EditBox eHighUsage = this.FindControl(ManageWMTRReadingApplet.m_EBHighBillableUsage) as EditBox;
                                EditBox eHighReading = this.FindControl(ManageWMTRReadingApplet.m_EBHighReading) as EditBox;

                                if (eHighUsage != null && eHighReading != null)
                                {
                                    eHighUsage.Enabled = false;
                                    eHighReading.Enabled = false;
                                }

                                Label lblHighZ = this.FindControl(ManageWMTRReadingApplet.m_LBLRecordZeroHighReading) as Label;
                                if (lblHighZ != null)
                                {
                                    lblHighZ.InfoViewerEnabled = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A new reading is tied to the asset and dated now. It is linked to the work
                    // order and service request only when those numbers are above 1, the default
                    // of their fields.
                    meterRead.WaterMeter.AssetKey = p_AssetKey;
                    meterRead.ReadingDateTime = System.DateTime.Now;
                    if (this.m_ServiceRequestNumber > 1)
                    {
                        meterRead.ServiceRequest.ServiceRequestNumber = this.m_ServiceRequestNumber;
                    }
                    if (this.m_WorkOrderNumber > 1)
                    {
                        meterRead.WorkOrder.WorkOrderNumber = this.m_WorkOrderNumber;
                    }
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "LoadMeterReading:- Unable to Load Meter Reading Object.");
            }

            if (res.IsSuccess)
            {
                // When the page was opened by reading key alone, the asset key in state can be the
                // default. It is then taken from the loaded meter and stored, because
                // IsPreviousReadingExist and PreCalculateUsage read AssetKey from state later.
                // After that the previous-reading panel is filled for this reading's date.
                res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBReadingDateTime), meterRead.ReadingDateTime);
                if (p_AssetKey == NullDefault.IntDefault)
                {
                    p_AssetKey = meterRead.WaterMeter.AssetKey;
                    this.SaveStateValue("AssetKey", p_AssetKey);
                }

                res += ProcessPreviousReading(p_AssetKey, meterRead.ReadingDateTime);
            }
            return res;
        }

        /// <summary>
        /// ProcessPreviousReading.
        /// </summary>
        /// <param name="p_AssetKey"></param>
        /// <param name="p_ReadingDate"></param>
        private Result ProcessPreviousReading(int p_AssetKey, DateTime p_ReadingDate)
        {
            Result res = Result.Success;

            // Fills the read-only previous-reading panel. A new component, given the asset and the
            // date, asks GetPreviousReading for the earlier reading. The panel is filled only when
            // the returned key is above 1; otherwise it is blanked.
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            IMeterReading meterRead = NewComponent(m_WATER_METER_READINGMoniker, CurrentUser) as IMeterReading;
            if (meterRead != null)
            {
                meterRead.WaterMeter.AssetKey = p_AssetKey;
                meterRead.ReadingDateTime = p_ReadingDate;
                res = meterRead.GetPreviousReading(true);
                if (res.IsSuccess)
                {
                    if (meterRead.ReadingKey > 1)
                    {
                        res += this.SetControlValue(m_EBPreviousReadingDateTime, meterRead.ReadingDateTime);
                        res += this.SetControlValue(m_EBPreviousReading, Converter.CastToString(meterRead.Reading));
                        res += this.SetControlValue(m_EBPreviousUsage, Converter.CastToString(meterRead.Usage));
                        res += this.SetControlValue(m_EBPreviousBillableUsage, Converter.CastToString(meterRead.BillableUsage));
                        res += this.SetControlValue(m_EBPreviousReaderCode, Converter.CastToString(meterRead.ReaderCode.Code));
                        res += this.SetControlValue(m_EBPreviousProblemCode, Converter.CastToString(meterRead.ProblemCode.Code));
                        res += this.SetControlValue(m_EBPreviousFieldNotes, Converter.CastToString(meterRead.FieldNotes));
                        res += this.SetControlValue(m_EBPreviousDaysBetweenReads, Converter.CastToString(meterRead.DaysBetweenLastReading));

                        // The previous reading's flags are shown as checkbox values.
                        res += this.SetControlValue(m_CBPreviousCycle, meterRead.IsCycle);
                        res += this.SetControlValue(m_CBPreviousCorrected, meterRead.IsCorrected);
                        res += this.SetControlValue(m_CBPreviousEstimate, meterRead.IsEstimate);
                        res += this.SetControlValue(m_CBPreviousFinal, meterRead.IsFinal);
                        res += this.SetControlValue(m_CBPreviousNoRead, meterRead.IsNoRead);
                        res += this.SetControlValue(m_CBPreviousInitial, meterRead.IsInitial);
                        res += this.SetControlValue(m_CBPreviousReadyToBill, meterRead.IsReadyToBill);
                        if (m_bConfiguration)
                        {
                            res += this.SetControlValue(m_EBPreviousHighReading, Converter.CastToString(meterRead.HighReading));
                            res += this.SetControlValue(m_EBPreviousHighUsage, Converter.CastToString(meterRead.HighUsage));
                            // On compound meters the previous billable box is written again with
                            // CompoundBillableUsage, replacing the low-register billable usage set
                            // above.
                            res += this.SetControlValue(m_EBPreviousBillableUsage, Converter.CastToString(meterRead.CompoundBillableUsage));
                        }
                    }
                    else
                    {
                        // With no earlier reading, the text fields are emptied and the flags set
                        // to the boolean default. Compound meters also blank the previous high
                        // reading and high usage.
                        res += this.SetControlValue(m_EBPreviousReading, string.Empty);
                        res += this.SetControlValue(m_EBPreviousUsage, string.Empty);
                        res += this.SetControlValue(m_EBPreviousBillableUsage, string.Empty);
                        res += this.SetControlValue(m_EBPreviousReaderCode, string.Empty);
                        res += this.SetControlValue(m_EBPreviousProblemCode, string.Empty);
                        res += this.SetControlValue(m_EBPreviousFieldNotes, string.Empty);

                        res += this.SetControlValue(m_CBPreviousCycle, NullDefault.BoolDefault);
                        res += this.SetControlValue(m_CBPreviousCorrected, NullDefault.BoolDefault);
                        res += this.SetControlValue(m_CBPreviousEstimate, NullDefault.BoolDefault);
                        res += this.SetControlValue(m_CBPreviousFinal, NullDefault.BoolDefault);
                        res += this.SetControlValue(m_CBPreviousNoRead, NullDefault.BoolDefault);
                        res += this.SetControlValue(m_CBPreviousInitial, NullDefault.BoolDefault);
                        res += this.SetControlValue(m_CBPreviousReadyToBill, NullDefault.BoolDefault);
                        if (m_bConfiguration)
                        {
                            res += this.SetControlValue(m_EBPreviousHighReading, string.Empty);
                            res += this.SetControlValue(m_EBPreviousHighUsage, string.Empty);
                        }
                    }
                }
                else
                {
                    res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ProcessPreviousReading:- GetPreviousReading method failed.");
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ProcessPreviousReading:- Unable to Load MeterReading Object.");
            }

            return res;
        }

        /// <summary>
        /// RenderMeterReading.
        /// </summary>
        private Result RenderMeterReading()
        {
            Result res = Result.Success;
            // Prepares the form after loading. It sets decimal places from the low register, the
            // Corrected checkbox, the unit-of-measure labels and the Save access, and for stored
            // readings also the Record Zero boxes, the _CalculateUsage copies and the daily
            // average. A reading key above 1 means edit mode.
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            bool m_bEditMode = false;

            IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
            if (meterRead != null)
            {
                // The decimal count comes from the low register, and SetNoOfDecimals applies it to
                // every box.
                res += this.SetNoOfDecimals(meterRead.WaterMeter.UnitType.LowRegisterNumberOfDecimals);

                if (res.IsSuccess)
                {
                    if (meterRead.ReadingKey > 1)
                    {
                        m_bEditMode = true;
                    }
                    res += RenderCorrectedCheckbox(m_bEditMode);
                }

                if (res.IsSuccess)
                {
                    if (m_bConfiguration)
                    {
                        // Compound labels show multiplier and unit, such as "x 10 gal". The high
                        // labels use HighRegisterMultiplier; the low and total labels use the
                        // low-register multiplier.
                        res += this.SetControlValue(GetDecoratedName("lblHighUsageUOM"), "x "
                                                        + meterRead.WaterMeter.UnitType.HighRegisterMultiplier + " "
                                                        + meterRead.WaterMeter.UnitType.UnitOfMeasure
                                                        );
                        res += this.SetControlValue(GetDecoratedName("lblLowUsageUOM"), "x "
                                                        + meterRead.WaterMeter.UnitType.LowRegisterMultiplier + " "
                                                        + meterRead.WaterMeter.UnitType.UnitOfMeasure
                                                        );
                        res += this.SetControlValue(GetDecoratedName("lblTotalUsageUOM"), "x "
                                                        + meterRead.WaterMeter.UnitType.LowRegisterMultiplier + " "
                                                        + meterRead.WaterMeter.UnitType.UnitOfMeasure
                                                        );
                        res += this.SetControlValue(GetDecoratedName("lblPrevHighUsageUOM"), "x "
                                                        + meterRead.WaterMeter.UnitType.HighRegisterMultiplier + " "
                                                        + meterRead.WaterMeter.UnitType.UnitOfMeasure
                                                        );
                        res += this.SetControlValue(GetDecoratedName("lblPrevLowUsageUOM"), "x "
                                                        + meterRead.WaterMeter.UnitType.LowRegisterMultiplier + " "
                                                        + meterRead.WaterMeter.UnitType.UnitOfMeasure
                                                        );
                        res += this.SetControlValue(GetDecoratedName("lblPrevTotalUsageUOM"), "x "
                                                        + meterRead.WaterMeter.UnitType.LowRegisterMultiplier + " "
                                                        + meterRead.WaterMeter.UnitType.UnitOfMeasure
                                                        );

                    }
                    else
                    {
                        // Simple meters get the labels only when the unit type has a code other
                        // than empty or a single space. CalculateDailyAverage uses the same test
                        // before applying the multiplier.
                        if (meterRead.WaterMeter.UnitType != null &&
                            meterRead.WaterMeter.UnitType.Code.Length > 0 &&
                            !meterRead.WaterMeter.UnitType.Code.Equals(" "))
                        {
                            res += this.SetControlValue(GetDecoratedName("lblUsageUOM"), "x "
                                                        + meterRead.WaterMeter.UnitType.LowRegisterMultiplier + " "
                                                        + meterRead.WaterMeter.UnitType.UnitOfMeasure
                                                        );
                            res += this.SetControlValue(GetDecoratedName("lblPrevUsageUOM"), "x "
                                                        + meterRead.WaterMeter.UnitType.LowRegisterMultiplier + " "
                                                        + meterRead.WaterMeter.UnitType.UnitOfMeasure
                                                        );
                        }
                    }
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "RenderMeterReading:- Unable to Load Meter Reading Object.");
            }
            // The Save button gets one access id in edit mode and another for new readings. This
            // runs even when the component is missing, and then the new-reading id is used.
            Button btnSave = this.FindControl("btnSave") as Button;
            if (btnSave != null)
            {
                if (m_bEditMode)
                {
                    btnSave.ViewAccessId = 47347;
                }
                else
                {
                    btnSave.ViewAccessId = 47346;
                }
            }

            if (res.IsSuccess)
            {
                if (m_bEditMode)
                {
                    // A stored reading equal to the double default reopens with Record Zero
                    // checked, so ValidateReadingAndDate accepts it on the next save.
                    if (CheckEquals(meterRead.Reading, NullDefault.DoubleDefault))
                    {
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_CBZeroReading), true);
                    }

                    // The same applies to the high register on compound meters.
                    if (m_bConfiguration && CheckEquals(meterRead.HighReading, NullDefault.DoubleDefault))
                    {
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_CBZeroHighReading), true);
                    }

                    // The copies are seeded with the stored reading, date and high reading, so
                    // IsReadingAndDateModified reports no change until the user edits them, and a
                    // save without edits skips recalculation. Initial readings are not seeded and
                    // get no daily average.
                    if (!meterRead.IsInitial)
                    {
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBReading_CalculateUsage), Converter.CastToString(meterRead.Reading));
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBReadingDateTime_CalculateUsage), meterRead.ReadingDateTime);

                        if (m_bConfiguration)
                        {
                            res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighReading_CalculateUsage), Converter.CastToString(meterRead.HighReading));
                        }

                        if (res.IsSuccess)
                        {
                            res += CalculateDailyAverage();
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// RenderCorrectedCheckbox.
        /// </summary>
        /// <param name="p_EditMode"></param>
        private Result RenderCorrectedCheckbox(bool p_EditMode)
        {
            Result res = Result.Success;
            // New readings never show Corrected. A stored reading shows it disabled when already
            // corrected and hides it otherwise. A missing checkbox gives a FAILOperation error,
            // and RenderMeterReading then skips the unit-of-measure labels.
            CheckBox m_ChkBxCorrected = this.FindControl(ManageWMTRReadingApplet.m_CBCorrected) as CheckBox;

            if (m_ChkBxCorrected != null)
            {
                if (p_EditMode)
                {
                    IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
                    if (meterRead != null)
                    {
                        if (meterRead.IsCorrected)
                        {
                            m_ChkBxCorrected.Enabled = false;
                        }
                        else
                        {
                            m_ChkBxCorrected.Visible = false;
                        }
                    }
                    else
                    {
                        res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "Unable to load Meter Reading object in RenderCorrectedCheckbox.");
                    }
                }
                else
                {
                    m_ChkBxCorrected.Visible = false;
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "RenderCorrectedCheckbox:- Unable to find Corrected checkbox control.");
            }
            return res;
        }

        /// <summary>
        /// To Set Decimal Places for the Control.
        /// </summary>
        /// <param name="p_controlName"></param>
        /// <param name="p_NoofDecimals"></param>
        private Result SetDecimalPlaces(string p_controlName, int p_NoofDecimals)
        {
            Result res = Result.Success;
            // The edit box allows 9 characters plus the decimals: 2 decimals give MaxLength 11 and
            // DecimalPlaces 2. The count is cast to Int16 for DecimalPlaces.
            EditBox m_ebControl = this.FindControl(GetDecoratedName(p_controlName)) as EditBox;
            if (m_ebControl != null)
            {
                m_ebControl.MaxLength = 9 + p_NoofDecimals;
                m_ebControl.DecimalPlaces = (Int16)p_NoofDecimals;
            }
            else
            {
                res += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "SetDecimalPlaces:- Unable to find " + p_controlName + " control.");
            }
            return res;
        }

        /// <summary>
        /// To Set Decimal Places for the controls.
        /// </summary>
        /// <param name="p_NumberOfDecimals"></param>
        private Result SetNoOfDecimals(int p_NumberOfDecimals)
        {
            Result res = Result.Success;

            // Every reading, usage and billable box, current and previous, gets the low register's
            // decimal count, and so do the high-register boxes on compound meters. All boxes are
            // still tried when one is missing, and any missing box adds a further FAILOperation
            // error at the end.
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBReading, p_NumberOfDecimals);
            res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBPreviousReading, p_NumberOfDecimals);
            res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBUsage, p_NumberOfDecimals);
            res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBPreviousUsage, p_NumberOfDecimals);
            res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBBillableUsage, p_NumberOfDecimals);
            res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBPreviousBillableUsage, p_NumberOfDecimals);
            res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBReading_CalculateUsage, p_NumberOfDecimals);

            if (m_bConfiguration)
            {
                res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBHighReading, p_NumberOfDecimals);
                res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBPreviousHighReading, p_NumberOfDecimals);
                res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBHighUsage, p_NumberOfDecimals);
                res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBPreviousHighUsage, p_NumberOfDecimals);
                res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBHighBillableUsage, p_NumberOfDecimals);
                res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBTotalBillableUsage, p_NumberOfDecimals);
                res += SetDecimalPlaces(ManageWMTRReadingApplet.m_EBHighReading_CalculateUsage, p_NumberOfDecimals);
            }
            if (!res.IsSuccess)
            {
                res += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Unable to set Decimal positions in SetNoOfDecimals()");
            }

            return res;
        }

        /// <summary>
        /// To Calculate and Show the Usage.
        /// </summary>
        /// <returns></returns>
        private Result ShowUsage(Boolean p_bReCalculateBillableUsage)
        {
            Result res = Result.Success;
            // Recomputes usage through the component and writes it to both the form and the
            // component. The old usage is kept first, so billable usage is replaced only when it
            // still equalled the old usage. For example, old usage 10, billable 10 and new usage
            // 12 give billable 12, but with billable 8 it stays 8. No-read readings skip the
            // calculation but still get the daily average and the save step.
            IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            if (meterRead != null)
            {
                if (!meterRead.IsNoRead)
                {
                    double m_Usage = NullDefault.DoubleDefault;
                    double m_HighUsage = NullDefault.DoubleDefault;

                    if (m_bConfiguration)
                    {
                        // Usage comes from the component's CalculateHighUsage and
                        // CalculateLowUsage; compound meters need both registers.
                        res += meterRead.CalculateHighUsage(ref m_HighUsage);
                        res += meterRead.CalculateLowUsage(ref m_Usage);
                    }
                    else
                    {
                        res += meterRead.CalculateLowUsage(ref m_Usage);
                    }

                    double m_PreviousUsage = meterRead.Usage;
                    double m_PreviousHighUsage = meterRead.HighUsage;

                    if (m_bConfiguration)
                    {
                        // Form and component are kept in step, so CalculateDailyAverage, which
                        // reads the component, and SaveMeterReading, which reads the form, see the
                        // same usage.
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBUsage), m_Usage);
                        meterRead.Usage = m_Usage;

                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighUsage), m_HighUsage);
                        meterRead.HighUsage = m_HighUsage;
                    }
                    else
                    {
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBUsage), m_Usage);
                        meterRead.Usage = m_Usage;
                    }

                    if (m_bConfiguration)
                    {
                        // Compound meters compare sums over both registers. Old usages 10 and 5
                        // against billable 12 and 3 still count as equal, because 15 equals 15.
                        if (CheckEquals(m_PreviousUsage + m_PreviousHighUsage, meterRead.BillableUsage + meterRead.HighBillableUsage))
                        {
                            if (p_bReCalculateBillableUsage)
                            {
                                res += ShowBillableUsage(m_Usage, m_HighUsage);
                            }
                        }
                    }
                    else
                    {
                        if (CheckEquals(m_PreviousUsage, meterRead.BillableUsage))
                        {
                            if (p_bReCalculateBillableUsage)
                            {
                                res += ShowBillableUsage(m_Usage, NullDefault.IntDefault);
                            }
                        }
                    }
                }

                if (res.IsSuccess)
                {
                    // On a successful pass the average is refreshed and SaveMeterReading is
                    // reached; it saves only when Save was clicked.
                    res += CalculateDailyAverage();
                    if (res.IsSuccess)
                    {
                        res += SaveMeterReading();
                    }
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ShowUsage:- Unable to load Meter Reading object.");
            }

            return res;
        }

        /// <summary>
        /// To Show the Billable Usage to the End User
        /// </summary>
        /// <returns></returns>
        private Result ShowBillableUsage(double p_Usage, double p_HighUsage)
        {
            Result res = Result.Success;

            // Copies the new usage into billable usage unless Bill Zero is checked for that
            // register. The high register is handled only on compound meters; otherwise
            // p_HighUsage is ignored.
            bool m_bBillZeroUsage = NullDefault.BoolDefault;
            bool m_bBillZeroHighUsage = NullDefault.BoolDefault;
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            res += GetFormControlValue(m_CBBillZero, ref m_bBillZeroUsage);

            IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;

            if (meterRead != null)
            {
                if (!m_bBillZeroUsage)
                {
                    // With Bill Zero unchecked, usage 12 makes the box and the component's
                    // BillableUsage 12; with it checked, both keep their current value.
                    res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBBillableUsage), p_Usage);
                    meterRead.BillableUsage = p_Usage;
                }

                if (m_bConfiguration)
                {
                    res += GetFormControlValue(m_CBBillZeroHighUsage, ref m_bBillZeroHighUsage);
                    if (!m_bBillZeroHighUsage)
                    {
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighBillableUsage), p_HighUsage);
                        meterRead.HighBillableUsage = p_HighUsage;
                    }
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ShowBillableUsage:- Unable to Load MeterReading Object.");
            }
            return res;
        }

        /// <summary>
        /// IsPreviousReadingExist
        /// </summary>
        /// <param name="p_ReadingExist"></param>
        private Result IsPreviousReadingExist(out bool p_ReadingExist)
        {
            Result res = Result.Success;
            p_ReadingExist = false;

            DateTime m_ReadingDate = NullDefault.DateTimeDefault;
            res += GetFormControlValue(m_EBReadingDateTime, ref m_ReadingDate);

            int m_iAssetKey = Converter.CastToInt(this.GetStateValue("AssetKey"));

            // The meter has an earlier reading when GetPreviousReading, given the asset key from
            // state and the date in the form, returns a key above 1.
            IMeterReading previousMtrReading = NewComponent(m_WATER_METER_READINGMoniker, CurrentUser) as IMeterReading;
            if (previousMtrReading != null)
            {
                previousMtrReading.WaterMeter.AssetKey = m_iAssetKey;
                previousMtrReading.ReadingDateTime = m_ReadingDate;
                res = previousMtrReading.GetPreviousReading(true);
                if (res.IsSuccess)
                {
                    if (previousMtrReading.ReadingKey > 1)
                    {
                        p_ReadingExist = true;
                    }
                }
                else
                {
                    res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ProcessPreviousReading:- GetPreviousReading method failed.");
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ProcessPreviousReading:- Unable to Load MeterReading Object.");
            }
            return res;
        }

        /// <summary>
        /// SaveMeterReading
        /// </summary>
        private Result SaveMeterReading()
        {
            Result res = Result.Success;

            // After the usage path, this is the only place that inserts or updates. It acts only
            // when IsSaveClicked is "true" and resets it at once, so a confirmation box or a
            // second pass cannot save twice. bool.Parse expects a boolean string such as the
            // "true" or "false" this class writes, and throws on other text.
            object m_IsSaveClicked = this.GetStateValue("IsSaveClicked");

            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");
            if (m_IsSaveClicked != null)
            {
                bool i_IsSaveClicked = bool.Parse(Converter.CastToString(m_IsSaveClicked));
                if (i_IsSaveClicked)
                {
                    this.SaveStateValue("IsSaveClicked", "false");

                    int m_iKeyValue = Converter.CastToInt(this.GetStateValue("ReadingKey"));

                    // Usage and billable usage are read back from the form, not from the
                    // component, and a box with no value leaves its double default in place.
                    double m_dUsage = NullDefault.DoubleDefault;
                    double m_dBillableUsage = NullDefault.DoubleDefault;
                    if (res.IsSuccess)
                    {
                        res += GetFormControlValue(m_EBUsage, ref m_dUsage);
                        res += GetFormControlValue(m_EBBillableUsage, ref m_dBillableUsage);
                    }

                    if (res.IsSuccess)
                    {
                        if (m_bConfiguration)
                        {
                            double m_dHighUsage = NullDefault.DoubleDefault;
                            double m_dHighBillableUsage = NullDefault.DoubleDefault;

                            res += GetFormControlValue(m_EBHighUsage, ref m_dHighUsage);
                            res += GetFormControlValue(m_EBHighBillableUsage, ref m_dHighBillableUsage);

                            // When usage and billable usage match (summed over both registers on
                            // compound meters), the reading is saved: an update for a stored key
                            // above 1, an insert otherwise. When they differ, a Yes/No box asks
                            // whether to keep the different billable amount, and
                            // OnBillableUsageConfirmationClose finishes the save.
                            if (CheckEquals(m_dUsage + m_dHighUsage, m_dBillableUsage + m_dHighBillableUsage))
                            {
                                if (m_iKeyValue > 1)
                                {
                                    res += UpdateMeterReading();
                                }
                                else
                                {
                                    res += InsertMeterReading();
                                }
                            }
                            else
                            {
                                string m_strBillableQuestion = "DifferentUsageAndBillable";
                                res += this.LoadLocalString(ref m_strBillableQuestion, "DifferentUsageAndBillable");
                                if (res.IsSuccess)
                                {
                                    // Cancel is added as an extra button. Only Yes continues, and
                                    // because IsSaveClicked is already reset, any other answer
                                    // leaves the reading unsaved until Save is clicked again.
                                    res += this.OpenMessageBox(m_strBillableQuestion, CmdShowMessageBox.MessageBoxType.YesNo, new EventDelegate(OnBillableUsageConfirmationClose), new CmdShowMessageBox.MessageBoxButton[] { CmdShowMessageBox.MessageBoxButton.Cancel });
                                }
                            }
                        }
                        else
                        {
                            // For simple meters, usage 12 with billable 12 saves directly, while
                            // usage 12 with billable 8 raises the DifferentUsageAndBillable
                            // question.
                            if (CheckEquals(m_dUsage, m_dBillableUsage))
                            {
                                if (m_iKeyValue > 1)
                                {
                                    res += UpdateMeterReading();
                                }
                                else
                                {
                                    res += InsertMeterReading();
                                }
                            }
                            else
                            {
                                string m_strBillableQuestion = "DifferentUsageAndBillable";
                                res += this.LoadLocalString(ref m_strBillableQuestion, "DifferentUsageAndBillable");
                                if (res.IsSuccess)
                                {
                                    res += this.OpenMessageBox(m_strBillableQuestion, CmdShowMessageBox.MessageBoxType.YesNo, new EventDelegate(OnBillableUsageConfirmationClose), new CmdShowMessageBox.MessageBoxButton[] { CmdShowMessageBox.MessageBoxButton.Cancel });
                                }
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// To update Meter Reading.
        /// </summary>
        /// <returns></returns>
        private Result UpdateMeterReading()
        {
            Result res = Result.Success;

            IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
            if (meterRead != null)
            {
                // ReadyFlag holds IsReadyToBill as loaded by LoadMeterReading, and the new flag is
                // taken before Update. If the reading was ready, the user cleared the flag, and
                // the reloaded reading is ready again, the CanNotUncheckReadyFlag message is
                // shown. The modal view closes after every successful update, with or without that
                // message.
                bool m_bOldReadyFlag = Convert.ToBoolean(this.GetStateValue("ReadyFlag"));
                bool m_bNewReadyFlag = meterRead.IsReadyToBill;

                // Update and LoadByKey both add to res, so the reading is reloaded even after a
                // failed update, and CheckFailure then reports the combined result's code while
                // the view stays open.
                res += meterRead.Update(false, false);

                res += meterRead.LoadByKey();

                if (res.IsSuccess)
                {
                    if (m_bOldReadyFlag && !m_bNewReadyFlag && meterRead.IsReadyToBill)
                    {
                        string m_UnComment = string.Empty;
                        res += ServerApplication.Strings.LoadLocalString(ref m_UnComment, this, "CanNotUncheckReadyFlag");
                        res += this.OpenMessageBox(m_UnComment);
                    }
                    res += this.CloseModalView();
                }
                else
                {
                    res += CheckFailure(res.Code);
                }
            }
            else
            {
                res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "UpdateMeterReading:- Unable to Load MeterReading Object.");
            }

            return res;
        }

        /// <summary>
        /// To Validate Meter Reading and Reading Date.
        /// </summary>
        private Result ValidateReadingAndDate()
        {
            Result res = Result.Success;

            // Checks that the form holds what usage needs. When Initial is checked, the usage and
            // billable boxes, and on compound meters the high and total boxes, are set to the
            // double default first. A click on the Calculate Usage link, identified by
            // VContext.SourceID, also adds the NOUsageInitial message.
            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            bool m_bInitial = false;
            res += GetFormControlValue(m_CBIntial, ref m_bInitial);

            if (res.IsSuccess)
            {
                if (m_bInitial)
                {
                    res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBUsage), Converter.CastToString(NullDefault.DoubleDefault));
                    res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
                    if (m_bConfiguration)
                    {
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighUsage), Converter.CastToString(NullDefault.DoubleDefault));
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBHighBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
                        res += this.SetControlValue(GetDecoratedName(ManageWMTRReadingApplet.m_EBTotalBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
                    }
                    if (this.VContext.SourceID.Equals(ManageWMTRReadingApplet.m_LBLCalculateUsage))
                    {
                        string m_strInitial = "NOUsageInitial";
                        res += this.LoadLocalString(ref m_strInitial, "NOUsageInitial");
                        if (res.IsSuccess)
                        {
                            res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_strInitial);
                        }
                    }
                }
            }
            if (res.IsSuccess)
            {
                // A reading at the double default is accepted only when its Record Zero box is
                // checked; otherwise NOReadingToCalculateUsage is added, or on compound meters
                // NOHighReadingToCalculateUsage or NOLowReadingToCalculateUsage, high register
                // first. A reading date at the DateTime default adds
                // NOReadingDateToCalculateUsage. Later checks run only while res is still
                // successful.
                double m_Reading = NullDefault.DoubleDefault;
                res += GetFormControlValue(m_EBReading, ref m_Reading);

                double m_HighReading = NullDefault.DoubleDefault;

                if (m_bConfiguration)
                {
                    res += GetFormControlValue(m_EBHighReading, ref m_HighReading);

                    if (CheckEquals(m_HighReading, NullDefault.DoubleDefault))
                    {
                        bool m_bHighZero = false;
                        res += GetFormControlValue(m_CBZeroHighReading, ref m_bHighZero);
                        if (!m_bHighZero)
                        {
                            string m_LastReadDate = "NOHighReadingToCalculateUsage";
                            res += this.LoadLocalString(ref m_LastReadDate, "NOHighReadingToCalculateUsage");
                            res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_LastReadDate);
                        }
                    }

                    if (res.IsSuccess && CheckEquals(m_Reading, NullDefault.DoubleDefault))
                    {
                        bool m_bLowZero = false;
                        res += GetFormControlValue(m_CBZeroReading, ref m_bLowZero);
                        if (!m_bLowZero)
                        {
                            string m_LastReadDate = "NOLowReadingToCalculateUsage";
                            res += this.LoadLocalString(ref m_LastReadDate, "NOLowReadingToCalculateUsage");
                            res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_LastReadDate);
                        }
                    }

                    if (res.IsSuccess)
                    {
                        DateTime m_CurReadDate = NullDefault.DateTimeDefault;
                        res += GetFormControlValue(m_EBReadingDateTime, ref m_CurReadDate);
                        if (DateTime.Compare(m_CurReadDate, NullDefault.DateTimeDefault) == 0)
                        {
                            string m_LastReadDate = "NOReadingDateToCalculateUsage";
                            res += this.LoadLocalString(ref m_LastReadDate, "NOReadingDateToCalculateUsage");
                            res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_LastReadDate);
                        }
                    }
                }
                else
                {
                    if (CheckEquals(m_Reading, NullDefault.DoubleDefault))
                    {
                        bool m_bLowZero = false;
                        res += GetFormControlValue(m_CBZeroReading, ref m_bLowZero);
                        if (!m_bLowZero)
                        {
                            string m_LastReadDate = "NOReadingToCalculateUsage";
                            res += this.LoadLocalString(ref m_LastReadDate, "NOReadingToCalculateUsage");
                            res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_LastReadDate);
                        }
                    }

                    if (res.IsSuccess)
                    {
                        DateTime m_CurReadDate = NullDefault.DateTimeDefault;
                        res += GetFormControlValue(m_EBReadingDateTime, ref m_CurReadDate);
                        if (DateTime.Compare(m_CurReadDate, NullDefault.DateTimeDefault) == 0)
                        {
                            string m_LastReadDate = "NOReadingDateToCalculateUsage";
                            res += this.LoadLocalString(ref m_LastReadDate, "NOReadingDateToCalculateUsage");
                            res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_LastReadDate);
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// To Validate Reading and Reading Date before Updating the Meter Reading.
        /// </summary>
        private Result ValidateReadingDataBeforeUpdate(ref bool isPrompt)
        {
            Result res = Result.Success;
            // Runs only for stored readings, before anything else in ProcessUsage. The new date
            // must be set and must fall strictly between the dates of the neighbouring readings.
            // With neighbours on days 10 and 20, day 15 passes, while day 10 adds
            // PreviousDateVoilation and day 20 adds NextDateVoilation, each followed by the
            // neighbour's date.
            isPrompt = false;

            bool m_bConfiguration = (bool)this.GetStateValue("MeterConfiguration");

            DateTime m_ReadingDateTime = NullDefault.DateTimeDefault;
            DateTime m_ReadingDate = NullDefault.DateTimeDefault;
            DateTime m_PreviousReadingDate = NullDefault.DateTimeDefault;
            DateTime m_NextReadingDate = NullDefault.DateTimeDefault;

            // The neighbours are looked up around the date in the _CalculateUsage copy, the date
            // as of the last calculation. The bounds are checked against the date now in the form.
            res += GetFormControlValue(m_EBReadingDateTime_CalculateUsage, ref m_ReadingDate);
            res += GetFormControlValue(m_EBReadingDateTime, ref m_ReadingDateTime);

            // An empty or default date on the form adds EnterReadingDate, and every later step
            // needs res to still be successful.
            if (m_ReadingDateTime.Date == NullDefault.DateTimeDefault)
            {
                string m_strReadingDt = "EnterReadingDate";
                res += this.LoadLocalString(ref m_strReadingDt, "EnterReadingDate");
                res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_strReadingDt);
            }

            if (res.IsSuccess)
            {
                IMeterReading previousMtrReading = NewComponent(m_WATER_METER_READINGMoniker, CurrentUser) as IMeterReading;
                if (previousMtrReading == null)
                {
                    res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                                                                                "ValidateReadingDate:- Unable to load Meter Reading object.");
                }

                IMeterReading nextMtrReading = NewComponent(m_WATER_METER_READINGMoniker, CurrentUser) as IMeterReading;
                if (nextMtrReading == null)
                {
                    res += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error,
                                                                            "ValidateReadingDate:- Unable to load Meter Reading object.");
                }

                if (res.IsSuccess)
                {
                    // Each neighbour lookup gets the asset key, the current reading key and the
                    // date. A neighbour counts only when the returned key is above 1; otherwise
                    // its date stays at the default and that bound is not checked.
                    previousMtrReading.WaterMeter.AssetKey = Converter.CastToInt(this.GetStateValue("AssetKey"));
                    previousMtrReading.ReadingKey = Converter.CastToInt(this.GetStateValue("ReadingKey"));
                    previousMtrReading.ReadingDateTime = m_ReadingDate;

                    res += previousMtrReading.GetPreviousReading(true);
                    if (res.IsSuccess)
                    {
                        if (previousMtrReading.ReadingKey > 1)
                        {
                            m_PreviousReadingDate = previousMtrReading.ReadingDateTime;
                        }
                    }
                }

                if (res.IsSuccess)
                {
                    nextMtrReading.WaterMeter.AssetKey = Converter.CastToInt(this.GetStateValue("AssetKey"));
                    nextMtrReading.ReadingKey = Converter.CastToInt(this.GetStateValue("ReadingKey"));
                    nextMtrReading.ReadingDateTime = m_ReadingDate;

                    // GetNextReading is the matching lookup for the reading after this one.
                    res += nextMtrReading.GetNextReading(true);
                    if (res.IsSuccess)
                    {
                        if (nextMtrReading.ReadingKey > 1)
                        {
                            m_NextReadingDate = nextMtrReading.ReadingDateTime;
                        }
                    }
                }

                if (res.IsSuccess &&
                    DateTime.Compare(m_PreviousReadingDate.Date, NullDefault.DateTimeDefault) != 0 &&
                    DateTime.Compare(m_ReadingDateTime, m_PreviousReadingDate) <= 0)
                {
                    string m_strBeforeDate = "PreviousDateVoilation";
                    res += this.LoadLocalString(ref m_strBeforeDate, "PreviousDateVoilation");
                    // The neighbour's date is appended to the localized text in the default
                    // DateTime string format.
                    res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_strBeforeDate + m_PreviousReadingDate);
                }

                if (res.IsSuccess &&
                    DateTime.Compare(m_NextReadingDate.Date, NullDefault.DateTimeDefault) != 0 &&
                    DateTime.Compare(m_ReadingDateTime, m_NextReadingDate) >= 0)
                {
                    string m_strAfterDate = "NextDateVoilation";
                    res += this.LoadLocalString(ref m_strAfterDate, "NextDateVoilation");
                    res += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Informational, m_strAfterDate + m_NextReadingDate);
                }

                IMeterReading meterRead = this.CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
                if (meterRead != null)
                {
                    double m_Reading = NullDefault.DoubleDefault;
                    res += GetFormControlValue(m_EBReading, ref m_Reading);

                    double m_Reading_CalculateUsage = NullDefault.DoubleDefault;
                    res += GetFormControlValue(m_EBReading_CalculateUsage, ref m_Reading_CalculateUsage);

                    double m_HighReading = NullDefault.DoubleDefault;
                    double m_HighReading_CalculateUsage = NullDefault.DoubleDefault;

                    if (m_bConfiguration)
                    {
                        res += GetFormControlValue(m_EBHighReading, ref m_HighReading);
                        res += GetFormControlValue(m_EBHighReading_CalculateUsage, ref m_HighReading_CalculateUsage);
                    }

                    if (res.IsSuccess)
                    {
                        // If the reading or high reading differs from its copy and the reading is
                        // billed, a Yes/No box asks for confirmation, and isPrompt tells
                        // ProcessUsage to stop so OnIsBilledConfirmationClose can continue on Yes.
                        // A billed reading whose values are unchanged passes with no prompt.
                        if (!CheckEquals(m_Reading, m_Reading_CalculateUsage) ||
                            !CheckEquals(m_HighReading, m_HighReading_CalculateUsage)
                            )
                        {
                            if (meterRead.IsBilled)
                            {
                                string m_strBillable = "IsReadingBilled";
                                res += this.LoadLocalString(ref m_strBillable, "IsReadingBilled");
                                if (res.IsSuccess)
                                {
                                    res += this.OpenMessageBox(m_strBillable, CmdShowMessageBox.MessageBoxType.YesNo, new EventDelegate(OnIsBilledConfirmationClose), new CmdShowMessageBox.MessageBoxButton[] { CmdShowMessageBox.MessageBoxButton.Cancel });
                                    // isPrompt is set only when the message text loaded and the
                                    // box was opened.
                                    isPrompt = true;
                                }
                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// DisplayNoUsageCalculateMessage
        /// </summary>
        private Result DisplayNoUsageCalculateMessage()
        {
            Result res = Result.Success;
            // Handles a meter with no earlier reading, where usage cannot be calculated. If values
            // changed, the previous-reading panel is refreshed first.
            if (IsReadingAndDateModified())
            {
                DateTime m_dtReadingDateTime = NullDefault.DateTimeDefault;
                res += GetFormControlValue(m_EBReadingDateTime, ref m_dtReadingDateTime);

                int m_iAssetKey = Converter.CastToInt(this.GetStateValue("AssetKey"));
                res += ProcessPreviousReading(m_iAssetKey, m_dtReadingDateTime);
            }

            // A click on the Calculate Usage link only informs the user with
            // NOPreviousReadingCalculateUsage. From Save, a reading that is not initial gets a
            // Yes/No box handled by OnPreSaveMeterReadingClose, while an initial reading, which
            // needs no usage, goes straight to SaveMeterReading.
            if (this.VContext.SourceID.Equals(ManageWMTRReadingApplet.m_LBLCalculateUsage))
            {
                string m_strCalculateUsageMessage = "NOPreviousReadingCalculateUsage";
                res += this.LoadLocalString(ref m_strCalculateUsageMessage, "NOPreviousReadingCalculateUsage");
                res += this.OpenMessageBox(m_strCalculateUsageMessage, CmdShowMessageBox.MessageBoxType.OK);
            }
            else
            {
                bool m_bInitial = NullDefault.BoolDefault;
                res += GetFormControlValue(m_CBIntial, ref m_bInitial);
                if (!m_bInitial)
                {
                    string m_strSaveMessage = "NOPreviousReadingSave";
                    res += this.LoadLocalString(ref m_strSaveMessage, "NOPreviousReadingSave");
                    res += this.OpenMessageBox(m_strSaveMessage, CmdShowMessageBox.MessageBoxType.YesNo, new EventDelegate(OnPreSaveMeterReadingClose), new CmdShowMessageBox.MessageBoxButton[] { CmdShowMessageBox.MessageBoxButton.Cancel });
                }
                else
                {
                    res += SaveMeterReading();
                }

            }

            return res;
        }
        #endregion
    }
}
