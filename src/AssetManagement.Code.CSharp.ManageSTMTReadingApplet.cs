/*
 * Runs a modal page where a user enters a new meter reading for an asset or edits an existing one,
 * then calculates usage and saves it. InitView stores the asset and reading keys in state and
 * opens the page. InitialLoad then loads the reading component, which SetDefaultValues registers
 * in CompList, and fills the previous-reading fields. Both Save and the Calculate Usage link go
 * through OnClickCalculateUsage. That path validates the date and the reading, looks for a
 * previous reading, computes usage (asking about rollover when needed) and the daily average, and
 * ends in SaveMeterReading. SaveMeterReading only inserts or updates when the
 * RollOverDisplayedBySave state value is "true". The state values AssetKey, ReadingKey,
 * InitialFlag and RollOverDisplayedBySave carry the flow across postbacks and message-box
 * callbacks.
 */
using System;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using Welririx.AssetManagement;
using Welririx.AssetManagement.Business;
using Welririx.AssetManagement.Storm;
using Welririx.Business;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.CRM;
using Welririx.Data;
using Welririx.Security.BusinessObjects;
using Welririx.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Data.REST;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Formatter;
using Welririx.UI.Web.Grid;
using Welririx.UI.Web.Layout;
using Welririx.UI.Web.NavigationControls;
using Welririx.UI.Web.Util;
using Resources;
using HUIC = Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// Manages the entry of a Storm Meter Reading.
  /// </summary>
  public class ManageSTMTReadingApplet : Welririx.UI.Web.ChildVisualApplet
  {
    // Constants

    //1 component list key - assuming we are dealing with one meter reading per
    //agency
    private const string m_STORM_METER_READING = "MeterReading";
    /// <summary>
    /// Moniker passed to NewComponent. The component stored under m_STORM_METER_READING is the
    /// record being edited; the other components made from this moniker are short-lived lookups for
    /// neighbouring readings.
    /// </summary>
    private const string m_STORM_METER_READINGMoniker = "Welririx.AssetManagement.Storm.MeterReading";

    //Use this key to tell the applet which page to load.
    private const string m_STORM_METER_READINGPage = "ManageSTMTReading.aspx";


    //Control names - Edit Box section
    private const string m_EBReading                  = "ebReading";
    private const string m_EBPreviousReading          = "ebPreviousReading";
    private const string m_EBUsage                    = "ebUsage";
    private const string m_EBPreviousUsage            = "ebPreviousUsage";
    private const string m_EBBillableUsage            = "ebBillableUsage";
    private const string m_EBPreviousBillableUsage    = "ebPreviousBillableUsage";
    private const string m_EBReadingDateTime          = "ebReadingDateTime";
    private const string m_EBPreviousReadingDateTime  = "ebPreviousReadingDT";
    /// <summary>
    /// These two hidden fields hold the reading and date as they stood at the last usage
    /// calculation. IsReadingAndDateModified compares the visible fields against them and then
    /// copies the visible values in.
    /// </summary>
    private const string m_EBReading_CalculateUsage   = "ebReading_CalculateUsage";
    private const string m_EBReadingDateTime_CalculateUsage = "ebReadingDateTime_CalculateUsage";

    //Control names - Check Box section
    private const string m_CBBillZero                 = "cbBillZeroUsage";
    private const string m_CBFinal                    = "cbIsFinal";
    private const string m_CBIntial                   = "cbIsInitial";
    private const string m_CBZeroReading              = "cbRecordZeroReading";
    private const string m_CBCorrected                = "cbIsCorrected";

    // Attributes
    protected int m_WorkOrderNumber = 1;
    /// <summary>
    /// Both numbers start at 1, and LoadMeterReading only copies a number above 1 onto a new
    /// reading, so the starting value means "not set".
    /// </summary>
    protected int m_ServiceRequestNumber = 1;
    // Operations
    public ManageSTMTReadingApplet()
    {
    }

    /// <summary>
    /// opens a modal window with the page containing the Storm Meter Reading
    /// with the overloaded parameter, with work order number and service request number
    /// </summary>
    /// <param name="p_AssetKey"></param>
    /// <param name="p_ReadingKey"></param>
    /// <param name="WOKey"></param>
    /// <param name="SRKey"></param>
    /// <returns></returns>
    public Result InitView(int p_AssetKey,
                           int p_ReadingKey,
                           int WOKey,
                           int SRKey)
    {
      // These are kept in fields rather than state values; SaveStateSettings persists them and
      // RetrieveStateSettings restores them on the request where LoadMeterReading runs.
      m_WorkOrderNumber = WOKey;
      m_ServiceRequestNumber = SRKey;

     return InitView(p_AssetKey, p_ReadingKey);
    }

    /// <summary>
    /// opens a modal window with the page containing the Storm Meter Reading
    /// </summary>
    /// <param name="p_AssetKey"></param>
    /// <param name="p_ReadingKey"></param>
    /// <returns></returns>
    public Result InitView(int p_AssetKey,
                           int p_ReadingKey)
    {
      Result l_Result = Result.Success;
       // The keys go into state because the modal page is built in a later request; InitialLoad
       // reads them back from there.
       SaveStateValue("AssetKey", p_AssetKey);
       SaveStateValue("ReadingKey", p_ReadingKey);
       // Opens PageUrl in a 630 by 536 modal window; any failure is added to the returned Result.
       l_Result += OpenModalWindow(PageUrl,630,536,"Storm Meter Reading");
      return l_Result;
    }

    /// <summary>
    /// Initial load of the page, sets the Page's default values, etc.
    /// </summary>
    protected override Result InitialLoad()
    {
	  // Base load runs first. The reading is loaded only if that succeeds, and it is rendered only
	  // if loading succeeds too.
	  Result l_Result = Result.Success;
      l_Result += base.InitialLoad();
      if(l_Result.IsSuccess)
      {
        // CastToInt turns the stored state objects back into keys; a reading key above 1 later
        // selects edit mode.
        int l_AssetKey = Converter.CastToInt(this.GetStateValue("AssetKey"));
        int l_ReadingKey = Converter.CastToInt(this.GetStateValue("ReadingKey"));
        // Both flags are reset on every initial load, so a freshly opened page never inherits a
        // forced recalculation or a pending save.
        SaveStateValue("InitialFlag", "false");
        SaveStateValue("RollOverDisplayedBySave", "false");
        l_Result += LoadMeterReading(l_AssetKey, l_ReadingKey);
      }
      if (l_Result.IsSuccess)
      {
        l_Result += RenderMeterReading();
      }

      return l_Result;
    }


    /// <summary>
    /// Callback for the Yes/No box that DisplayNoUsageCalculateMessage opens when Save finds no
    /// previous reading and Initial is unchecked.
    /// </summary>
    public Result OnPreSaveMeterReadingClose(params object[] p_ButtonPressed)
    {
      Result l_Result = Result.Success;
      if (null != p_ButtonPressed)
      {
        // The first element carries the button pressed. Only a value that converts to true leads
        // to a save, and SaveMeterReading still checks the RollOverDisplayedBySave flag itself.
        bool  lb_ok = Converter.StringToBoolean(Converter.CastToString(p_ButtonPressed[0]));
         if (true == lb_ok)
         {
           // we need to save the record
           l_Result += SaveMeterReading();
         }
       }
      return l_Result;
    }

    /// <summary>
    /// Callback for the box SaveMeterReading opens when usage and billable usage differ. Yes goes
    /// straight to insert or update, skipping both the equality check and the flag check.
    /// </summary>
    public Result OnBillableUsageConfirmationClose(params object[] p_ButtonPressed)
    {
      Result l_Result = Result.Success;
      if (null != p_ButtonPressed)
      {
         bool  lb_ok = Converter.StringToBoolean(Converter.CastToString(p_ButtonPressed[0]));
         if (lb_ok)
         {
           int l_ReadingKey = Converter.CastToInt(this.GetStateValue("ReadingKey"));
           // Same rule as LoadMeterReading: a reading key above 1 names an existing record to
           // update; anything else is inserted as new.
           if(l_ReadingKey > 1)
           {
             l_Result += UpdateMeterReading();
           }
           else
           {
             l_Result += InsertMeterReading();
           }
         }
       }
      return l_Result;
    }

    /// <summary>
    /// Puts the default value in billable usage and ticks Bill Zero. With Bill Zero ticked,
    /// ShowBillableUsage no longer overwrites billable usage with the calculated usage.
    /// </summary>
    public Result OnClickMeterReadingBillZero()
    {
      Result l_Result = Result.Success;
      l_Result += SetControlValue(GetDecoratedName(m_EBBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
      l_Result += SetControlValue(GetDecoratedName(m_CBBillZero), true);
      return l_Result;
    }


    public Result OnClickCalculateUsage()
    {
       Result l_Result = Result.Success;
      // Calculate never saves: its click clears the flag a refused Save left set.
      if (this.VContext.SourceID.Equals("lblCalculateUsage"))
      {
        SaveStateValue("RollOverDisplayedBySave", "false");
      }
      // The reading key comes from state rather than from the component, because it identifies the
      // record the page was opened for.
      int l_ReadingKey = Converter.CastToInt(this.GetStateValue("ReadingKey"));

      // The neighbouring-date check runs only when the stored reading key is above zero.
      if(l_ReadingKey > 0)
      {
        l_Result += ValidateReadingDate();
      }

      if (l_Result.IsSuccess)
      {
        l_Result += ValidateInitialReading();
      }
      if (l_Result.IsSuccess)
      {
        bool l_bool = false;
        // The lookup is relative to the date currently entered. With a previous reading, usage can
        // be computed; without one, a message explains why it cannot.
        l_Result += IsPreviousReadingExist(out l_bool);
        if(l_Result.IsSuccess)
        {
          if(l_bool)
          {
            l_Result += PreCalculateUsage();
          }
          else
          {
            l_Result += DisplayNoUsageCalculateMessage();
          }
        }
      }
      return l_Result;
    }

    /// <summary>
    /// Initiates the process of calculating usage
    /// </summary>
    /// <returns></returns>
    public Result PreCalculateUsage()
    {
      // If the reading or date changed since the last calculation, the previous-reading fields are
      // refreshed for the new date before usage is recomputed. Otherwise it goes straight to
      // SaveMeterReading, which does nothing unless Save set the flag.
      Result l_Result = Result.Success;

        // First check to see if reading and date have been
        // modified since previous calculate usage
        if(IsReadingAndDateModified ())
        {
          DateTime l_DT = NullDefault.DateTimeDefault;
          // The date comes from the form, not from the component, so a date the user just typed is
          // used for the previous-reading lookup.
          l_Result += GetFormControlValue(m_EBReadingDateTime, ref l_DT);
          int  lInt_AssetKey = Converter.CastToInt(this.GetStateValue("AssetKey"));
          l_Result += ProcessPreviousReading (lInt_AssetKey, l_DT);
          if (l_Result.IsSuccess)
          {
            l_Result += CalculateUsage();
          }
        }
        else
        {
          l_Result += SaveMeterReading();
        }
       return l_Result;
    }



    /// <summary>
    /// When initial checkbox is checked, final checkbox is unchecked and the usage values are cleared
    /// </summary>
    /// <returns></returns>
    public Result OnClickMeterReadingInitial()
    {
      // Initial and Final are treated as exclusive. Ticking Initial also clears both usage fields,
      // because an initial reading has nothing to be measured against.
      Result  l_Result = Result.Success;
      bool  lb_Value = NullDefault.BoolDefault;

      //Check the Final checkbox and uncheck it if not checked already.
      l_Result += GetFormControlValue(m_CBFinal, ref lb_Value);
      if (l_Result.IsSuccess)
      {
        if (lb_Value)//just in case
        {
           // Writes the default boolean value into Final, which resets it only when it was set.
           l_Result += SetControlValue(GetDecoratedName(m_CBFinal), Converter.CastToString(NullDefault.BoolDefault));
        }
      }
      l_Result += SetControlValue(GetDecoratedName(m_EBUsage), Converter.CastToString(NullDefault.DoubleDefault));
      l_Result += SetControlValue(GetDecoratedName(m_EBBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
      // Makes the next IsReadingAndDateModified call return true once even with unchanged values,
      // so the Initial path goes through CalculateUsage.
      this.SaveStateValue("InitialFlag", "true");

      return l_Result;
    }

    /// <summary>
    /// When final checkbox is checked, intial checkbox is unchecked
    /// </summary>
    /// <returns></returns>
    public Result OnClickMeterReadingFinal()
    {
      // Mirror of OnClickMeterReadingInitial for the Final box. It leaves the usage fields and
      // InitialFlag alone.
      Result  l_Result = Result.Success;
      bool  lb_Value = NullDefault.BoolDefault;

      //Check the initial checkbox and uncheck it if not checked already.
      l_Result += GetFormControlValue(m_CBIntial, ref lb_Value);
      if (l_Result.IsSuccess)
      {
        if (lb_Value)
        {
           l_Result += SetControlValue(GetDecoratedName(m_CBIntial), Converter.CastToString(NullDefault.BoolDefault));
        }
      }

      return l_Result;
    }

    /// <summary>
    /// Resets the reading and calculate usage reading to zero and marks the zero reading checkbox
    /// </summary>
    /// <returns></returns>
    public Result OnClickMeterReadingRecordZero()
    {
      // Sets the reading to the default value and ticks Record Zero Reading.
      // ValidateInitialReading accepts a default reading only when that box is ticked.
      Result  l_Result = Result.Success;

      l_Result += SetControlValue(GetDecoratedName(m_EBReading), Converter.CastToString(NullDefault.DoubleDefault));
      l_Result += SetControlValue(GetDecoratedName(m_CBZeroReading), true);
      // The hidden reading copy gets the same value as the reading, so IsReadingAndDateModified
      // sees no reading change from this click and only a date change can trigger recalculation.
      l_Result += SetControlValue(GetDecoratedName(m_EBReading_CalculateUsage), Converter.CastToString(NullDefault.DoubleDefault));
      return l_Result;
    }

    /// <summary>
    /// OnClickMeterReadingSave button is called before entering value in calculate usage popup.
    /// When calculate usage popup value is returned the function gets called again.
    /// RollOverDisplayedBySave state is used to find if the method is called after save or after
    /// calculate usage
    /// </summary>
    /// <returns></returns>
    public Result OnClickMeterReadingSave()
    {
      // Page validation gates everything. If it fails, the flag stays as it was and no calculation
      // or save starts.
      Result l_Result = Result.Success;
      if (ValidatePageControls())
      {
        // Marks this flow as started by Save, so that SaveMeterReading, at the end of whichever
        // branch is taken, actually writes the record.
        SaveStateValue("RollOverDisplayedBySave", "true");
        l_Result += OnClickCalculateUsage();
      }
      return l_Result;
    }

    /// <summary>
    /// Callback for the rollover question opened by CalculateUsage. Yes computes usage as a
    /// register rollover, No as a normal difference.
    /// </summary>
    public Result OnRolloverConfirmationClose(params object[] p_ButtonPressed)
    {
      Result l_Result = Result.Success;
      if (null != p_ButtonPressed)
      {
         bool  lb_ok = Converter.StringToBoolean(Converter.CastToString(p_ButtonPressed[0]));
         // ShowUsage already computes the daily average and calls SaveMeterReading. The two calls
         // after it run those steps again, and the second SaveMeterReading only acts if the flag
         // is still "true".
         l_Result += ShowUsage(lb_ok);
         if (l_Result.IsSuccess)
         {
           l_Result += CalculateDailyAverage();
           if (l_Result.IsSuccess)
           {
            //since there won't be anymore pop up, save the data
            l_Result += SaveMeterReading();
           }
         }
       }

      return l_Result;
    }

    /// <summary>
    /// Launches a Popup with Storm Reader code
    /// </summary>
    /// <returns></returns>
    public Result OnOpenMeterReaderCode()
    {

      Result l_Result = Result.Success;
      // Opens the reader-code picker child applet, passing "Storm" as its argument; closing it
      // calls OnStormReaderPopUpClose.
      l_Result += CallChildApplet("Welririx.AssetManagement.MeterReaderCodePopUpApplet", new EventDelegate(OnStormReaderPopUpClose), new object[]{"Storm"});

      return l_Result;
    }

    /// <summary>
    /// Processes the popup to get the Storm Reader code
    /// </summary>
    /// <param name="p_GridRowState"></param>
    /// <returns></returns>
    public Result OnStormReaderPopUpClose(params object[] p_GridRowState)
    {
      // Each level of the returned arguments is checked in turn, so a cancelled picker that
      // returns nothing, an empty array or a non-GridState leaves the reader code unchanged.
      Result  l_Result = Result.Success;

      if(null != p_GridRowState)
      {
        if(p_GridRowState.Length > 0)
        {
          GridState l_GridState = p_GridRowState[0] as GridState;
          if(null != l_GridState)
          {
            // Uses only the first selected row and its "Code" cell; the picker is expected to
            // return at least one selected row.
            GridState.GridRow l_GridRow = l_GridState.SelectedRows[0];
            string ls_Code = l_GridRow.Cells.GetByInternalColumnID("Code").Value.ToString();
            IMeterReading l_MeterReading = (CompList.GetByID(m_STORM_METER_READING)) as IMeterReading;
            if (null != l_MeterReading)
            {
              // The code is written onto the edited component, not into a control, so it is
              // persisted by the next Add or Update.
              l_MeterReading.ReaderCode.Code = ls_Code;
            }
          }
        }
      }
      return l_Result;
    }

    // Other datamembers
    public struct ResultCodesApplet
    {
      /// <summary>
      /// Codes for Results raised by this applet. USERMessage marks localised warnings meant for
      /// the user, and NOMeterReading marks a missing reading component.
      /// </summary>
      public static long ComponentIsNull         = 0;	// == Result.Success
      public static long NOMeterReading          = 1;
      public static long FAILOperation           = 2;
      public static long NOMeterReadingCollection= 3;
      public static long NOStormMeterType        = 4;
      public static long USERMessage             = 5;


    }

    /// <summary>
    /// Checks the result and returns correct message.
    /// </summary>
    /// <param name="p_Code"></param>
    /// <returns></returns>
    private Result CheckFailure(long   p_Code)
    {
      // Maps data-layer failure codes to user warnings: 6011 becomes the PrimaryKeyVoilation local
      // string, 2018 becomes RecordChanged, and any other code adds a generic USERMessage error.
      Result l_Result = Result.Success;
         if (p_Code == 6011L)
         {
           //Read current record no longer available. Process failed
           string ls_ConditionCode = "PrimaryKeyVoilation" ;
           // The key name is passed by ref and also serves as the starting value, so
           // ls_ConditionCode holds the loaded text when the call returns.
           l_Result += LoadLocalString(ref ls_ConditionCode,"PrimaryKeyVoilation");
           l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Warning, ls_ConditionCode);
         }
         else if (p_Code == 2018L)
         {
           string ls_ConditionCode = "RecordChanged";
           l_Result += LoadLocalString(ref ls_ConditionCode,"RecordChanged");
           l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Warning, ls_ConditionCode);
         }
         else
         {
           l_Result += new Result(this, ResultCodesApplet.USERMessage, ResultSeverity.Error, l_Result.Description);
         }

      return l_Result;
    }

    /// <summary>
    /// Calculates usage for the meter
    /// </summary>
    /// <returns></returns>
    private Result CalculateUsage()
    {
      // With Initial ticked, no usage is computed and the flow goes to SaveMeterReading. Otherwise
      // the component decides whether the new reading rolled over the register.
      Result  l_Result = Result.Success;
      bool    lb_rollover = false;
      bool    lb_initial = false;

      l_Result += GetFormControlValue(m_CBIntial,ref lb_initial);
      if (l_Result.IsSuccess)
      {
        if (!lb_initial)
        {
          IMeterReading l_MeterReading = (CompList.GetByID(m_STORM_METER_READING))as  IMeterReading;
          if(null != l_MeterReading)
          {
	           // IsRollover fills lb_rollover by ref. A rollover opens a Yes/No box that defaults
	           // to No, and the rest of the flow continues in OnRolloverConfirmationClose.
	           l_Result += l_MeterReading.IsRollover(ref lb_rollover);
            if (l_Result.IsSuccess)
            {
              if (lb_rollover)
              {
                string ls_ConditionCode = "IsRollover";
                l_Result += LoadLocalString(ref ls_ConditionCode,"IsRollover");
                if (l_Result.IsSuccess)
                {
                  l_Result += OpenMessageBox(ls_ConditionCode, HUIC.CmdShowMessageBox.MessageBoxType.YesNo, new EventDelegate( OnRolloverConfirmationClose ), HUIC.CmdShowMessageBox.MessageBoxButton.No);
                }
              }
              else
              {
                l_Result += ShowUsage(lb_rollover);
              }
            }
          }
          else
          {
            l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "Unable to load Meter Reading object in CalculateUsage.");
          }
        }
        else
        {
          l_Result += SaveMeterReading();
        }
      }
      return l_Result;
    }


    /// <summary>
    /// Calculates the Daily Average usage for meter reading
    /// </summary>
    /// <returns></returns>
    private Result CalculateDailyAverage()
    {

      // Divides usage by the days between the two readings and writes the result into a label.
      // Usage comes from the component, while both dates come from the form controls.
      Result      l_Result = Result.Success;
      double      l_Usage = NullDefault.DoubleDefault;
      int         li_Value = NullDefault.IntDefault;
      int         li_NumberOfDays = NullDefault.IntDefault;

      IMeterReading  l_MeterReading = (CompList.GetByID(m_STORM_METER_READING)) as IMeterReading;
      if (null != l_MeterReading)
      {
        DateTime  l_CurrentReadingDate = NullDefault.DateTimeDefault;
        DateTime  l_PrevReadingDate = NullDefault.DateTimeDefault;
        l_Result += GetFormControlValue(m_EBReadingDateTime, ref l_CurrentReadingDate);
        l_Result += GetFormControlValue(m_EBPreviousReadingDateTime, ref l_PrevReadingDate);
        if (l_Result.IsSuccess)
        {
          l_Usage = l_MeterReading.Usage;

          if (l_Result.IsSuccess)
          {
            // With no previous date on the form, the day count keeps its default, the division is
            // skipped, and the label shows default values.
            if (DateTime.Compare(l_PrevReadingDate, NullDefault.DateTimeDefault) != 0)
            {
              li_NumberOfDays = l_MeterReading.DaysBetweenReadings(l_CurrentReadingDate, l_PrevReadingDate);
            }
            // A positive day count keeps the division away from zero days; DaysBetweenReadings
            // computes the count on the component.
            if (li_NumberOfDays > NullDefault.IntDefault)
            {
              // The unit type's low-register multiplier is applied only when the unit type is
              // present and its code is neither empty nor a single space.
              if ((l_MeterReading.StormMeter.UnitType != null)
                    && (l_MeterReading.StormMeter.UnitType.Code.Length > 0)
                    && (!l_MeterReading.StormMeter.UnitType.Code.Equals(" ")))
              {
                // Integer cast truncates. Example: usage 300, multiplier 10, 30 days gives
                // (10*300)/30 = 100; usage 250 with no unit code gives 250/30 = 8.33, shown as 8.
                li_Value = (int)((l_MeterReading.StormMeter.UnitType.LowRegisterMultiplier * l_Usage) / li_NumberOfDays);
              }
              else
              {
                li_Value = (int)(l_Usage / li_NumberOfDays);
              }
            }
            // Resulting text looks like "Daily average usage of 100 <unit of measure> for 30
            // days."
            l_Result += SetControlValue(GetDecoratedName("lblDailyAverage"), "Daily average usage of "+ li_Value + " " + l_MeterReading.StormMeter.UnitType.UnitOfMeasure + " for "+ li_NumberOfDays + " days.");
           }
        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "CalculateDailyAverage:- Unable to load Meter Reading object.");
      }

    return l_Result;
    }

    /// <summary>
    /// Used to check if two double values are equal.
    /// </summary>
    /// <param name="p_FirstValue"></param>
    /// <param name="p_SecondValue"></param>
    /// <returns></returns>
    private bool CheckEquals(double p_FirstValue, double p_SecondValue)
    {
      // Exact equality written as two comparisons, with no tolerance. Example: 0.1+0.2 against 0.3
      // returns false, and any comparison involving NaN returns false.
      bool l_CheckValue= false;
      if ((p_FirstValue >= p_SecondValue) && (p_FirstValue <= p_SecondValue ))
      {
        l_CheckValue = true;
      }
      return l_CheckValue;
    }

    /// <summary>
    /// Gets the content of a control
    /// </summary>
    /// <param name="p_ControlName"></param>
    /// <param name="p_ControlValue"></param>
    /// <returns></returns>
    private Result GetFormControlValue(string p_ControlName, ref double p_ControlValue)
    {
      // First reads the posted value under the decorated name. A non-empty value is cast to
      // double, while an empty one leaves the caller's initial value in place, which is why
      // callers start from NullDefault values.
      Result l_Result = Result.Success;
      object l_Value = null;
      l_Value = this.GetControlValue(this.GetDecoratedName(p_ControlName));
      if (null != l_Value)
      {
        if ( Converter.CastToString(l_Value).Length > 0)
        {
          p_ControlValue = Converter.CastToDouble(l_Value);
        }
      }
      else
      {
       // If nothing was posted, it falls back to the EditBox's Text. If that control cannot be
       // found either, the result is a FAILOperation error.
       EditBox  oEditBox = this.FindControl(this.GetDecoratedName(p_ControlName)) as EditBox;
        if (null != oEditBox)
        {
          p_ControlValue = Converter.CastToDouble(oEditBox.Text);
        }
        else
        {
          l_Result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "GetFormControlValue:- Unable to get " + p_ControlName + " control value.");
        }
      }
      return l_Result;
    }

    /// <summary>
    /// Same lookup order as the double version. Convert.ToDateTime throws a FormatException on text
    /// it cannot parse instead of returning a failed Result.
    /// </summary>
    private Result GetFormControlValue(string p_ControlName, ref DateTime p_ControlValue)
    {
      Result l_Result = Result.Success;
      object l_Value = null;
      l_Value = this.GetControlValue(this.GetDecoratedName(p_ControlName));
      if (null != l_Value)
      {
        if ( Converter.CastToString(l_Value).Length > 0)
        {
          p_ControlValue = Convert.ToDateTime(l_Value);
        }
      }
      else
      {
       EditBox  oEditBox = this.FindControl(this.GetDecoratedName(p_ControlName)) as EditBox;
        if (null != oEditBox)
        {
          p_ControlValue = Convert.ToDateTime(oEditBox.Text);
        }
        else
        {
          l_Result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "GetFormControlValue:- Unable to get " + p_ControlName + " control value.");
        }
      }
      return l_Result;
    }

    /// <summary>
    /// Boolean version with no EditBox fallback: a null posted value is reported as a FAILOperation
    /// error, and an empty one leaves the caller's value unchanged.
    /// </summary>
    private Result GetFormControlValue(string p_ControlName, ref bool p_ControlValue)
    {
      Result l_Result = Result.Success;
      object l_Value = null;
      l_Value = this.GetControlValue(this.GetDecoratedName(p_ControlName));
      if (null != l_Value)
      {
        if ( Converter.CastToString(l_Value).Length > 0)
        {
          p_ControlValue = Converter.StringToBoolean(Converter.CastToString(l_Value));
        }
      }
      else
      {
          l_Result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "GetFormControlValue:- Unable to get " + p_ControlName + " control value.");
      }
      return l_Result;
    }

    /// <summary>
    /// String version looks the value up with GetControlValueContaining on the undecorated name,
    /// and falls back to the EditBox under the decorated name.
    /// </summary>
    private Result GetFormControlValue(string p_ControlName, ref string p_ControlValue)
    {
      Result l_Result = Result.Success;
      object l_Value = null;
      l_Value = this.GetControlValueContaining(p_ControlName);
      if (null != l_Value)
      {
        if ( Converter.CastToString(l_Value).Length > 0)
        {
          p_ControlValue = Converter.CastToString(l_Value);
        }
      }
      else
      {
       EditBox  oEditBox = this.FindControl(this.GetDecoratedName(p_ControlName)) as EditBox;
        if (null != oEditBox)
        {
          p_ControlValue = oEditBox.Text;
        }
        else
        {
          l_Result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "GetFormControlValue:- Unable to get " + p_ControlName + " control value.");
        }
      }
      return l_Result;
    }


    /// <summary>
    /// Inserts a new record into database
    /// </summary>
    /// <returns></returns>
    private Result InsertMeterReading()
    {
      // Add works on the component in CompList, which holds every field set on it during this
      // session, such as the reader code and usage.
      Result  l_Result = Result.Success;
      IMeterReading l_MeterReading = (CompList.GetByID(m_STORM_METER_READING)) as IMeterReading;
      if (null != l_MeterReading)
      {
        // A successful insert closes the modal view. On failure, the accumulated code is passed to
        // CheckFailure, which adds a user-readable message.
        l_Result += l_MeterReading.Add(false, false);
         if (l_Result.IsSuccess)
         {
           l_Result += CloseModalView();
         }
         else
         {
           l_Result += CheckFailure(l_Result.Code);
         }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "InsertMeterReading:- Unable to Load MeterReading Object.");
      }
      return l_Result ;
    }

    /// <summary>
    /// Checks if reading and date is modified from previous calculate usage. This is done to
    /// stop continuous calls to calculate usage
    /// </summary>
    /// <returns></returns>
    private bool IsReadingAndDateModified()
    {
      // Returns true when the entered reading or date differs from its hidden copy, and writes the
      // current values into the copies. A second call in the same flow therefore returns false.
      // Example: reading 1520 against copy 1500 returns true, and the copy becomes 1520.
      Result    l_Result = Result.Success;
      bool      lb_IsModified = false;
      double    l_Reading = NullDefault.DoubleDefault;
      double    l_ReadingCA = NullDefault.DoubleDefault;
      DateTime  l_Date = NullDefault.DateTimeDefault;
      DateTime  l_DateCA = NullDefault.DateTimeDefault;
      l_Result +=  GetFormControlValue(m_EBReading,  ref l_Reading);
      l_Result +=  GetFormControlValue(m_EBReading_CalculateUsage, ref l_ReadingCA);
      l_Result +=  GetFormControlValue(m_EBReadingDateTime, ref l_Date);
      l_Result +=  GetFormControlValue(m_EBReadingDateTime_CalculateUsage, ref l_DateCA);

      // If any of the four controls could not be read, the method returns false and the failed
      // Result is discarded.
      if (l_Result.IsSuccess)
      {
        if(!CheckEquals(l_Reading, l_ReadingCA) || DateTime.Compare(l_Date, l_DateCA) != 0)
        {
          l_Result += SetControlValue(GetDecoratedName(m_EBReading_CalculateUsage), Converter.CastToString(l_Reading));
          l_Result += SetControlValue(GetDecoratedName(m_EBReadingDateTime_CalculateUsage), l_Date);
          lb_IsModified = true;
        }
        else
        {
          // Need this to make sure the code flow for intial checkbox in pre-save step
          // is the same as the one for pre-calculate usage step
          object  l_InitialFlagValue = GetStateValue("InitialFlag");
          // With no change detected, a pending InitialFlag still forces true exactly once and is
          // then reset. This way Save and Calculate Usage take the same Initial path.
          if (l_InitialFlagValue != null)
          {
            bool l_boolInitialFlag = Converter.StringToBoolean(Converter.CastToString(l_InitialFlagValue));
            if (l_boolInitialFlag)
            {
              lb_IsModified = true;
              SaveStateValue("InitialFlag", "false");
            }
          }
        }
      }
      return lb_IsModified;
    }

    /// <summary>
    /// Loads an existing record or prepares a new record
    /// </summary>
    /// <param name="p_AssetKey"></param>
    /// <param name="p_ReadingKey"></param>
    /// <returns></returns>
    private Result LoadMeterReading(int p_AssetKey, int p_ReadingKey)
    {
      // A reading key above 1 loads the stored record. Otherwise a new record is prepared for the
      // asset, dated now, and linked to the service request and work order only when those numbers
      // are above 1.
      Result    l_Result = Result.Success;

      IMeterReading l_MeterReading = (CompList.GetByID(m_STORM_METER_READING)) as IMeterReading;
      if (null != l_MeterReading)
      {

        if (p_ReadingKey > 1)
        {
          l_MeterReading.ReadingKey = p_ReadingKey;
          // LoadByKey uses the ReadingKey set on the line before to fill the component from
          // storage.
          l_Result += l_MeterReading.LoadByKey();
          if (l_Result.IsSuccess)
          {
            l_Result += SetControlValue(GetDecoratedName(m_EBReading_CalculateUsage), l_MeterReading.ReadingDateTime);
            l_Result += SetControlValue(GetDecoratedName(m_EBReadingDateTime_CalculateUsage), l_MeterReading.ReadingDateTime);
          }
        }
        else
        {
          l_MeterReading.StormMeter.AssetKey = p_AssetKey;
          l_MeterReading.ReadingDateTime = DateTime.Now;
          if (this.m_ServiceRequestNumber > 1)
            l_MeterReading.ServiceRequest.ServiceRequestNumber = this.m_ServiceRequestNumber;
          if (this.m_WorkOrderNumber > 1)
            l_MeterReading.WorkOrder.WorkOrderNumber = this.m_WorkOrderNumber;

        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "LoadMeterReading:- Unable to Load Meter Reading Object.");
      }

      if (l_Result.IsSuccess)
      {
        // Both branches end here: the date field shows the component's date, and the
        // previous-reading fields are looked up relative to that date.
        l_Result += SetControlValue(GetDecoratedName(m_EBReadingDateTime), l_MeterReading.ReadingDateTime);
        l_Result += ProcessPreviousReading (p_AssetKey, l_MeterReading.ReadingDateTime);
      }

      return l_Result;
    }

    /// <summary>
    /// Initalizes the previous reading control boxes
    /// </summary>
    /// <param name="p_AssetKey"></param>
    /// <param name="p_ReadingDate"></param>
    /// <returns></returns>
    private Result ProcessPreviousReading(int p_AssetKey, System.DateTime p_ReadingDate)
    {

      // Uses a fresh component, so looking up the previous reading never disturbs the record being
      // edited in CompList.
      Result  l_Result = Result.Success;
      IMeterReading l_MeterReading = (NewComponent(m_STORM_METER_READINGMoniker, CurrentUser)) as IMeterReading;
      if (null != l_MeterReading)
      {

        l_MeterReading.StormMeter.AssetKey = p_AssetKey;
        l_MeterReading.ReadingDateTime = p_ReadingDate;

        // Plain assignment, so the Result from here on reflects only the lookup and the control
        // writes that follow.
        l_Result = l_MeterReading.GetPreviousReading();
        if (l_Result.IsSuccess)
        {
          // A found reading fills all four previous fields. Without one, three are cleared and the
          // previous date field is left as it was.
          if (l_MeterReading.IsLoaded)
          {
            l_Result += SetControlValue(m_EBPreviousReadingDateTime, l_MeterReading.ReadingDateTime);
            l_Result += SetControlValue(m_EBPreviousReading, Converter.CastToString(l_MeterReading.Reading));
            l_Result += SetControlValue(m_EBPreviousUsage, Converter.CastToString(l_MeterReading.Usage));
            l_Result += SetControlValue(m_EBPreviousBillableUsage, Converter.CastToString(l_MeterReading.BillableUsage));
          }
          else
          {
            l_Result += SetControlValue(m_EBPreviousReading, string.Empty);
            l_Result += SetControlValue(m_EBPreviousUsage, string.Empty);
            l_Result += SetControlValue(m_EBPreviousBillableUsage, string.Empty);
          }
        }
        else
        {
          l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ProcessPreviousReading:- GetPreviousReading method failed.");
        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ProcessPreviousReading:- Unable to Load MeterReading Object.");
      }

      return l_Result;
    }

    /// <summary>
    /// Checks to see if previous reading exists for a given date.
    /// </summary>
    /// <param name="p_AssetKey"></param>
    /// <param name="p_ReadingDate"></param>
    /// <param name="p_ReadingExists"></param>
    /// <returns></returns>
    private Result PreviousReadingExists(int p_AssetKey, System.DateTime p_ReadingDate, bool p_ReadingExists)
    {

      // Runs the same previous-reading lookup as ProcessPreviousReading for the given asset and
      // date but writes no controls; the returned Result reports a failed lookup or a missing
      // component.
      Result  l_Result = Result.Success;
      p_ReadingExists = false;
      IMeterReading l_MeterReading = (NewComponent(m_STORM_METER_READINGMoniker, CurrentUser)) as IMeterReading;
      if (null != l_MeterReading)
      {

        l_MeterReading.StormMeter.AssetKey = p_AssetKey;
        l_MeterReading.ReadingDateTime = p_ReadingDate;

        l_Result = l_MeterReading.GetPreviousReading();
        if (l_Result.IsSuccess)
        {
          if (l_MeterReading.IsLoaded)
          {
            p_ReadingExists = true;
          }
        }
        else
        {
          l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ProcessPreviousReading:- GetPreviousReading method failed.");
        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ProcessPreviousReading:- Unable to Load MeterReading Object.");
      }

      return l_Result;
    }

    /// <summary>
    /// Rendering of page occurs here.
    /// </summary>
    /// <returns></returns>
    private Result RenderMeterReading()
    {
      // Sets the decimal places of every reading and usage box from the unit type, then treats a
      // reading key above 1 as edit mode.
      Result    l_Result = Result.Success;
      bool      l_CalculateDailyUsage = false;
      IMeterReading l_MeterReading = (CompList.GetByID(m_STORM_METER_READING)) as IMeterReading;
      if (null != l_MeterReading)
      {
        l_Result += SetNoOfDecimals(l_MeterReading.StormMeter.UnitType.LowRegisterNumberOfDecimals);
        if (l_Result.IsSuccess)
        {
          if (l_MeterReading.ReadingKey > 1) //Edit
          {
            l_CalculateDailyUsage = true;
          }
        // Runs even for new readings, with edit mode false, so the Corrected box is hidden for
        // them.
        l_Result += RenderCorrectedCheckbox(l_CalculateDailyUsage);
        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "RenderMeterReading:- Unable to Load Meter Reading Object.");
      }
      if (l_Result.IsSuccess)
      {
        if (l_CalculateDailyUsage)
        {
          // A stored reading equal to the default value is shown with Record Zero Reading ticked,
          // which keeps ValidateInitialReading from rejecting it on save.
          if (CheckEquals(l_MeterReading.Reading , NullDefault.DoubleDefault))
          {
            l_Result += SetControlValue(GetDecoratedName(m_CBZeroReading), true);
          }

          // For a non-initial stored reading, the hidden copies are seeded from the stored values,
          // so saving unchanged values does not trigger a new calculation, and the daily average
          // is shown right away.
          if (!l_MeterReading.IsInitial)
          {
            l_Result += SetControlValue(GetDecoratedName(m_EBReading_CalculateUsage), Converter.CastToString(l_MeterReading.Reading));
            l_Result += SetControlValue(GetDecoratedName(m_EBReadingDateTime_CalculateUsage), l_MeterReading.ReadingDateTime);
            if (l_Result.IsSuccess)
            {
              l_Result += CalculateDailyAverage();
            }
          }
        }
      }
      return l_Result;
    }

    /// <summary>
    /// Renders the corrected checkbox
    /// </summary>
    /// <param name="p_EditMode"></param>
    /// <returns></returns>
    private Result RenderCorrectedCheckbox(bool p_EditMode)
    {
	  // Every path that finds both the checkbox and the reading leaves the box hidden or disabled.
	  // A corrected existing reading shows it disabled, and all other readings hide it.
	  Result        l_Result = Result.Success;
      HUIC.CheckBox l_CorrectedCheckbox = this.FindControl(m_CBCorrected) as HUIC.CheckBox;
      if (null != l_CorrectedCheckbox)
      {
        if (p_EditMode)
        {
          IMeterReading l_MeterReading = (CompList.GetByID(m_STORM_METER_READING)) as IMeterReading;
          if (null != l_MeterReading)
          {
            if (l_MeterReading.IsCorrected)
            {
              l_CorrectedCheckbox.Enabled = false;
            }
            else
            {
              l_CorrectedCheckbox.Visible = false;
            }
          }
          else
          {
            l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "Unable to load Meter Reading object in RenderCorrectedCheckbox.");
          }
        }
        else
        {
          l_CorrectedCheckbox.Visible = false;
        }
      }
      else
      {
          l_Result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "RenderCorrectedCheckbox:- Unable to find Corrected checkbox control.");
      }
      return l_Result;
    }

    /// <summary>
    /// Sets the Total length and no off decimals for a control
    /// </summary>
    /// <param name="p_controlName"></param>
    /// <param name="p_NoofDecimals"></param>
    /// <returns></returns>
    private Result SetDecimalPlaces(string p_controlName, int p_NoofDecimals)
    {
      // Maximum length is 9 characters plus the decimals. Example: 2 decimals gives a MaxLength of
      // 11.
      Result  l_Result = Result.Success;
      EditBox  oEditBox = this.FindControl(this.GetDecoratedName(p_controlName)) as EditBox;
      if (null != oEditBox)
      {
        oEditBox.MaxLength = (9 + p_NoofDecimals);
        oEditBox.DecimalPlaces = (short)p_NoofDecimals;
      }
      else
      {
          l_Result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "SetDecimalPlaces:- Unable to find " + p_controlName + " control.");
      }
      return l_Result;
    }

    /// <summary>
    /// Sets the number of decimals for the reading and usage controls
    /// </summary>
    /// <param name="p_NumberOfDecimals"></param>
    /// <returns></returns>
    private Result SetNoOfDecimals(int p_NumberOfDecimals)
    {
      // Covers the seven numeric boxes. Each missing control adds its own error, and any failure
      // adds one summary error at the end.
      Result l_Result = Result.Success;
      l_Result += SetDecimalPlaces(m_EBReading, p_NumberOfDecimals);
      l_Result += SetDecimalPlaces(m_EBPreviousReading, p_NumberOfDecimals);
      l_Result += SetDecimalPlaces(m_EBUsage, p_NumberOfDecimals);
      l_Result += SetDecimalPlaces(m_EBPreviousUsage, p_NumberOfDecimals);
      l_Result += SetDecimalPlaces(m_EBBillableUsage, p_NumberOfDecimals);
      l_Result += SetDecimalPlaces(m_EBPreviousBillableUsage, p_NumberOfDecimals);
      l_Result += SetDecimalPlaces(m_EBReading_CalculateUsage, p_NumberOfDecimals);
      if (!l_Result.IsSuccess)
      {
        l_Result += new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Unable to set Decimal positions in SetNoOfDecimals()");
      }
      return l_Result;
    }

    /// <summary>
    /// Shows the usage
    /// </summary>
    /// <param name="p_Rollover"></param>
    /// <returns></returns>
    private Result ShowUsage(bool p_Rollover)
    {
      // The component computes usage, either as a rollover or as a normal difference. The old
      // usage is captured before being overwritten, so the code can tell whether billable usage
      // was still following usage.
      Result  l_Result = Result.Success;
      IMeterReading l_MeterReading = (CompList.GetByID(m_STORM_METER_READING)) as IMeterReading;
      if (null != l_MeterReading)
      {
        double  l_Usage = NullDefault.DoubleDefault;
        if (p_Rollover)
        {
          l_Result += l_MeterReading.CalculateUsageForRollover(ref l_Usage);
        }
        else
        {
          l_Result += l_MeterReading.CalculateUsage(false, ref l_Usage);
        }
        double  l_OldUsage = l_MeterReading.Usage;
		l_Result += SetControlValue(GetDecoratedName(m_EBUsage), l_Usage);
        l_MeterReading.Usage = l_Usage;
        // Billable usage follows the new usage only if it equalled the old usage. Example: old
        // usage 40, billable 40, new usage 55 sets both to 55. If billable was 30, it stays 30,
        // and SaveMeterReading later asks the user to confirm the difference.
        if (CheckEquals(l_OldUsage, l_MeterReading.BillableUsage))
        {
          l_Result += ShowBillableUsage (l_Usage);
        }
        if (l_Result.IsSuccess)
        {
          l_Result += CalculateDailyAverage();
          if (l_Result.IsSuccess)
          {
            //since there won't be anymore pop up, save the data
            l_Result += SaveMeterReading();
          }
        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ShowUsage:- Unable to load Meter Reading object.");
      }

      return l_Result;
    }

    /// <summary>
    /// Shows the billable usage
    /// </summary>
    /// <param name="p_Usage"></param>
    /// <returns></returns>
    private Result ShowBillableUsage(double p_Usage)
    {

      // With Bill Zero ticked, billable usage keeps the value set by OnClickMeterReadingBillZero.
      // Otherwise it is set to the usage on both the form and the component.
      Result  l_Result = Result.Success;
      bool  lb_BillZero = NullDefault.BoolDefault;
      l_Result += GetFormControlValue(m_CBBillZero, ref lb_BillZero);
      if (l_Result.IsSuccess)
      {
        if (!lb_BillZero)
        {
          IMeterReading l_MeterReading = (CompList.GetByID(m_STORM_METER_READING)) as IMeterReading;
         if (null != l_MeterReading)
         {
            l_Result += SetControlValue(GetDecoratedName(m_EBBillableUsage), p_Usage);
            l_MeterReading.BillableUsage = p_Usage;
         }
         else
         {
            l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ShowBillableUsage:- Unable to Load MeterReading Object.");
         }
       }
      }
      return l_Result;
    }

    /// <summary>
    /// Checks if previous reading exists.
    /// </summary>
    /// <param name="p_ReadingExist"></param>
    /// <returns></returns>
    private Result IsPreviousReadingExist(out bool p_ReadingExist)
    {
      // The out value starts false and becomes true only when a previous reading is found for the
      // entered date and the asset key stored in state.
      p_ReadingExist = false;
      Result    l_Result = Result.Success;
      DateTime  l_ReadingDate = NullDefault.DateTimeDefault;

      l_Result += GetFormControlValue(m_EBReadingDateTime, ref l_ReadingDate);
      int  l_InitAssetKey = Converter.CastToInt(this.GetStateValue("AssetKey"));

      IMeterReading l_MeterReading = (NewComponent(m_STORM_METER_READINGMoniker, CurrentUser)) as IMeterReading;
      if (null != l_MeterReading)
      {

        l_MeterReading.StormMeter.AssetKey = l_InitAssetKey;
        l_MeterReading.ReadingDateTime = l_ReadingDate;

        // Assignment replaces the Result, so only the lookup's outcome, and any error added after
        // it, is returned.
        l_Result = l_MeterReading.GetPreviousReading();
        if (l_Result.IsSuccess)
        {
          if (l_MeterReading.IsLoaded)
          {
            p_ReadingExist = true;
          }
        }
        else
        {
          l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ProcessPreviousReading:- GetPreviousReading method failed.");
        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ProcessPreviousReading:- Unable to Load MeterReading Object.");
      }

      return l_Result;
    }

    /// <summary>
    /// A final function to save meter reading if rollover confirmation window has already opened from save
    /// </summary>
    /// <returns></returns>
    private Result SaveMeterReading()
    {
      // Acts only when RollOverDisplayedBySave is "true", meaning the flow began with Save.
      // Calculate Usage alone never writes the record.
      Result lv_Result = Result.Success;
      object l_Value =this.GetStateValue("RollOverDisplayedBySave");
      if (null != l_Value)
      {
        // Boolean.Parse accepts the strings this class stores; every write of this state value in
        // the class uses "true" or "false".
        Boolean lb_Save = Boolean.Parse(Converter.CastToString(l_Value));
        if(lb_Save)
        {
          // The flag is cleared before anything else, so a single Save click leads to at most one
          // write from this method.
          SaveStateValue("RollOverDisplayedBySave", "false");
          int  l_ReadingKey = Converter.CastToInt(this.GetStateValue("ReadingKey"));
          double l_Usage = NullDefault.DoubleDefault;
          double l_BillableUsage = NullDefault.DoubleDefault;
          lv_Result += GetFormControlValue(m_EBUsage, ref l_Usage);
          lv_Result += GetFormControlValue(m_EBBillableUsage, ref l_BillableUsage);
          if (lv_Result.IsSuccess)
          {
            // Usage and billable usage must match exactly to save at once. Example: 55 and 55
            // saves, while 55 and 30 opens a Yes/No box that defaults to No and continues in
            // OnBillableUsageConfirmationClose.
            if (CheckEquals(l_Usage, l_BillableUsage))
            {
              if (l_ReadingKey > 1)
              {
                lv_Result += UpdateMeterReading();
              }
              else
              {
                lv_Result += InsertMeterReading();
              }
            }
            else
            {
              string  ls_ConditionCode = "DifferentUsageAndBillable";
              lv_Result += LoadLocalString(ref ls_ConditionCode,"DifferentUsageAndBillable");
              if (lv_Result.IsSuccess)
              {
                lv_Result += OpenMessageBox(ls_ConditionCode, HUIC.CmdShowMessageBox.MessageBoxType.YesNo, new EventDelegate( OnBillableUsageConfirmationClose ), HUIC.CmdShowMessageBox.MessageBoxButton.No);
              }
            }
          }
        }
      }
      return lv_Result;
    }

    /// <summary>
    /// Updates a record in the database.
    /// </summary>
    /// <returns></returns>
    private Result UpdateMeterReading()
    {
      // Mirror of InsertMeterReading that uses Update: success closes the modal, and failure goes
      // through CheckFailure.
      Result  l_Result = Result.Success;
      IMeterReading l_MeterReading = (CompList.GetByID(m_STORM_METER_READING)) as IMeterReading;
  	  if (null != l_MeterReading)
      {
        l_Result += l_MeterReading.Update(false, false);
        if (l_Result.IsSuccess)
        {
          l_Result += CloseModalView();
        }
        else
        {
          l_Result += CheckFailure(l_Result.Code);
        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "UpdateMeterReading:- Unable to Load MeterReading Object.");
      }
      return l_Result;
    }

    /// <summary>
    /// Checks if the reading and numbers are to be validated and validates them
    /// </summary>
    /// <returns></returns>
    private Result ValidateInitialReading()
    {
      // For an Initial reading, both usage fields are cleared, and the NOUsageInitial warning is
      // added only when the Calculate Usage link triggered the call, not Save.
      Result  l_Result = Result.Success;
      bool  lb_Initial = false;
      l_Result += GetFormControlValue(m_CBIntial, ref lb_Initial);
      if (l_Result.IsSuccess)
      {
        if (lb_Initial)
        {
          l_Result += SetControlValue(GetDecoratedName(m_EBUsage), Converter.CastToString(NullDefault.DoubleDefault));
          l_Result += SetControlValue(GetDecoratedName(m_EBBillableUsage), Converter.CastToString(NullDefault.DoubleDefault));
          if (this.VContext.SourceID.Equals("lblCalculateUsage"))
          {
            string  ls_ConditionCode = "NOUsageInitial";
            l_Result += LoadLocalString(ref ls_ConditionCode,"NOUsageInitial");
            if (l_Result.IsSuccess)
            {
              l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Warning, ls_ConditionCode);
            }
          }
        }
      }

      if (l_Result.IsSuccess)
      {
        double  l_Reading = NullDefault.DoubleDefault;
        l_Result += GetFormControlValue(m_EBReading, ref l_Reading);
        // A reading equal to the default value is accepted only with Record Zero Reading ticked.
        // Any other reading must have a date that is not the default.
        if (CheckEquals(l_Reading, NullDefault.DoubleDefault))
        {
          bool  l_ZeroReading = false;
          l_Result += GetFormControlValue(m_CBZeroReading, ref l_ZeroReading);
          if (!l_ZeroReading)
          {
            string  ls_ConditionCode = "NOReadingAndDate";
            l_Result += LoadLocalString(ref ls_ConditionCode,"NOReadingAndDate");
            l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Warning, ls_ConditionCode);
          }
        }
        else
        {
          DateTime  ldt_CurrReadingDateDefault = NullDefault.DateTimeDefault;
          l_Result += GetFormControlValue(m_EBReadingDateTime, ref ldt_CurrReadingDateDefault);
          if (DateTime.Compare(ldt_CurrReadingDateDefault, NullDefault.DateTimeDefault) == 0)
          {
            string  ls_ConditionCode = "NOReadingAndDate";
            l_Result += LoadLocalString(ref ls_ConditionCode,"NOReadingAndDate");
            l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Warning, ls_ConditionCode);
          }
        }
      }

      return l_Result;
    }

    /// <summary>
    /// Validate the reading and checks to see if previous or next dates exist.
    /// If they exist, then the control shows the previous or next dates.
    /// </summary>
    /// <returns></returns>
    private Result ValidateReadingDate()
    {
      // Checks that the entered date falls strictly between the neighbouring readings. The
      // neighbours are looked up relative to the hidden calculation-copy date, not the newly typed
      // date.
      Result    l_Result = Result.Success;
      DateTime  l_CurrReadingDate = NullDefault.DateTimeDefault;
      DateTime  l_CurrReadingDateCA = NullDefault.DateTimeDefault;
      DateTime  l_NextDate = NullDefault.DateTimeDefault;
      DateTime  l_PrevDate = NullDefault.DateTimeDefault;
      l_Result += GetFormControlValue(m_EBReadingDateTime_CalculateUsage, ref l_CurrReadingDateCA);
      l_Result += GetFormControlValue(m_EBReadingDateTime, ref l_CurrReadingDate);
      // An entered date whose day part equals the default is reported as a missing reading date.
      if (l_CurrReadingDate.Date == NullDefault.DateTimeDefault)
      {
        string  ls_ConditionCode = "NOReadingAndDate";
          l_Result += LoadLocalString(ref ls_ConditionCode,"NOReadingAndDate");
          l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Warning, ls_ConditionCode);
      }
      if (l_Result.IsSuccess)
      {
        // Two fresh components keep the previous and next lookups apart from each other and from
        // the edited record.
        IMeterReading l_Previous = (NewComponent(m_STORM_METER_READINGMoniker, CurrentUser)) as IMeterReading;
        if (null == l_Previous)
        {
          l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ValidateReadingDate:- Unable to load Meter Reading object.");
        }

        IMeterReading l_Next = (NewComponent(m_STORM_METER_READINGMoniker, CurrentUser)) as IMeterReading;
        if (null == l_Next)
        {
          l_Result += new Result(this, ResultCodesApplet.NOMeterReading, ResultSeverity.Error, "ValidateReadingDate:- Unable to load Meter Reading object.");
        }


        if (l_Result.IsSuccess)
        {
          l_Previous.StormMeter.AssetKey  = Converter.CastToInt(this.GetStateValue("AssetKey"));
          // The lookup is given the current reading key along with the asset key and the copied
          // date.
          l_Previous.ReadingKey = Converter.CastToInt(this.GetStateValue("ReadingKey"));
          l_Previous.ReadingDateTime = l_CurrReadingDateCA;
          l_Result += l_Previous.GetPreviousReading();
          if (l_Result.IsSuccess)
          {
            if (l_Previous.IsLoaded)
            {
              l_PrevDate = l_Previous.ReadingDateTime;
            }
          }
        }

        if (l_Result.IsSuccess)
        {
          l_Next.StormMeter.AssetKey  = Converter.CastToInt(this.GetStateValue("AssetKey"));
          l_Next.ReadingKey = Converter.CastToInt(this.GetStateValue("ReadingKey"));
          l_Next.ReadingDateTime = l_CurrReadingDateCA;
          l_Result += l_Next.GetNextReading();
          if (l_Result.IsSuccess)
          {
            if (l_Next.IsLoaded)
            {
              l_NextDate = l_Next.ReadingDateTime;
            }
          }
        }

        //Prev and Next reading cannot be the same, as that will cause error on calculate usage
        if (l_Result.IsSuccess)
        {
          if (DateTime.Compare(l_PrevDate.Date, NullDefault.DateTimeDefault) != 0)
          {
            // The new date must be later than the previous reading; a date equal to it is also
            // refused, and the message ends with the previous reading's date.
            if (DateTime.Compare(l_CurrReadingDate, l_PrevDate) <= 0)
            {
              string  ls_ConditionCode = "PreviousDateVoilation";
              l_Result += LoadLocalString(ref ls_ConditionCode,"PreviousDateVoilation");
              l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Warning, ls_ConditionCode + l_PrevDate);
            }
          }
        }

        if (l_Result.IsSuccess)
        {
          if (DateTime.Compare(l_NextDate.Date, NullDefault.DateTimeDefault) != 0)
          {
            // The new date must be earlier than the next reading; a date equal to it is refused,
            // and the message ends with the next reading's date.
            if (DateTime.Compare(l_CurrReadingDate, l_NextDate) >= 0)
            {
              string  ls_ConditionCode = "NextDateVoilation";
              l_Result += LoadLocalString(ref ls_ConditionCode,"NextDateVoilation");
              l_Result += new Result(ResultCodesApplet.USERMessage, ResultSeverity.Warning, ls_ConditionCode + l_NextDate);
            }
          }
        }
      }

      return l_Result;
    }

    /// <summary>
    /// Show a no usage error message
    /// </summary>
    /// <returns></returns>
    private Result DisplayNoUsageCalculateMessage()
    {
      // Refreshes the previous-reading fields if the reading or date changed, then reacts to the
      // trigger. The Calculate Usage link gets an OK message, Save with Initial unchecked asks
      // whether to save anyway, and Save with Initial ticked saves.
      Result l_Result = Result.Success;
      if (IsReadingAndDateModified())
      {
        DateTime  l_DT = NullDefault.DateTimeDefault;
        l_Result += GetFormControlValue(m_EBReadingDateTime, ref l_DT);
        int  lInt_AssetKey = Converter.CastToInt(this.GetStateValue("AssetKey"));
        l_Result += ProcessPreviousReading (lInt_AssetKey, l_DT);
      }
      if (this.VContext.SourceID.Equals("lblCalculateUsage"))
      {
        string  ls_ConditionCode = "NOPreviousReadingCalculateUsage";
        l_Result += LoadLocalString(ref ls_ConditionCode, "NOPreviousReadingCalculateUsage");
        l_Result += OpenMessageBox(ls_ConditionCode, HUIC.CmdShowMessageBox.MessageBoxType.Ok);
      }
      else
      {
        bool l_bool = NullDefault.BoolDefault;
        l_Result += GetFormControlValue(m_CBIntial, ref l_bool);
        if (!l_bool)
        {
          string  ls_ConditionCode = "NOPreviousReadingSave";
          l_Result += LoadLocalString(ref ls_ConditionCode, "NOPreviousReadingSave");
          // The answer arrives in OnPreSaveMeterReadingClose, and the default button is No.
          l_Result += this.OpenMessageBox(ls_ConditionCode, HUIC.CmdShowMessageBox.MessageBoxType.YesNo, new EventDelegate( OnPreSaveMeterReadingClose ), HUIC.CmdShowMessageBox.MessageBoxButton.No);
        }
        else
        {
          // No previous reading, and Initial is checked. Save the record.... since nothing else is expected.
          l_Result += SaveMeterReading();
        }
      }

      return l_Result ;
    }


    protected override string  PageUrl
    {
      get
      {
        // Joins the applet's PagePath and the page constant with a slash.
        return this.PagePath + "/" + m_STORM_METER_READINGPage;
      }
    }

    /// <summary>
    /// Sets default values of the applet, including the creating the meter reading
    /// component.
    /// </summary>
    /// <returns></returns>
    protected override Result SetDefaultValues()
    {
      // Registers the reading component under m_STORM_METER_READING; every CompList.GetByID lookup
      // in this class depends on it. If NewComponent returns null, nothing is added, and those
      // lookups later raise NOMeterReading errors.
      Result l_Result = Result.Success;

      //call base implementation
      l_Result += base.SetDefaultValues();

      if (l_Result.IsSuccess)
      {
        IMeterReading l_IMeterReading = NewComponent(m_STORM_METER_READINGMoniker, CurrentUser) as IMeterReading;

        if (null != l_IMeterReading)
        {
          this.CompList.Add(l_IMeterReading, m_STORM_METER_READING);
        }

      }

      return l_Result;
    }

    /// <summary>
    /// Restores the work order and service request numbers from state.
    /// </summary>
    /// <returns></returns>
    protected override Result RetrieveStateSettings()
    {
      // Restores the work order and service request numbers saved by SaveStateSettings under the
      // same two keys.
      Result l_Result = base.RetrieveStateSettings();
      m_WorkOrderNumber = GetStateValue<int>("_WorkOrder");
      m_ServiceRequestNumber = GetStateValue<int>("_ServiceRequest");
      return l_Result;
    }

    /// <summary>
    /// Saves the work order and service request numbers
    /// </summary>
    /// <param name="final"></param>
    protected override void SaveStateSettings(bool final)
    {
      // Base state is saved first, then the two numbers that InitView may have set.
      base.SaveStateSettings(final);
      SaveStateValue("_WorkOrder", m_WorkOrderNumber);
      SaveStateValue("_ServiceRequest", m_ServiceRequestNumber);
    }

    /// <summary>
    /// Cleans all data from state..
    /// </summary>
    protected override void CleanUpStateSettings()
    {
      // Clears every state value this applet writes, so the next opening of the page starts
      // without leftover keys or flags.
      ClearStateValue("AssetKey");
      ClearStateValue("ReadingKey");
      ClearStateValue("InitialFlag");
      ClearStateValue("RollOverDisplayedBySave");
      ClearStateValue("_WorkOrder");
      ClearStateValue("_ServiceRequest");
      base.CleanUpStateSettings();
    }
  }
}
