/*
 * Shows the maintenance schedules for one asset in a popup page. InitView records the asset key
 * and type code, saves the edit-rights flag to state and opens the page window, while the state
 * overrides carry the key and type across requests. SetDefaultValues registers a schedule
 * collection under m_MAINTSCHED, and InitialLoad and OnScheduleLoadGrid look it up there to load
 * that asset's schedules. InitialLoad also locks the schedule grid when the flag is false and
 * fills a second grid with maintenance rows from every group the asset belongs to. The add and
 * update handlers open child applets and pass OnScheduleLoadGrid as their event delegate.
 */
using System;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls.Forms;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Data;
using Welririx.Core.Business;
using System.Data;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for AssetMaintenanceScheduleApplet.
    /// </summary>
    public class AssetMaintenanceScheduleApplet : ChildVisualApplet
    {
        /// <summary>
        /// ID under which SetDefaultValues registers the schedule collection in CompList and under
        /// which the load methods fetch it back.
        /// </summary>
        protected const string m_MAINTSCHED = "UnitMaintSchedCol";

        /// <summary>
        /// Holds NullDefault.IntDefault until InitView or RetrieveStateSettings assigns a real key.
        /// </summary>
        protected int m_AssetKey = NullDefault.IntDefault;
        protected int m_AssetTypeCode = NullDefault.IntDefault;
        /// <summary>
        /// Defaults to true, so the two-argument InitView saves edit rights as granted unless the
        /// three-argument overload set this field to false on the same instance.
        /// </summary>
        protected bool m_HasEditRights = true;

        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();

            // Direct unboxing casts, so these state entries must hold ints; SaveStateSettings
            // writes them. The edit-rights flag is not restored here; InitialLoad reads it
            // straight from state.
            m_AssetKey = (int)GetStateValue("_AssetKey");
            m_AssetTypeCode = (int)GetStateValue("_AssetTypeCode");

            return result;
        }

        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

            SaveStateValue("_AssetKey", m_AssetKey);
            SaveStateValue("_AssetTypeCode", m_AssetTypeCode);
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            ClearStateValue("_AssetKey");
            ClearStateValue("_AssetTypeCode");
            // This key is cleared here even though SaveStateSettings never writes it, because
            // InitView saves it directly.
            ClearStateValue("_HasEditRights");
        }

        /// <summary>
        /// Variables to share between Applet and page.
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

                // The collection is created for the current user, and InitialLoad and
                // OnScheduleLoadGrid later fetch it by the m_MAINTSCHED ID.
                CompList.Add(NewComponent("Welririx.AssetManagement.UnitMaintenanceScheduleCollection", Context.CurrentUser),
                    m_MAINTSCHED);
            }
            catch (Exception ex)
            {
                // The exception is shown in an error box and not rethrown; the method returns
                // whatever base.SetDefaultValues produced, or Success if that call threw.
                OpenErrorBox(ex);
            }
            return result;
        }

        public Result InitView(object AssetKey, object AssetType, bool HasEditRights)
        {
            // The field is set before delegating so that the two-argument overload saves this
            // value rather than the default.
            m_HasEditRights = HasEditRights;

            return InitView(AssetKey, AssetType);
        }

        public Result InitView(object AssetKey, object AssetType)
        {
            Result result = Result.Success;
            // The arguments arrive as plain objects and are converted to int here.
            m_AssetKey = Welririx.Core.Converter.CastToInt(AssetKey);
            m_AssetTypeCode = Welririx.Core.Converter.CastToInt(AssetType);

            result = OpenWindow(PagePath + "/AssetMaintSchedPage.aspx", 800, 586);

            // InitialLoad unboxes this entry as a bool, so it must be in state by the time that
            // method runs.
            SaveStateValue("_HasEditRights", m_HasEditRights);

            return result;
        }

        /// <summary>
        /// load and pass parameters.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result result = base.InitialLoad();

            // The collection is filtered by the asset key before Load, and the load outcome is
            // added into the running result with +=.
            IUnitMaintenanceScheduleCollection scheds = (IUnitMaintenanceScheduleCollection)CompList.GetByID(m_MAINTSCHED);

            if (scheds != null)
            {
                scheds.Asset = m_AssetKey;
                result += scheds.Load();
            }

            //If the passed in security level = Readonly, the make schedule section readonly.
            Grid gridSchedule = (Grid)FindControl("gMaintSchedule");
            if (gridSchedule != null)
            {
                // When the flag is false, all three grid actions are turned off together, which
                // makes the schedule grid read-only.
                if (!(bool)GetStateValue("_HasEditRights"))
                {
                    gridSchedule.CanAdd = false;
                    gridSchedule.CanDelete = false;
                    gridSchedule.CanEdit = false;
                }
            }

            // The group maintenance grid is filled on the first load as well as the asset's own
            // schedules.
            result += OnGroupMaintenanceLoadGrid();

            return result;
        }

        /// <summary>
        /// Grid Load Event.
        /// </summary>
        public Result OnScheduleAdd()
        {
            Result result = Result.Success;

			// The child applet receives the type code first and then the asset key.
			result = CallChildApplet(Constants.ASSET_MAINTENANCE_ADD_EDIT_APPLET, 
                new EventDelegate (OnScheduleLoadGrid), 
				m_AssetTypeCode, m_AssetKey);
            return result;
        }
        public Result OnScheduleUpd(int ScheduleKey)
        {
            Result result = Result.Success;

            result = CallChildApplet(Constants.ASSET_MAINTENANCE_INFO_VIEW_APPLET,
                new EventDelegate(OnScheduleLoadGrid),
                ScheduleKey);
            return result;
        }

        /// <summary>
        /// Grid Load Event.
        /// </summary>
        public Result OnScheduleLoadGrid(params object[] val)
        {
            Result result = Result.Success;

            // If no grid state is found, nothing is reloaded and Success is returned.
            GridState state = (GridState)GetControlValueContaining("gMaintSchedule");

            if (state != null)
            {
                IUnitMaintenanceScheduleCollection schedules = (IUnitMaintenanceScheduleCollection)CompList.GetByID(m_MAINTSCHED);

                if (schedules != null)
                {
                    result = schedules.Load();

                    // The grid is refreshed only after a successful load, so a failed load leaves
                    // the existing rows on screen.
                    if (result.IsSuccess)
                    {
                        result += state.Refresh(true);
                    }
                }
            }
            return result;
        }

        public Result OnGroupMaintenanceLoadGrid(params object[] objects)
        {
            Result result = Result.Success;
            Grid loadGrid = (Grid)FindControl("gGMaintSchedule");
            GridState state = (GridState)GetControlValueContaining("gGMaintSchedule");

            // The method only needs one of the two to exist; the control takes priority when both
            // are present.
            if ((state != null) || (loadGrid != null))
            {
                // The order of these columns is the order the row arrays below must follow.
                DataTable gData = new DataTable();
                gData.Columns.Add("gcGMaintKey", typeof(int));
                gData.Columns.Add("gcGAssetGroup", typeof(string));
                gData.Columns.Add("gcGActivity", typeof(string));
                gData.Columns.Add("gcGScheduledDate", typeof(DateTime));
                gData.Columns.Add("gcGType", typeof(string));
                gData.Columns.Add("gcGInterval", typeof(int));
                gData.Columns.Add("gcGIntervalUOM", typeof(string));
                gData.Columns.Add("gcGAssetGroupKey", typeof(int));
                gData.Columns.Add("gcGExpireDate", typeof(DateTime));

                //Get all asset group items for this asset
                IAssetGroupItemCollection assetGroupItems = (IAssetGroupItemCollection)NewComponent(
                    "Welririx.AssetManagement.AssetGroupItemCollection");
                assetGroupItems.Asset = m_AssetKey;
                result = assetGroupItems.Load();

                // When there is no data, the empty table is still pushed to the grid, so stale
                // group rows are replaced with nothing.
                if (result.IsSuccess && !result.IsNoDataFound)
                {
                    //For each group to which this asset belongs, load the group maintenance.
                    foreach (IAssetGroupItem assetGroupItem in assetGroupItems)
                    {
                        //Load the scheduled maintenance for this group
                        IGroupScheduledMaintenanceCollection scheduledMaintenances = (IGroupScheduledMaintenanceCollection)
                                NewComponent("Welririx.AssetManagement.GroupScheduledMaintenanceCollection");
                        scheduledMaintenances.AssetGroup = assetGroupItem.AssetGroup.GroupKey;
                        // The result is overwritten for each group, so the returned value reflects
                        // only the last group's load. For example, with two groups where the first
                        // fails and the second succeeds, Success is returned.
                        result = scheduledMaintenances.Load();

                        if (result.IsSuccess && !result.IsNoDataFound)
                        {
                            foreach (IGroupScheduledMaintenance gScheduledMaintenance in scheduledMaintenances)
                            {
                                // Each array position matches a column above; for example,
                                // GroupScheduleKey goes into gcGMaintKey and ExpireDate goes into
                                // gcGExpireDate.
                                gData.Rows.Add(new object[] 
                                    {
                                        gScheduledMaintenance.GroupScheduleKey, //Key
                                        gScheduledMaintenance.AssetGroup.AssetGroupID, //Group
                                        gScheduledMaintenance.Activity.ActivityCode,  //Activity
                                        gScheduledMaintenance.ScheduledDateTime, 
                                        gScheduledMaintenance.MaintenanceType, //Type
                                        gScheduledMaintenance.TimeInterval, //Interval
                                        gScheduledMaintenance.IntervalUnitOfMeasure, //Interval UOM
                                        gScheduledMaintenance.AssetGroup.GroupKey, //GroupKey
                                        gScheduledMaintenance.ExpireDate
                                    });
                            }
                        }
                    }
                }

                if (loadGrid != null)
                {
                    loadGrid.AddData(gData, false);
                }
                else if (state != null)
                {
                    // ClearData is called before AddData only on the state path; the control path
                    // calls AddData alone.
                    state.ClearData();
                    state.AddData(gData, false);
                }
            }
            return result;
        }
    }
}
