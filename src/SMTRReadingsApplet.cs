/*
 * Shows the sewer meter readings for one asset inside a parent applet. It keeps the asset key,
 * work order number, service request number and edit-rights flag in applet state between requests.
 * SetDefaultValues registers a sewer MeterReadingCollection under the "Readings" id. InitView or
 * InitViewEx then point that collection at the asset and load it before opening a page or swapping
 * the readings control into place. Add and edit open a child applet whose close callback reloads
 * the collection and grid states, while delete removes a reading directly from the grid's posted
 * state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Configurator;
using Welririx.Core.Exceptions;
using Welririx.Core.MonikerResolution;
using Welririx.Helper;
using Welririx.Security;
using Welririx.SC;
using Welririx.AssetManagement.Sewer;
using Welririx.AssetManagement.CollectionComponents;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for SMTRReadingsApplet.
	/// </summary>
    public class SMTRReadingsApplet : Welririx.UI.Web.ChildVisualApplet
	{
        public const int m_nActionAdd = 1;
        public const int m_nActionUpd = 2;
        /// <summary>
        /// Filters the readings collection through its SewerMeter property and is passed to the
        /// child applet. It is restored from state on each request.
        /// </summary>
        protected int m_AssetKey = 1;
        protected Boolean m_HasEditRights = true; // Default for anyone who uses this applet from previous versions
		/// <summary>
		/// Id under which the reading collection lives in CompList; every lookup in this class uses
		/// it.
		/// </summary>
		protected const string m_READING = "Readings";

        /// <summary>
        /// Forwarded to the child applet only when a reading is added, not when one is edited.
        /// </summary>
        protected int m_WorkOrderNumber = 1;
        protected int m_ServiceRequestNumber = 1;


        /// <summary>
        /// Restores the four values SaveStateSettings writes, under the same keys; a key changed in
        /// one of the three state methods must be changed in all of them.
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

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue("_AssetKey");
            ClearStateValue("_WorkOrder");
            ClearStateValue("_ServiceRequest");
            ClearStateValue("_HasEditRights");
        }

        /// <summary>
        /// Replaces whatever CompList holds with a fresh sewer reading collection. An exception
        /// while creating or adding it is shown in an error box, and the result of the base call is
        /// returned.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;
            try
            {
                result = base.SetDefaultValues();
                if (CompList != null)
                {
                    CompList.Clear();
                }

                CompList.Add(NewComponent(
                    "Welririx.AssetManagement.Sewer.MeterReadingCollection",
                    Context.CurrentUser), m_READING);
            }
            catch (Exception e)
            {
                OpenErrorBox(e);
            }

            return result;
        }

        /// <summary>
        /// Records the edit-rights flag before delegating, so the overload below saves it to state.
        /// </summary>
        public Result InitView(object AssetKey, Boolean HasEditRights)
        {
            m_HasEditRights = HasEditRights;
            return InitView(AssetKey);
        }
        /// <summary>
        /// Loads the asset's readings into the collection, then opens UsageDetailsPage.aspx at 800
        /// by 586. It saves the edit-rights flag at once so the grid setup on that page can read
        /// it.
        /// </summary>
        public override Result InitView(object AssetKey)
        {
            Result result = Result.Success;
            m_AssetKey = Converter.CastToInt(AssetKey);

            IMeterReadingCollection colReadings = (IMeterReadingCollection)CompList.GetByID(m_READING);
            if (colReadings != null)
            {
                colReadings.SewerMeter = m_AssetKey;
                result += colReadings.Load();
            }
            result = OpenWindow(PagePath + "/UsageDetailsPage.aspx", 800, 586);
            SaveStateValue("_HasEditRights", m_HasEditRights);
            return result;
        }

		/// <summary>
		/// Embedded variant: stores all four values, loads the asset's readings and swaps
		/// MeterReadingsPage.ascx into the control named by id; key is not read.
		/// </summary>
		public Result InitViewEx(object key, string id, int AssetKey, int WOKey, int SRKey, Boolean HasEditRights)
		{
			Result result = Result.Success;
            m_AssetKey = AssetKey;
            m_WorkOrderNumber = WOKey;
            m_ServiceRequestNumber = SRKey;
            m_HasEditRights = HasEditRights;

            IMeterReadingCollection colReadings = CompList.GetByID(m_READING) as IMeterReadingCollection;
            if (colReadings != null)
            {
                colReadings.SewerMeter = m_AssetKey;
                result += colReadings.Load();
            }

            result += SwapView(id, PagePath + "/MeterReadingsPage.ascx");

			return result;
		}

        protected override Result InitialLoad()
        {
            Result result = base.InitialLoad();

            // On first load the readings control is placed into the uccReadingsGrid container.
            result += SwapView("uccReadingsGrid", PagePath + "/MeterReadingsPage.ascx");
            return result;
        }

        /// <summary>
        /// When edit rights are missing, turns off add, edit and delete on gridReading before the
        /// base load runs; if the grid isn't found, nothing changes.
        /// </summary>
        protected override Result InitialLoad(string id)
        {
            Grid MeterReadingGrid = (Grid)FindControl("gridReading");
            if (MeterReadingGrid != null)
            {
                if (!m_HasEditRights)
                {
                    MeterReadingGrid.CanAdd = false;
                    MeterReadingGrid.CanEdit=false;
                    MeterReadingGrid.CanDelete=false;
                }
            }
            return base.InitialLoad(id);
        }

		public Result OnAddMeterReading()
		{
			Result result = Result.Success;

            // Opens the manage-reading child applet with a reading key of 0 plus the work order
            // and service request numbers; OnMeterReadingPopupClose runs when it closes.
            result = CallChildApplet(
                "Welririx.AssetManagement.ManageSMTRReadingApplet",
                new EventDelegate(OnMeterReadingPopupClose),
                new object[]{m_AssetKey, 0, m_WorkOrderNumber, m_ServiceRequestNumber});

			return result;
		}

		public Result OnEditMeterReading(int p_ReadingKey)
		{
			Result result = Result.Success;

            // Same child applet and callback, but given only the asset key and the existing
            // reading key.
            result = CallChildApplet(
                "Welririx.AssetManagement.ManageSMTRReadingApplet",
                new EventDelegate(OnMeterReadingPopupClose),
                new object[]{m_AssetKey, p_ReadingKey});

			return result;
		}

        public Result OnDeleteMeterReading()
        {
            Result result = Result.Success;

            // Only the first key in the grid's DeletedKeys is handled. The reading is loaded by
            // that key and deleted only if the load succeeded and found data. A null component,
            // missing grid state or empty key list returns success with nothing deleted.
            IMeterReading oMeterReading = (IMeterReading)NewComponent("Welririx.AssetManagement.Sewer.MeterReading", this.CurrentUser);
            if (oMeterReading != null)
            {
                GridState oGridState = GetControlValue(
                    GetDecoratedName("gridReading")) as GridState;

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
                    }//if
                }
            }//if
            return result;
        }//OnDeleteMeterReading
        /// <summary>
        /// Child-applet callback: reloads the collection for the current asset and updates grid
        /// states so the grid reflects the add or edit.
        /// </summary>
        public Result OnMeterReadingPopupClose(params object[] p_GridState)
        {
            Result result = Result.Success;

            IMeterReadingCollection colReadings =
                (IMeterReadingCollection)CompList.GetByID(m_READING);

            if (colReadings != null)
            {
                colReadings.SewerMeter = m_AssetKey;
                result += colReadings.Load();
                UpdateGridStates();
            }
            return result;
        }//OnMeterReadingPopupClose
	}//SMTRReadingsApplet
}//Welririx.AssetManagement
