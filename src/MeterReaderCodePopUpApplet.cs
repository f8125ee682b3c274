// Use namespaces
using System;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Security;
using Welririx.Core.Business;
using Welririx.Core.Data.Selectors;
using Welririx.Core.Security.SecuredServices;

using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.UI.Web.Collections;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Localization;
using Welririx.UI.Authorization;
using Welririx.UI.Security;

using Welririx.AssetManagement;

using Welririx.Search;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Defines a popup applet that lists meter reader codes and allows them to be added, edited and deleted.
    /// </summary>
    public class MeterReaderCodePopUpApplet : SearchApplet
    {
        /// <summary>
        /// One moniker per component family. Each delete method creates its component from one of
        /// these and casts it to the matching interface, which throws if the moniker yields another
        /// type.
        /// </summary>
        private const string m_WaterComponentMoniker = "Welririx.AssetManagement.Water.MeterReaderCode";
        private const string m_SewerComponentMoniker = "Welririx.AssetManagement.Sewer.MeterReaderCode";
        private const string m_StormComponentMoniker = "Welririx.AssetManagement.Storm.MeterReaderCode";
        /// <summary>
        /// Child applets for add and edit, one for each AppletType value.
        /// </summary>
        private const string m_WaterApplet = "Welririx.AssetManagement.Water.WaterMeterReaderCodeApplet";
        private const string m_SewerApplet = "Welririx.AssetManagement.Sewer.SewerMeterReaderCodeApplet";
        private const string m_StormApplet = "Welririx.AssetManagement.Storm.StormMeterReaderCodeApplet";
        /// <summary>
        /// The values AppletType is compared against. string.Equals is ordinal and case-sensitive,
        /// so "water" matches none of them.
        /// </summary>
        private const string m_Water = "Water";
        private const string m_Sewer = "Sewer";
        private const string m_Storm = "Storm";
        /// <summary>
        /// Name of the grid control, used both in InitialLoad and in FindGridState.
        /// </summary>
        private const string m_DEFAULTGridName = "sGrid";

        #region ResultCodesApplet structure
        /// <summary>
        /// Codes for errors this applet raises itself; each is used as the code of a new Result
        /// below.
        /// </summary>
        public struct ResultCodesApplet
        {
            // 0 A null GridState was encountered.
            public const Int64 NULLGridState = (Int64)0;

            // 1 A null object was created.
            public const Int64 FAILEDCreation = (Int64)1;

            // 2 A Grid could not be found on the page.
            public const Int64 NULLGrid = (Int64)2;

            // 3 An error occurred while performing an operation.
            public const Int64 FAILEDOperation = (Int64)3;
        }
        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MeterReaderCodePopUpApplet()
        {
        }

        #region overrides

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            // AppletType is cleared after the base cleanup, so a component type saved for one use
            // does not carry over into the next.
            ClearStateValue("AppletType");
        }

        /// <summary>
        /// Override of InitView.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public override Result InitView(object p_sComponetType)
        {
            Result result = Result.Success;

            // A null component type skips saving the type and skips base.InitView, and Success is
            // returned.
            if (p_sComponetType != null)
            {
                // The type saved here drives every later branch: the grid's access IDs, which
                // child applet opens and which delete method runs.
                SaveStateValue("AppletType", Converter.CastToString(p_sComponetType));

                result += base.InitView(true, true);
            }

            return result;
        }

        /// <summary>
        /// Event handler for the initial load of the page.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            result = result + base.InitialLoad();

            // The grid is configured only after a successful base load; otherwise the base result
            // is returned unchanged.
            if (result.IsSuccess)
            {
                Grid grid = (Grid)FindControl(m_DEFAULTGridName);
                if (grid != null)
                {
                    // A missing AppletType becomes NullDefault.StringDefault and then matches none
                    // of the three branches.
                    string sSessionIdValue = GetSessionValue(GetStateValue("AppletType"));

                    // Each type sets its own add and delete access IDs, with edit set to
                    // AuthorizationConstants.None. For "Storm", for example, 8267 and 8269 are
                    // set. An unmatched type leaves the grid's access IDs as they were.
                    if (sSessionIdValue.Equals(m_Water))
                    {
                        grid.AddAccessID = 8427;
                        grid.EditAccessID = (int)AuthorizationConstants.None;
                        grid.DeleteAccessID = 8429;
                    }

                    if (sSessionIdValue.Equals(m_Storm))
                    {
                        grid.AddAccessID = 8267;
                        grid.EditAccessID = (int)AuthorizationConstants.None;
                        grid.DeleteAccessID = 8269;
                    }

                    if (sSessionIdValue.Equals(m_Sewer))
                    {
                        grid.AddAccessID = 8182;
                        grid.EditAccessID = (int)AuthorizationConstants.None;
                        grid.DeleteAccessID = 8184;
                    }


                    // These settings apply whatever the type, including one that matched no branch
                    // above.
                    grid.CanEdit = true;
                    grid.InlineEdit = false;
                    grid.OnDoubleClickRuleId = "SelectRecord";
                    grid.SendSelectedRow = true;

                    // The rule IDs match the names of the public handlers in this class.
                    grid.OnRowAddRuleId = "OnAddMeterReaderCode";
                    grid.OnRowChangeRuleId = "OnEditMeterReaderCode";
                    grid.OnRowDeleteRuleId = "OnDeleteMeterReaderCode";
                }
                else
                {
                    // A missing grid adds a NULLGrid error to the result returned.
                    result = result + new Result(this,
                                                    ResultCodesApplet.NULLGrid,
                                                    ResultSeverity.Error,
                                                    "Could not able To find Grid in InitialLoad().");
                }
            }

            return result;
        }

        #endregion

        #region Add and Edit Operations

        public Result OnAddMeterReaderCode()
        {
            Result result = Result.Success;

            // Chooses the child applet by the saved type. An unmatched or missing type opens
            // nothing and returns Success.
            string sSessionIdValue = GetSessionValue(GetStateValue("AppletType"));

            if (sSessionIdValue.Equals(m_Water))
            {
                // Add passes null, whereas edit passes the row object. Every branch registers the
                // same close callback, which refreshes the grid.
                result = result + CallChildApplet(m_WaterApplet, new EventDelegate(OnMeterReaderCodePopupClosed), null);
            }
            else if (sSessionIdValue.Equals(m_Storm))
            {
                result = result + CallChildApplet(m_StormApplet, new EventDelegate(OnMeterReaderCodePopupClosed), null);
            }
            else if (sSessionIdValue.Equals(m_Sewer))
            {
                result = result + CallChildApplet(m_SewerApplet, new EventDelegate(OnMeterReaderCodePopupClosed), null);
            }
          
            return result;
        }

        public Result OnEditMeterReaderCode(object p_meterReaderCode)
        {
            Result result = Result.Success;

            string sSessionIdValue = GetSessionValue(GetStateValue("AppletType"));

            // Same dispatch as the add handler, but the grid's row object goes to the child
            // applet.
            if (sSessionIdValue.Equals(m_Water))
            {
                result = result + CallChildApplet(m_WaterApplet, new EventDelegate(OnMeterReaderCodePopupClosed), p_meterReaderCode);
            }
            else if (sSessionIdValue.Equals(m_Storm))
            {
                result = result + CallChildApplet(m_StormApplet, new EventDelegate(OnMeterReaderCodePopupClosed), p_meterReaderCode);
            }
            else if (sSessionIdValue.Equals(m_Sewer))
            {
                result = result + CallChildApplet(m_SewerApplet, new EventDelegate(OnMeterReaderCodePopupClosed), p_meterReaderCode);
            }

            return result;
        }

        public Result OnMeterReaderCodePopupClosed(params object[] objval)
        {
            Result result = Result.Success;

            // The closing arguments are ignored; a new search refreshes the grid after any child
            // applet closes.
            result = result + PerformSearch();

            return result;
        }

        public Result OnDeleteMeterReaderCode()
        {
            Result result = Result.Success;

            string sSessionIdValue = GetSessionValue(GetStateValue("AppletType"));

            // Exactly one delete method runs for a known type. An unmatched type deletes nothing
            // and returns Success.
            if (sSessionIdValue.Equals(m_Water))
            {
                result += DeleteWaterMeterReaderCode();
            }
            else if (sSessionIdValue.Equals(m_Storm))
            {
                result += DeleteStormMeterReaderCode();
            }
            else if (sSessionIdValue.Equals(m_Sewer))
            {
                result += DeleteSewerMeterReaderCode();
            }
           

            return result;
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// A null state value becomes NullDefault.StringDefault, so callers can compare it with
        /// Equals without a null check.
        /// </summary>
        private string GetSessionValue(object p_Value)
        {
            string sSessionIdValue = NullDefault.StringDefault;

            if (p_Value != null)
            {
                sSessionIdValue = Converter.CastToString(p_Value);
            }

            return sSessionIdValue;
        }

        #endregion

        #region Deletion Methods

        /// <summary>
        /// Deletes the water code the grid marked as deleted: create the component, read the key,
        /// load the record, delete it, then refresh the grid.
        /// </summary>
        private Result DeleteWaterMeterReaderCode()
        {
            Result result = Result.Success;
            Result result2 = Result.Success;

            // The component is created for CurrentUser. A null return adds a FAILEDCreation error,
            // and nothing else runs.
            Water.IMeterReaderCode waterMeterReaderCode = (Water.IMeterReaderCode)ServerApplication.NewComponent(m_WaterComponentMoniker, null, CurrentUser);
            string sDeletedCode = NullDefault.StringDefault;

            if (waterMeterReaderCode != null)
            {
                // FindGridState always sets the out value, so a missing grid state or deleted key
                // leaves sDeletedCode at its default.
                result += FindGridState(out sDeletedCode);

                // With no deleted key, the method returns the current result with no error and no
                // load or delete.
                if (result.IsSuccess && sDeletedCode != NullDefault.StringDefault)
                {
                    waterMeterReaderCode.Code = sDeletedCode;
                    // The load result is kept separately because IsNoDataFound must be checked on
                    // the load alone, while result collects every step.
                    result2 = waterMeterReaderCode.LoadByKey();

                    result += result2;

                    // A failed or empty load skips the delete and adds error 2015996.
                    if (result.IsSuccess && !result2.IsNoDataFound)
                    {
                        result += waterMeterReaderCode.DeleteMeterReaderCode();
                        // A combined failure with code 6012 is replaced by the outcome of showing
                        // the ConstraintViolation message, so the delete error is dropped. If the
                        // box opens, the grid is refreshed next.
                        if (!result.IsSuccess && result.Code == 6012)
                        {
                            result = DisplayMessage("ConstraintViolation");
                        }

                        // Other delete failures add error 2015997; success reruns the search so
                        // the grid reflects the deletion.
                        if (result.IsSuccess)
                        {
                            result += PerformSearch();
                        }
                        else
                        {
                            // 2015997 Unable to delete the water meter reader code record.
                            result += new Result(this,
                                                2015997,
                                                ResultSeverity.Error,
                                                "Unable to delete record in DeleteStormMeterReaderCode().");
                        }

                    }
                    else
                    {
                        // 2015996 Unable to load the water meter reader code record.
                        result += new Result(this,
                                            2015996,
                                            ResultSeverity.Error,
                                            "Unable to Load record From database in DeleteStormMeterReaderCode().");
                    }
                }
            }
            else
            {
                // 1 Failed to create a server component object.
                result += new Result(this,
                                        (int)ResultCodesApplet.FAILEDCreation,
                                        ResultSeverity.Error,
                                        "Could not able To Create Object in DeleteWaterMeterReaderCode().");
            }

            return result;
        }

        /// <summary>
        /// Same steps as the water delete, using the storm moniker and Storm.IMeterReaderCode.
        /// </summary>
        private Result DeleteStormMeterReaderCode()
        {
            Result result = Result.Success;
            Result result2 = Result.Success;

            Storm.IMeterReaderCode stormMeterReaderCode = (Storm.IMeterReaderCode)ServerApplication.NewComponent(m_StormComponentMoniker, null, CurrentUser);
            string sDeletedCode = NullDefault.StringDefault;

            if (stormMeterReaderCode != null)
            {
                result += FindGridState(out sDeletedCode);

                if (result.IsSuccess && sDeletedCode != NullDefault.StringDefault)
                {
                    stormMeterReaderCode.Code = sDeletedCode;
                    result2 = stormMeterReaderCode.LoadByKey();

                    result += result2;

                    // A failed or empty load adds error 6569996; the delete and the refresh are
                    // skipped.
                    if (result.IsSuccess && !result2.IsNoDataFound)
                    {
                        result += stormMeterReaderCode.DeleteMeterReaderCode();
                        // Code 6012 is turned into the ConstraintViolation message here too. A
                        // remaining failure adds error 6569997.
                        if (!result.IsSuccess && result.Code == 6012)
                        {
                            result = DisplayMessage("ConstraintViolation");
                        }

                        if (result.IsSuccess)
                        {
                            result += PerformSearch();
                        }
                        else
                        {
                            // 6569997 Unable to delete the storm meter reader code record.
                            result += new Result(this,
                                                6569997,
                                                ResultSeverity.Error,
                                                "Unable to delete record in DeleteStormMeterReaderCode().");
                        }

                    }
                    else
                    {
                        // 6569996 Unable to load the storm meter reader code record.
                        result += new Result(this,
                                            6569996,
                                            ResultSeverity.Error,
                                            "Unable to Load record From database in DeleteStormMeterReaderCode().");
                    }
                }
            }
            else
            {
                // 1 Failed to create a server component object.
                result += new Result(this,
                                        (int)ResultCodesApplet.FAILEDCreation,
                                        ResultSeverity.Error,
                                        "Could not able To Create Object in DeleteStormMeterReaderCode().");
            }

            return result;
        }

        /// <summary>
        /// Same steps as the water delete, using the sewer moniker and Sewer.IMeterReaderCode.
        /// </summary>
        private Result DeleteSewerMeterReaderCode()
        {
            Result result = Result.Success;
            Result result2 = Result.Success;

            Sewer.IMeterReaderCode sewerMeterReaderCode = (Sewer.IMeterReaderCode)ServerApplication.NewComponent(m_SewerComponentMoniker, null, CurrentUser);
            string sDeletedCode = NullDefault.StringDefault;

            if (sewerMeterReaderCode != null)
            {
                result += FindGridState(out sDeletedCode);

                if (result.IsSuccess && sDeletedCode != NullDefault.StringDefault)
                {
                    sewerMeterReaderCode.Code = sDeletedCode;
                    result2 = sewerMeterReaderCode.LoadByKey();

                    result += result2;

                    // A failed or empty load adds error 6561996; the delete and the refresh are
                    // skipped.
                    if (result.IsSuccess && !result2.IsNoDataFound)
                    {
                        result += sewerMeterReaderCode.DeleteMeterReaderCode();
                        // Code 6012 is turned into the ConstraintViolation message. A remaining
                        // failure adds error 6561997, and success reruns the search.
                        if (!result.IsSuccess && result.Code == 6012)
                        {
                            result = DisplayMessage("ConstraintViolation");
                        }

                        if (result.IsSuccess)
                        {
                            result += PerformSearch();
                        }
                        else
                        {
                            // 6561997 Unable to delete the sewer meter reader code record.
                            result += new Result(this,
                                                6561997,
                                                ResultSeverity.Error,
                                                "Unable to delete record in DeleteSewerMeterReaderCode().");
                        }

                    }
                    else
                    {
                        // 6561996 => Unable to Load record from database in DeleteSewerMeterReaderCode().
                        result += new Result(this,
                                            6561996,
                                            ResultSeverity.Error,
                                            "Unable to Load record from database in DeleteSewerMeterReaderCode().");
                    }
                }
            }
            else
            {
                // 1 Failed to create a server component object.
                result += new Result(this,
                                        (int)ResultCodesApplet.FAILEDCreation,
                                        ResultSeverity.Error,
                                        "Could not able Creaate object in DeleteSewerMeterReaderCode().");
            }

            return result;
        }

        /// <summary>
        /// Shows a localized message in an OK-only message box and returns the combined result of
        /// the lookup and the box.
        /// </summary>
        private Result DisplayMessage(string p_sMessageID)
        {
            
            Result result = Result.Success;
            string message = p_sMessageID;
            // message starts as the ID; the local string replaces it when one is found.
            result += ServerApplication.Strings.LoadLocalString(ref message, this, p_sMessageID);

            // The box is opened only after a successful lookup. A failed box adds code 3, and a
            // failed lookup adds FAILEDOperation, whose value is also 3.
            if (result.IsSuccess)
            {
                result = result + OpenMessageBox(message, CmdShowMessageBox.MessageBoxType.OKOnly);
                if (!result.IsSuccess)
                {
                    // 3 An error occurred while displaying a message using a message box.
                    result += new Result(this,
                                            3,
                                            ResultSeverity.Error,
                                            "Display Message failed in DisplayMessage().");
                }
            }
            else
            {
                // 3 An error occurred while displaying a message using a message box.
                result += new Result(this,
                                        (long)ResultCodesApplet.FAILEDOperation,
                                        ResultSeverity.Error,
                                       "Unable to read resource file in DisplayMessage().");
            }
            return result;
        }

        #endregion

        #region Finding Methods

        private Result FindGridState(out string p_sDeletedCode)
        {
            Result result = Result.Success;
            p_sDeletedCode = NullDefault.StringDefault;

            // A null grid state adds a NULLGridState error and leaves the out code at its default.
            GridState gsGridState = (GridState)GetControlValueContaining(m_DEFAULTGridName);
            if (gsGridState != null)
            {
                if (gsGridState.DeletedKeys.Count > 0)
                {
                    // Only the first deleted key is used. If keys A and B are marked, only A
                    // reaches the delete methods.
                    p_sDeletedCode = Converter.CastToString(gsGridState.DeletedKeys[0]);
                }
            }
            else
            {
                // 0 A null object was encountered.
                result += new Result(this,
                                        (Int64)ResultCodesApplet.NULLGridState,
                                        ResultSeverity.Error,
                                        "Could not able To Load Grid State FindGridState().");
            }

            return result;
        }

        #endregion
    }
}
