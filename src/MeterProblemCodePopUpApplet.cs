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
    /// Defines a popup applet that lists meter problem codes and allows them to be added, edited and deleted.
    /// </summary>
    public class MeterProblemCodePopUpApplet : SearchApplet
    {
        /// <summary>
        /// Passed to ServerApplication.NewComponent when deleting. The object created is cast to
        /// Water.IMeterProblemCode, so a moniker that yields another type makes the cast throw.
        /// </summary>
        private const string m_WaterComponentMoniker = "Welririx.AssetManagement.Water.MeterProblemCode";
        /// <summary>
        /// The child applet opened by both the add handler and the edit handler.
        /// </summary>
        private const string m_WaterApplet = "Welririx.AssetManagement.Water.WaterMeterProblemCodeApplet";
        private const string m_Water = "Water";
        /// <summary>
        /// Control name used to find the grid in InitialLoad and to read its state in
        /// FindGridState.
        /// </summary>
        private const string m_DEFAULTGridName = "sGrid";

        #region ResultCodesApplet structure
        /// <summary>
        /// Codes for errors this applet raises itself. The delete and grid paths below report
        /// NULLGrid, FAILEDCreation and NULLGridState.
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
        public MeterProblemCodePopUpApplet()
        {
        }

        #region overrides

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            // AppletType is cleared after the base cleanup, so a saved component type does not
            // carry over into the next use of the applet.
            ClearStateValue("AppletType");
        }

        /// <summary>
        /// Override of InitView.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public override Result InitView(object p_sComponentType)
        {
            Result result = Result.Success;

            // A null component type skips everything, including base.InitView, and returns
            // Success. The view is only initialised when a type is given.
            if (p_sComponentType != null)
            {
                SaveStateValue("AppletType", Converter.CastToString(p_sComponentType));
                string sTitle = string.Empty;
                // The WindowTitle lookup result is folded into the returned result. The title
                // replaces DefaultTitle only when a non-empty string comes back.
                result += ServerApplication.Strings.LoadLocalString(ref sTitle, this, "WindowTitle");
                if (!(string.IsNullOrEmpty(sTitle)))
                    DefaultTitle = sTitle;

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

            // The grid is configured only when the base load succeeded; otherwise the base result
            // is returned unchanged.
            if (result.IsSuccess)
            {
                Grid grid = (Grid)FindControl(m_DEFAULTGridName);

                if (grid != null)
                {
                    grid.CanAdd = true;
                    // Add and delete are tied to these access IDs, while edit gets
                    // AuthorizationConstants.None.
                    grid.AddAccessID = 8427;
                    grid.EditAccessID = (int)AuthorizationConstants.None;
                    grid.DeleteAccessID = 8429;

                    grid.CanEdit = true;
                    // Inline editing is off. The row-change rule below names
                    // OnEditMeterProblemCode, which edits through the child applet instead.
                    grid.InlineEdit = false;
                    grid.OnDoubleClickRuleId = "SelectRecord";
                    grid.SendSelectedRow = true;

                    // These rule IDs match the names of the public handlers in this class.
                    grid.OnRowAddRuleId = "OnAddMeterProblemCode";
                    grid.OnRowChangeRuleId = "OnEditMeterProblemCode";
                    grid.OnRowDeleteRuleId = "OnDeleteMeterProblemCode";
                }
                else
                {
                    // A missing grid adds a NULLGrid error, but the method still returns normally
                    // with that result.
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

        public Result OnAddMeterProblemCode()
        {
            Result result = Result.Success;

            // No record is passed, unlike in the edit handler. When the child applet closes,
            // OnMeterProblemCodePopupClosed reruns the search so the grid shows the change.
            result = result + CallChildApplet(m_WaterApplet, new EventDelegate(OnMeterProblemCodePopupClosed), null);


            return result;
        }

        public Result OnEditMeterProblemCode(object p_meterProblemCode)
        {
            Result result = Result.Success;

            // The row object from the grid goes to the same child applet, and the same close
            // callback refreshes the grid.
            result = result + CallChildApplet(m_WaterApplet, new EventDelegate(OnMeterProblemCodePopupClosed), p_meterProblemCode);


            return result;
        }

        public Result OnMeterProblemCodePopupClosed(params object[] objval)
        {
            Result result = Result.Success;

            // The closing arguments are ignored; the grid is refreshed by a new search whatever
            // the child applet did.
            result = result + PerformSearch();

            return result;
        }

        public Result OnDeleteMeterProblemCode()
        {
            Result result = Result.Success;



            // The delete method reads the deleted key from the grid state itself, so this handler
            // needs no argument.
            result = result + DeleteWaterMeterProblemCode();


            return result;
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// A null state value becomes NullDefault.StringDefault; anything else is cast to a string.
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
        /// Deletes the code the grid marked as deleted: create the component, read the key, load
        /// the record, delete it, then refresh the grid.
        /// </summary>
        private Result DeleteWaterMeterProblemCode()
        {
            Result result = Result.Success;
            Result result2 = Result.Success;

            // The component is created for CurrentUser. A null return adds a FAILEDCreation error,
            // and nothing is deleted.
            Water.IMeterProblemCode waterMeterProblemCode = (Water.IMeterProblemCode)ServerApplication.NewComponent(m_WaterComponentMoniker, null, CurrentUser);
            string sDeletedCode = NullDefault.StringDefault;

            if (waterMeterProblemCode != null)
            {
                // FindGridState always sets sDeletedCode. When there is no grid state or no
                // deleted key, the check below sees the default value.
                result += FindGridState(out sDeletedCode);

                // With no deleted key, the method returns without an error and without touching
                // the record.
                if (result.IsSuccess && sDeletedCode != NullDefault.StringDefault)
                {
                    waterMeterProblemCode.Code = sDeletedCode;
                    // The load result is kept apart in result2 because the no-data check must look
                    // at the load alone, while result collects every step.
                    result2 = waterMeterProblemCode.LoadByKey();

                    result += result2;

                    // A failed or empty load skips the delete and adds error 5015996.
                    if (result.IsSuccess && !result2.IsNoDataFound)
                    {
                        result += waterMeterProblemCode.DeleteMeterProblemCode();
                        // A combined failure with code 6012 is replaced by the outcome of showing
                        // the ConstraintViolation message, so the delete error itself is dropped.
                        // If the message box opens, the result is a success and the grid is
                        // refreshed below.
                        if (!result.IsSuccess && result.Code == 6012)
                        {
                            result = DisplayMessage("ConstraintViolation");
                        }

                        // Any other delete failure adds error 5015997. Success reruns the search
                        // so the grid reflects the deletion.
                        if (result.IsSuccess)
                        {
                            result += PerformSearch();
                        }
                        else
                        {
                            // 5015997 Unable to delete the meter problem code record.
                            result += new Result(this,
                                                5015997,
                                                ResultSeverity.Error,
                                                "Unable to delete record in DeleteStormMeterProblemCode().");
                        }

                    }
                    else
                    {
                        // 5015996 Unable to load the meter problem code record.
                        result += new Result(this,
                                            5015996,
                                            ResultSeverity.Error,
                                            "Unable to Load record From database in DeleteStormMeterProblemCode().");
                    }
                }
            }
            else
            {
                // 1 Failed to create a server component object.
                result += new Result(this,
                                        (int)ResultCodesApplet.FAILEDCreation,
                                        ResultSeverity.Error,
                                        "Could not able To Create Object in DeleteWaterMeterProblemCode().");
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

            // If the string lookup fails, no box is shown and error code 3 is added. A box that
            // fails to open also adds code 3.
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
                                        3,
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
                    // Only the first deleted key is used. If keys A and B are marked, only A is
                    // returned and B is left as it is.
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
