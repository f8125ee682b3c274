/*
 * Edits sewer meter readings for one asset directly in an inline grid. The grid's posted GridState
 * supplies added, updated or deleted rows, and each handler builds a sewer MeterReading component
 * from the first such row. Before an add or update, CalculateWaterUsage fills the reading's Usage
 * from a rollover check. After a successful save, the grid's edits are accepted, the collection
 * stored under "MeterReadings" is reloaded and the grid state is refreshed. Asset key, work order,
 * service request and edit-rights values live in applet state across requests. InitView or
 * InitViewEx point the collection at the asset and load it before a page or control is shown.
 */
using System;
using System.Linq;
using System.Security.Permissions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.Security;
using Welririx.SC;
using Welririx.AssetManagement.Sewer;
using Welririx.AssetManagement.CollectionComponents;
using Welririx.AddressManagement.CollectionComponents;
using Welririx.ActivityFramework;
using Welririx.ActivityManagement.CollectionComponents;
using Welririx.Core.Business;
using Welririx.Helper;
using Welririx.ProjectManagement.CollectionComponents;
using Welririx.Search.CollectionComponents;
using Welririx.Search.Interfaces;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for SewerMeterReadingsApplet.
    /// </summary>
    public class SewerMeterReadingsApplet : AssetUsageApplet
    {
        /// <summary>
        /// Id of the reading collection in CompList; SetDefaultValues adds it under this id and
        /// every other method looks it up by it.
        /// </summary>
        const string m_READINGS = "MeterReadings";
        const string m_METERREADINGCOLLECTION_Moniker = "Welririx.AssetManagement.Sewer.MeterReadingCollection";
        const string m_METERREADING_Moniker = "Welririx.AssetManagement.Sewer.MeterReading";
        const string m_METERREADING_Page = "SewerMeterReadingsPage.ascx";
        const string m_MAIN_Page = "UsageDetailsPage.aspx";
        /// <summary>
        /// Matches the grdReading field of SewerMeterReadingsPage. It is used both to find the grid
        /// control and to find its posted GridState.
        /// </summary>
        const string m_READINGGRID_ControlId = "grdReading";

        /// <summary>
        /// Work order and service request numbers above 1 become column defaults in
        /// InitialLoad(string).
        /// </summary>
        protected int m_AssetKey = 1;
        protected int m_WorkOrderNumber = 1;
        protected int m_ServiceRequestNumber = 1;
        protected Boolean m_HasEditRights = true; // Default for anyone who uses this applet from previous versions

        //window size
        private const int m_iHEIGHT = 550;
        /// <summary>
        /// Width and height of the UsageDetailsPage.aspx window opened by InitView.
        /// </summary>
        private const int m_iWIDTH = 800;

        /// <summary>
        /// Codes attached to the error Results this applet raises; the handlers below use
        /// NULLComponent and FAILEDLoad.
        /// </summary>
        public struct AppletResultCodes
        {
            public const long NULLComponent = 0;
            public const long FAILEDLoad = 1;
            public const long NOTFOUNDControl = 2;
            public const long FAILEDOperation = 3;
        } // AppletResultCodes

        /// <summary>
        /// Returns PagePath plus /SewerMeterReadingsPage.ascx, the same control that InitialLoad
        /// and InitViewEx swap in.
        /// </summary>
        protected override string PageUrl
        {
            get
            {
                return PagePath + "/" + m_METERREADING_Page;
            }
        }

        /// <summary>
        /// Reads back the four values SaveStateSettings stores; the key strings must stay identical
        /// across the three state methods.
        /// </summary>
        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();
            m_AssetKey = GetStateValue<int>("_AssetKey");
            m_WorkOrderNumber = GetStateValue<int>("_WorkOrder");
            m_ServiceRequestNumber = GetStateValue<int>("_ServiceRequest");
            m_HasEditRights = GetStateValue<Boolean>("_HasEditRights");
            return result;
        }

        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
            SaveStateValue("_AssetKey", m_AssetKey);
            SaveStateValue("_WorkOrder", m_WorkOrderNumber);
            SaveStateValue("_ServiceRequest", m_ServiceRequestNumber);
            SaveStateValue("_HasEditRights", m_HasEditRights);
        }

        /// <summary>
        /// This class's keys are cleared before the base cleanup runs.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            ClearStateValue("_AssetKey");
            ClearStateValue("_WorkOrder");
            ClearStateValue("_ServiceRequest");
            ClearStateValue("_HasEditRights");
            base.CleanUpStateSettings();
        }

        /// <summary>
        /// Adds the reading collection only if the base defaults succeeded and the moniker yields
        /// an IMeterReadingCollection; otherwise nothing is registered under m_READINGS.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;
            result += base.SetDefaultValues();
            if (result.IsSuccess)
            {
                IMeterReadingCollection oMeterReadingCollection = NewComponent(m_METERREADINGCOLLECTION_Moniker, CurrentUser) as IMeterReadingCollection;
                if (oMeterReadingCollection != null)
                {
                    CompList.Add(oMeterReadingCollection, m_READINGS);
                }//if
            }//if      
            return result;
        }

        /// <summary>
        /// Sets edit rights before delegating to the one-argument InitView.
        /// </summary>
        public Result InitView(object AssetKey, Boolean HasEditRights)
        {
            m_HasEditRights = HasEditRights;
            return InitView(AssetKey);
        }
        /// <summary>
        /// Converts the key to int, loads that asset's readings, then opens the main page at 800 by
        /// 550.
        /// </summary>
        public override Result InitView(object p_oAssetKey)
        {
            Result oResult = Result.Success;
            m_AssetKey = Converter.CastToInt(p_oAssetKey);
            IMeterReadingCollection oMeterReadingCollection = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
            if (oMeterReadingCollection != null)
            {
                oMeterReadingCollection.SewerMeter = m_AssetKey;
                oResult += oMeterReadingCollection.Load();
            }//if
            oResult = OpenWindow(PagePath + "/" + m_MAIN_Page, m_iWIDTH, m_iHEIGHT);
            return oResult;
        }

        /// <summary>
        /// This method initializes the view and loads the readings of the meter.
        /// </summary>
        public Result InitViewEx(object key, string id, int AssetKey, int WOKey, int SRKey, Boolean HasEditRights)
        {
            // key is not read; id names the container that receives the readings control after the
            // collection is loaded for AssetKey.
            Result result = Result.Success;

            m_AssetKey = AssetKey;
            m_WorkOrderNumber = WOKey;
            m_ServiceRequestNumber = SRKey;
            m_HasEditRights = HasEditRights;

            IMeterReadingCollection colReadings = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
            if (colReadings != null)
            {
                colReadings.SewerMeter = m_AssetKey;
                result += colReadings.Load();
            }
            result += SwapView(id, PagePath + "/" + m_METERREADING_Page);

            return result;
        }

        protected override Result InitialLoad()
        {
            Result result = Result.Success;
            // Places the readings control into the uccReadingsGrid container.
            result = SwapView("uccReadingsGrid", PagePath + "/" + m_METERREADING_Page);
            return result;
        }

        /// <summary>
        /// Locks the grid when edit rights are missing, and pre-fills the work order and service
        /// request columns from the stored numbers.
        /// </summary>
        protected override Result InitialLoad(string id)
        {
            Grid MeterReadingGrid = (Grid)FindControl(m_READINGGRID_ControlId);
            if (MeterReadingGrid != null)
            {
                if (!m_HasEditRights)
                {
                    MeterReadingGrid.CanAdd = false;
                    MeterReadingGrid.CanEdit = false;
                    MeterReadingGrid.CanDelete = false;
                }
                foreach (GridColumn gridCol in MeterReadingGrid.Columns)
                {
                    switch (gridCol.Bind)
                    {
                        case "WorkOrder.WorkOrderNumber":
                            // Only values above 1 become defaults. With m_WorkOrderNumber at 1,
                            // its initial value, the column keeps its own default; with 57, the
                            // default becomes "57".
                            if (m_WorkOrderNumber > 1)
                            {
                                gridCol.DefaultValue = m_WorkOrderNumber.ToString();
                            }
                            break;
                        case "ServiceRequest.ServiceRequestNumber":
                            if (m_ServiceRequestNumber > 1)
                            {
                                gridCol.DefaultValue = m_ServiceRequestNumber.ToString();
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.InitialLoad(id);
        }

        /// <summary>
        /// This method deletes a reading associated with a usage record.
        /// </summary>
        /// <returns></returns>
        public Result OnDeleteMeterReading()
        {
            // Handles one deletion per call: the first DeletedKeys entry is loaded by key and
            // deleted only if the load succeeded and found data. A missing component or grid state
            // adds an error with code NULLComponent, while an empty DeletedKeys list returns
            // success.
            Result result = Result.Success;

            IMeterReading oMeterReading = NewComponent(m_METERREADING_Moniker, CurrentUser) as IMeterReading;
            if (oMeterReading != null)
            {
                GridState oGridState = GetControlValueContaining(m_READINGGRID_ControlId) as GridState;
                if (oGridState != null)
                {
                    if (oGridState.DeletedKeys.Count > 0)
                    {
                        oMeterReading.ReadingKey = Converter.CastToInt(oGridState.DeletedKeys[0]);
                        result += oMeterReading.LoadByKey();
                        if (result.IsSuccess && !result.IsNoDataFound)
                        {
                            result += oMeterReading.Delete();
                        }
                    }
                }
                else
                {
                    result += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                        "Reading Grid not found in OnDeleteMeterReading().");
                }
            }
            else
            {
                result += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                    "MeterReading component is null in OnDeleteMeterReading().");
            }

            return result;
        }

        public Result OnAddMeterReading()
        {
            Result oResult = Result.Success;
            IMeterReading oMeterReading = NewComponent(m_METERREADING_Moniker,
                CurrentUser) as IMeterReading;
            if (oMeterReading != null)
            {
                GridState oGridState = GetControlValueContaining(m_READINGGRID_ControlId) as GridState;
                if (oGridState != null)
                {
                    // When the grid posted no added rows, nothing is saved and the result stays
                    // successful.
                    if (oGridState.AddedRows.Count > 0)
                    {
                        IMeterReadingCollection oMeterReadingCollection = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
                        if (oMeterReadingCollection != null)
                        {
                            // Only the first added row is saved; any further rows in AddedRows are
                            // not processed here.
                            GridState.GridRow gridSingleReadingRow = oGridState.AddedRows[0];

                            // The meter comes from the collection's SewerMeter filter, not from
                            // the grid, so the new reading is tied to the asset loaded by InitView
                            // or InitViewEx.
                            oMeterReading.SewerMeter.AssetKey = oMeterReadingCollection.SewerMeter;
                            oMeterReading.ReadingKey = Converter.CastToInt(gridSingleReadingRow.Cells["gcReadingKey"].Value);
                            oMeterReading.ReadingDateTime = Convert.ToDateTime(gridSingleReadingRow.Cells["gcReadingDate"].Value);
                            oMeterReading.Reading = Converter.CastToDouble(gridSingleReadingRow.Cells["gcReading"].Value);

                            // Each optional link falls back to 1 when its cell casts to 0 or less.
                            // A work order cell of 0 gives 1, and a cell of 42 keeps 42.
                            int idxWO = Converter.CastToInt(gridSingleReadingRow.Cells["gcWorkOrder"].Value);
                            oMeterReading.WorkOrder.WorkOrderNumber = (idxWO > 0) ? idxWO : 1;
                            int idxInspection = Converter.CastToInt(gridSingleReadingRow.Cells["gcInspection"].Value);
                            oMeterReading.Inspection = (idxInspection > 0) ? idxInspection : 1;
                            int idxGroupProj = Converter.CastToInt(gridSingleReadingRow.Cells["gcGroupProj"].Value);
                            oMeterReading.GroupProject.GroupProjectKey = (idxGroupProj > 0) ? idxGroupProj : 1;
                            int idxSR = Converter.CastToInt(gridSingleReadingRow.Cells["gcServRequest"].Value);
                            oMeterReading.ServiceRequest.ServiceRequestNumber = (idxSR > 0) ? idxSR : 1;

                            // Usage is computed before Add so the stored reading carries it; a
                            // failure here skips the save.
                            oResult += CalculateWaterUsage(oMeterReading);
                            if (oResult.IsSuccess)
                            {
                                // Both flags are passed to Add as false. On success the grid's
                                // pending edits are accepted, the collection is reloaded and the
                                // grid state refreshed, in that order.
                                oResult += oMeterReading.Add(false, false);

                                if (oResult.IsSuccess)
                                {
                                    oGridState.AcceptEdits();
                                    UpdateReadings();
                                    oGridState.Refresh(true);
                                }//if
                            }//if
                        }
                        else
                        {
                            oResult += new Result(this,
                            AppletResultCodes.NULLComponent,
                            ResultSeverity.Error,
                            "MeterReadingCollection component is null in OnAddMeterReading().");
                        }
                    }//if
                }
                else
                {
                    oResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                    "Reading Grid not found in OnAddMeterReading().");
                }
            }
            else
            {
                oResult += new Result(this,
                AppletResultCodes.NULLComponent,
                ResultSeverity.Error,
                "MeterReading component is null in OnAddMeterReading().");
            }
            return oResult;
        }//onAddMeterReading

        public Result OnModifyMeterReading()
        {
            Result oResult = Result.Success;
            IMeterReading oMeterReading = NewComponent(m_METERREADING_Moniker,
                CurrentUser) as IMeterReading;
            if (oMeterReading != null)
            {
                GridState oGridState = GetControlValueContaining(m_READINGGRID_ControlId) as GridState;
                if (oGridState != null)
                {
                    if (oGridState.UpdatedRows.Count > 0)
                    {
                        // As with adding, only the first updated row is applied.
                        GridState.GridRow gridSingleReadingRow = oGridState.UpdatedRows[0];

                        oMeterReading.ReadingKey =
                            Converter.CastToInt(gridSingleReadingRow.Cells["gcReadingKey"].Value);
                        // The stored reading is loaded first, so values the grid doesn't carry,
                        // such as its meter, keep what was saved. The grid cells then overwrite
                        // the date, reading and links.
                        oResult += oMeterReading.LoadByKey();

                        if (oResult.IsSuccess)
                        {
                            oMeterReading.ReadingDateTime = Convert.ToDateTime(gridSingleReadingRow.Cells["gcReadingDate"].Value);
                            oMeterReading.Reading = Converter.CastToDouble(gridSingleReadingRow.Cells["gcReading"].Value);

                            int idxWO = Converter.CastToInt(gridSingleReadingRow.Cells["gcWorkOrder"].Value);
                            oMeterReading.WorkOrder.WorkOrderNumber = (idxWO > 0) ? idxWO : 1;
                            int idxInspection = Converter.CastToInt(gridSingleReadingRow.Cells["gcInspection"].Value);
                            oMeterReading.Inspection = (idxInspection > 0) ? idxInspection : 1;
                            int idxGroupProj = Converter.CastToInt(gridSingleReadingRow.Cells["gcGroupProj"].Value);
                            oMeterReading.GroupProject.GroupProjectKey = (idxGroupProj > 0) ? idxGroupProj : 1;
                            int idxSR = Converter.CastToInt(gridSingleReadingRow.Cells["gcServRequest"].Value);
                            oMeterReading.ServiceRequest.ServiceRequestNumber = (idxSR > 0) ? idxSR : 1;
                            oResult += CalculateWaterUsage(oMeterReading);
                            if (oResult.IsSuccess)
                            {
                                oResult += oMeterReading.Update(false, false);

                                if (oResult.IsSuccess)
                                {
                                    oGridState.AcceptEdits();
                                    UpdateReadings();
                                    oGridState.Refresh(true);
                                }//if
                            }//if 
                        }
                        else
                        {
                            // A failed load is reported with code FAILEDLoad and nothing is
                            // updated.
                            oResult += new Result(this,
                            AppletResultCodes.FAILEDLoad,
                            ResultSeverity.Error,
                            "MeterReading component load failed in OnModifyMeterReading().");
                        }
                    }//if
                }
                else
                {
                    oResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                    "Reading Grid not found in OnModifyMeterReading().");
                }
            }
            else
            {
                oResult += new Result(this,
                AppletResultCodes.NULLComponent,
                ResultSeverity.Error,
                "MeterReading component is null in OnModifyMeterReading().");
            }
            return oResult;
        }//onModifyMeterReading
        /// <summary>
        /// Fills Usage on the reading. IsRollover decides between CalculateUsageForRollover and
        /// CalculateUsage(false, ...); if the rollover check itself fails, Usage is left untouched
        /// and the failed result is returned.
        /// </summary>
        private Result CalculateWaterUsage(IMeterReading p_objMeterReading)
        {
            Result oResult = Result.Success;
            Boolean bIsRollover = NullDefault.BoolDefault;

            oResult += p_objMeterReading.IsRollover(ref bIsRollover);

            if (oResult.IsSuccess)
            {
                double dUsage = NullDefault.DoubleDefault;
                if (bIsRollover)
                {
                    oResult += p_objMeterReading.CalculateUsageForRollover(ref dUsage);
                }
                else
                {
                    oResult += p_objMeterReading.CalculateUsage(false, ref dUsage);
                }

                // Usage is assigned once the rollover check has succeeded; the caller checks the
                // combined result before saving.
                p_objMeterReading.Usage = dUsage;
            }

            return oResult;
        }
        /// <summary>
        /// Reloads the collection for its current SewerMeter filter so it reflects the reading just
        /// saved. It relies on SetDefaultValues having registered the collection under m_READINGS.
        /// </summary>
        private void UpdateReadings()
        {
            //reselect the data
            IMeterReadingCollection colReadings = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
            colReadings.SewerMeter = colReadings.SewerMeter;
            colReadings.Load();
        }//updateReadings


    }//SewerMeterReadingsApplet

}//Welririx.AssetManagement
