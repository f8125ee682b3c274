/*
 * Shows an asset's inspection schedules in a child window. It fills two grids, one with the
 * asset's own schedules and one with the schedules of every asset group the asset belongs to.
 * InitView records the asset key, type code and edit rights, then opens the page. The key and type
 * code carry across requests through SaveStateSettings and RetrieveStateSettings, and edit rights
 * through the "_HasEditRights" state value. InitialLoad and the child applet's callback both
 * rebuild the grids through LoadInspectionSchedulesGrid.
 */
namespace Welririx.AssetManagement {
    using System;
    using System.Web;
    using System.Data;
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Events;
    using Welririx.AssetManagement;

    /// <summary>
    /// The AssetInspectionScheduleApplet.
    /// </summary>
    public class AssetInspectionSchedulesApplet : ChildVisualApplet {

        /// <summary>
        /// The AssetKey
        /// </summary>
        protected int m_AssetKey = 1;

        /// <summary>
        /// The type of asset
        /// </summary>
        protected int m_AssetTypeCode = 1;

        /// <summary>
        /// The edit rights.
        /// </summary>
        protected bool m_HasEditRights = true;

        /// <summary>
        /// Component name for inspection schedule collection
        /// </summary>
        private const string m_INSPSCHED = "InspSchedCol";

        /// <summary>
        /// Retrieves the state settings.
        /// </summary>
        protected override Result RetrieveStateSettings() {
            Result r = base.RetrieveStateSettings();
            // The casts expect values that SaveStateSettings stored on an earlier request. Edit
            // rights are not read back into a field here: the grid loader reads "_HasEditRights"
            // straight from state.
            m_AssetKey = (int)GetStateValue("_AssetKey");
            m_AssetTypeCode = (int)GetStateValue("_AssetTypeCode");
            return r;
        }

        /// <summary>
        /// Saves the state settings.
        /// </summary>
        /// <param name="final">if set to <c>true</c> [final].</param>
        protected override void SaveStateSettings(bool final) {
            base.SaveStateSettings(final);
            SaveStateValue("_AssetKey", m_AssetKey);
            SaveStateValue("_AssetTypeCode", m_AssetTypeCode);
        }

        /// <summary>
        /// Cleans up the state settings.
        /// </summary>
        protected override void CleanUpStateSettings() {
            base.CleanUpStateSettings();
            ClearStateValue("_AssetKey");
            ClearStateValue("_AssetTypeCode");
            // "_HasEditRights" is cleared here even though SaveStateSettings never writes it,
            // because InitView saves it directly.
            ClearStateValue("_HasEditRights");
        }
        ///<summary>
        /// Set the components
        /// </summary>
        protected override  Result SetDefaultValues() {
            Result res = Result.Success;

            try {
                res = base.SetDefaultValues();

                if (CompList != null) {
                    // Clearing first keeps repeated default setup from registering the schedule
                    // collection twice.
                    CompList.Clear();
                }
                // The collection is registered under m_INSPSCHED for the current user.
                CompList.Add(NewComponent("Welririx.AssetManagement.InspectionScheduleCollection", Context.CurrentUser), m_INSPSCHED);
            }
            catch (Exception ex) {
                // An exception is shown in an error box instead of being rethrown. The result
                // returned is then Success or whatever the base call gave.
                OpenErrorBox(ex);
            }
            return res;

        }

        #region public methods

        /// <summary>
        /// Stores the edit-rights flag before delegating. The two-argument overload leaves
        /// m_HasEditRights at its current value, which starts as true.
        /// </summary>
        public Result InitView(object AssetKey, object AssetCode, bool HasEditRights) {
            m_HasEditRights = HasEditRights;
            return InitView(AssetKey, AssetCode);
        }
        /// <summary>
        /// Inits the view.
        /// </summary>
        /// <param name="AssetKey">The asset key.</param>
        /// <param name="AssetCode">The asset code.</param>
        public Result InitView(object AssetKey, object AssetCode) {
            Result res = Result.Success;
            // Both arguments arrive untyped and are converted to int before later calls pass them
            // to the child applet and the collection filters.
            m_AssetKey = Converter.CastToInt(AssetKey);
            m_AssetTypeCode = Converter.CastToInt(AssetCode);
            string windowTitle = "WindowTitleAdd";
            res += LoadLocalString(ref windowTitle, windowTitle);
            // Assigning here replaces the result built up by the title load, so the returned
            // Result reflects only OpenWindow. The window opens at 800 by 586.
            res = OpenWindow(PagePath + "/AssetInspectionSchedulesPage.aspx", 800, 586);
            // The grid loader later reads this key as a bool, so it has to be saved before the
            // page's first load.
            SaveStateValue("_HasEditRights", m_HasEditRights);

            return (res);

        }
        /// <summary>
        /// Initials the load.
        /// </summary>
        protected override Result InitialLoad() {
            Result res = base.InitialLoad();
            // The base load result is combined with the grid load result.
            res += LoadInspectionSchedulesGrid();
            return res;
        }
        #endregion

        #region Private methods

        private Result LoadInspectionSchedulesGrid() {
            Result res = Result.Success;

            Grid grid = (Grid)FindControl("gInspSched");
            // On a full render the Grid control is found. Otherwise only its posted GridState may
            // be available, and either one is enough to rebuild the rows.
            GridState taskState = (GridState)GetControlValueContaining("gInspSched");
            if (taskState != null || grid != null) {
                // Only a live control can be locked against add, edit and delete. The state path
                // has no such flags.
                if (grid != null && !(bool)GetStateValue("_HasEditRights")) {
                    grid.CanAdd = false;
                    grid.CanEdit = false;
                    grid.CanDelete = false;
                }

                //Find Schedules
                DataTable data = new DataTable();
                // The column order must match the object array added per schedule below, because
                // rows are added positionally.
                data.Columns.Add("gcInspKey", typeof(int));
                data.Columns.Add("gcInspType", typeof(string));
                data.Columns.Add("gcScheduledDate", typeof(DateTime));
                data.Columns.Add("gcInterval", typeof(int));
                data.Columns.Add("gcIntervalUOM", typeof(string));
                data.Columns.Add("gcCompletedDate", typeof(DateTime));
                data.Columns.Add("gcExpireDate", typeof(DateTime));

                IInspectionScheduleCollection inspRuleCol = (IInspectionScheduleCollection)NewComponent("Welririx.AssetManagement.InspectionScheduleCollection");
                // Filters the collection to schedules of the current asset key.
                inspRuleCol.Asset = m_AssetKey;
                res = inspRuleCol.Load();

                // If the load fails or finds no rows, neither the grid nor its state is touched,
                // so any rows already shown stay.
                if (res.IsSuccess && !res.IsNoDataFound) {

                    foreach (IInspectionSchedule insRule in inspRuleCol) {
                        // Load Inspection Schedule
                        int assetType = insRule.Asset.AssetType.AssetType;
                        int inspType = insRule.InspectionType;
                        // The inspection type name lives in a table that depends on the asset
                        // type. The moniker for it, built with "S", becomes the component name to
                        // load by the inspection type key.
                        string tableName = BaseClassUtil.GetAssetInspectionTypeTableMoniker(assetType, "S");
                        IComponent inspTypeCollection = (IComponent)NewComponent(tableName, CurrentUser);
                        inspTypeCollection.SetProperty("InspectionTypeKey", inspType);
                        Result typeRes = inspTypeCollection.LoadByKey();
                        // A schedule whose type lookup fails or finds nothing is left out of the
                        // grid.
                        if (typeRes.IsSuccess && !typeRes.IsNoDataFound) {
                            //Extract the Data
                            string inspTypeName = inspTypeCollection.GetProperty("InspectionType").ToString();
                            data.Rows.Add(new object[] { insRule.InspectionScheduleKey, 
                                                               inspTypeName,
                                                               insRule.ScheduledDateTime, 
                                                               insRule.TimeInterval,
                                                               insRule.IntervalUnitOfMeasure, 
                                                               insRule.LastCompletedDateTime, 
                                                               insRule.ExpireDate});
                        }
                    }
                    if (grid != null) {
                        // The grid receives the table with false. On the state path, the existing
                        // data is cleared first so a refresh from the callback replaces rows
                        // instead of appending them.
                        grid.AddData(data, false);
                    }
                    else if (taskState != null) {
                        taskState.ClearData();
                        taskState.AddData(data);
                    }
                }
            }

            //group by inspections
            grid = (Grid)FindControl("gGroupInspSched");
            // The group grid follows the same control-or-state pattern as the first grid, but edit
            // rights are not applied to it.
            taskState = (GridState)GetControlValueContaining("gGroupInspSched");
            if (taskState != null || grid != null) {
                DataTable data = new DataTable();
                data.Columns.Add("gcGroupInspSchedKey", typeof(int));
                data.Columns.Add("gcAssetGroup", typeof(string));
                data.Columns.Add("gcAssetType", typeof(string));
                data.Columns.Add("gcGroupInspType", typeof(string));
                data.Columns.Add("gcGroupScheduledDate", typeof(DateTime));
                data.Columns.Add("gcGroupInterval", typeof(int));
                data.Columns.Add("gcGroupIntervalUOM", typeof(string));
                data.Columns.Add("gcGroupAssetGroupKey", typeof(int));
                data.Columns.Add("gcGExpireDate", typeof(DateTime));

                IAssetGroupItemCollection assetGroupCollection = (IAssetGroupItemCollection)NewComponent("Welririx.AssetManagement.AssetGroupItemCollection");
                assetGroupCollection.Asset = m_AssetKey;
                // Reassigning res drops the outcome of the first grid's load from the returned
                // value.
                res = assetGroupCollection.Load();

                if (res.IsSuccess && !res.IsNoDataFound) {

                    //Get Group Inspection for each
                    foreach (IAssetGroupItem assetGroup in assetGroupCollection) {

                        //Find the collection
                        IGroupInspectionScheduleCollection groupInspCollection = (IGroupInspectionScheduleCollection)NewComponent("Welririx.AssetManagement.GroupInspectionScheduleCollection");
                        // A separate group schedule collection is loaded for each group the asset
                        // belongs to.
                        groupInspCollection.AssetGroup = assetGroup.AssetGroup.GroupKey;
                        res = groupInspCollection.Load();
                        // A group with no schedules is skipped. res still holds that load's
                        // result, so the method returns whatever the last group load gave.
                        if (res.IsSuccess && !res.IsNoDataFound) {

                            foreach (IGroupInspectionSchedule grpinsp in groupInspCollection) {
                                // Load Inspection Schedule
                                int assetType = grpinsp.AssetType.AssetType;
                                int inspType = grpinsp.InspectionType;
                                string tableName = BaseClassUtil.GetAssetInspectionTypeTableMoniker(assetType, "S");
                                IComponent inspTypeCollection = (IComponent)NewComponent(tableName, CurrentUser);
                                inspTypeCollection.SetProperty("InspectionTypeKey", inspType);
                                Result typeRes = inspTypeCollection.LoadByKey();
                                if (typeRes.IsSuccess && !typeRes.IsNoDataFound) {
                                    //Extract the Data
                                    string inspTypeName = inspTypeCollection.GetProperty("InspectionType").ToString();
                                    // The values follow the column order defined above. The group
                                    // key goes into the hidden-looking gcGroupAssetGroupKey column
                                    // next to the group ID.
                                    data.Rows.Add(new object[] { grpinsp.GroupInspectionScheduleKey, 
                                                                       grpinsp.AssetGroup.AssetGroupID,
                                                                       grpinsp.AssetType.Description,
                                                                       inspTypeName,
                                                                       grpinsp.ScheduledDateTime, 
                                                                       grpinsp.TimeInterval,
                                                                       grpinsp.IntervalUnitOfMeasure,
                                                                       grpinsp.AssetGroup.GroupKey,
                                                       grpinsp.ExpireDate});
                                }
                            }
                        }
                    }

                    // Rows from all groups are gathered into one table before this single add or
                    // replace.
                    if (grid != null) {
                        grid.AddData(data, false);
                    }
                    else if (taskState != null) {
                        taskState.ClearData();
                        taskState.AddData(data);
                    }
                }
            }

            // Returns Success when neither grid nor state is found. Otherwise it returns the
            // result of the last Load call performed, for example the final group load when both
            // grids exist.
            return res;
        }

        #endregion

        #region public event methods

        /// <summary>
        /// Called to add an inspection schedule for the asset.
        /// </summary>
        public Result OnInspScheduleAdd() {
            // Opens the create applet with the type code and then the asset key. When that applet
            // raises the callback, OnInspectionsLoadGrid rebuilds both grids.
            Result res = Result.Success;
            //Need to populate the add sheet and call the manager
            res = this.CallChildApplet("Welririx.AssetManagement.CreateInspectionScheduleApplet",
                                            new EventDelegate(OnInspectionsLoadGrid), m_AssetTypeCode, m_AssetKey);
            return res;
        }
         /// <summary>
        /// Called to update an inspection schedule of the asset.
        /// </summary>
        public Result OnInspScheduleUpd(int ScheduleKey) {
            // Passes the same arguments as the add path plus the schedule key, which is the only
            // thing that separates an update from an add.
            Result res = Result.Success;
            //Need to populate the Update sheet and call the manager
            res = this.CallChildApplet("Welririx.AssetManagement.CreateInspectionScheduleApplet",
                                            new EventDelegate(OnInspectionsLoadGrid), m_AssetTypeCode, m_AssetKey, ScheduleKey);
            return res;
        
        }

        /// <summary>
        /// call back method for Inspection Schedule Applet
        /// Raised from that applet
        /// </summary>
        /// <returns></returns>
        public Result OnInspectionsLoadGrid(params object[] val) {
            // The arguments raised by the child applet are ignored. The grids are reloaded from
            // the stored asset key.
            Result res = LoadInspectionSchedulesGrid();
            return res;
        }
        #endregion
    }
}
