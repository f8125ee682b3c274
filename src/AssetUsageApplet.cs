/*
 * Shows and edits the usage readings of one asset in a grid. When a newly added or updated reading
 * is higher than the asset's stored TotalUsage, it writes that reading back onto the asset in its
 * own transaction. One of the InitView entry points sets the asset key, component moniker, work
 * order and service request keys, and edit rights, and the state overrides carry these across
 * requests. SetDefaultValues registers the usage reading collection, and InitialLoad(id) loads it
 * for the asset and sets the grid's permissions and column defaults. Each Popup method records the
 * triggering control in session and opens a lookup applet, and its Closed callback writes the
 * chosen key back into that control.
 */
using System;
using System.Collections;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Security;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;

using Welririx.AssetManagement;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Class: AssetUsageApplet
    /// 
    /// </summary>   
    public class AssetUsageApplet : ChildVisualApplet
    {
        // Constants -----------------------

        public const int m_nActionAdd = 1;
        /// <summary>
        /// Flags for GetGridCellData: 1 reads the grid's AddedRows, and any other value reads
        /// UpdatedRows.
        /// </summary>
        public const int m_nActionUpd = 2;  
        
        /// <summary>
        /// The id under which SetDefaultValues registers the usage collection. InitialLoad(id)
        /// looks it up by the literal "AssetUsage", so the two must stay equal.
        /// </summary>
        protected const string m_USAGE = "AssetUsage";

        // Variables -----------------------
        protected int m_nAssetKey = NullDefault.IntDefault;
        /// <summary>
        /// The moniker of the asset type's component. Add/UpdateGridRows build the asset through it
        /// so that TotalUsage and UpdateAssetOnly act on the concrete type.
        /// </summary>
        protected string m_ComponentMoniker = NullDefault.StringDefault;
        /// <summary>
        /// InitialLoad uses these keys as grid defaults only when they are greater than 1, so the
        /// starting value 1 leaves those columns without a default.
        /// </summary>
        protected int m_nWOKey = 1;
        protected int m_nSRKey = 1;
        /// <summary>
        /// When false, InitialLoad(id) turns off add, edit and delete on the usage grid.
        /// </summary>
        protected bool m_bHasEditRights = true;


        /// <summary>
        /// Session key used to store the source of Popup
        /// </summary>
        protected string SessionPopupSource
        {
            get
            {
                // Prefixed with the context instance id, so each applet instance keeps its own
                // popup source in the shared session. The Popup methods write this key and their
                // Closed callbacks read it.
                return ((Context)VContext).InstanceId + "_SOURCE";
            }
        }

        // Functions -----------------------
        /// <summary>
        /// Retrieves applet state values.
        /// </summary>
        protected override Result RetrieveStateSettings()
        {
            // Base state is restored first. The keys read here must match those written in
            // SaveStateSettings and removed in CleanUpStateSettings.
            Result result = base.RetrieveStateSettings();

            m_nAssetKey = GetStateValue<int>("_AssetKey");
            m_ComponentMoniker = GetStateValue<string>("_ComponentMoniker");
            m_nWOKey = GetStateValue<int>("_WorkOrder");
            m_nSRKey = GetStateValue<int>("_ServiceRequest");
            m_bHasEditRights = GetStateValue<bool>("_HasEditRights");

            return result;
        }
        /// <summary>
        /// Saves applet state values.
        /// </summary>
        /// <param name="final">Indicates if this is the final save state operation.</param>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

            // Stored under the same keys RetrieveStateSettings reads, so the fields survive
            // between requests.
            SaveStateValue("_AssetKey", m_nAssetKey);
            SaveStateValue("_ComponentMoniker", m_ComponentMoniker);
            SaveStateValue("_WorkOrder", m_nWOKey);
            SaveStateValue("_ServiceRequest", m_nSRKey);
            SaveStateValue("_HasEditRights", m_bHasEditRights);
        }
        /// <summary>
        /// Clears the applet state variables.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            // Removes each key that SaveStateSettings writes.
            ClearStateValue("_AssetKey");
            ClearStateValue("_ComponentMoniker");
            ClearStateValue("_WorkOrder");
            ClearStateValue("_ServiceRequest");
            ClearStateValue("_HasEditRights");
        }

        // ***********************************************************************
        /// <summary>
        /// Set defaults
        /// </summary>
        /// <returns></returns>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;
            try
            {
                result = base.SetDefaultValues();


                // Initizlize the comp list and add Child Components
                if (CompList != null) 
                    CompList.Clear();

                // The list is cleared before adding, so a repeated defaults pass does not stack a
                // second collection. The collection is registered under m_USAGE, which
                // InitialLoad(id) fetches later.
                string sComponentMoniker = "Welririx.AssetManagement.UsageReadingCollection";
                
                CompList.Add(NewComponent(sComponentMoniker, base.Context.CurrentUser), m_USAGE);
            }
            catch (Exception exc) 
            { 
                // Exceptions go to an error box instead of being returned, so result still holds
                // only the base call's outcome.
                OpenErrorBox(exc);
            }

            return result;
        }
        // ***********************************************************************

        /// <summary>
        /// Inital view used when selecting another asset from another tree node
        /// </summary>
        /// <param name="AssetKey"></param>
        /// <param name="sComponentMoniker"></param>
        /// <returns></returns>
        public Result InitView(object AssetKey, object sComponentMoniker, bool HasEditRights)
        {
            // Stores only the rights flag, then defers to the two-argument overload, which saves
            // the flag to state after opening the window.
            m_bHasEditRights = HasEditRights;
            
            return InitView(AssetKey, sComponentMoniker);
        }
        /// <summary>
        /// ** USED FROM ASSET MANAGEMENT Tree *** 
        /// Initial view when selecting Usage Details tree node within Equipment 
        /// </summary>
        /// <param name="AssetKey"></param>
        /// <param name="sComponentMoniker"></param>
        /// <returns></returns>
        public Result InitView(object AssetKey, object sComponentMoniker)
        {
            Result result = Result.Success;
            
            // The loosely typed arguments are cast before the window opens. Here only the rights
            // flag is saved to state explicitly.
            m_nAssetKey = Converter.CastToInt(AssetKey);
            m_ComponentMoniker = Converter.CastToString(sComponentMoniker);

            // Opens the usage details page at 800 by 586. Its result is the one returned, because
            // the state save below does not touch it.
            result = OpenWindow(this.PagePath + "/UsageDetailsPage.aspx", 800, 586 );
            
            // Save
            SaveStateValue("_HasEditRights", m_bHasEditRights);
            
            return result;
        }

        /// <summary>
        /// ** USED BY USAGE READING LOOKUP ***
        /// To Open Asset when a Usage Lookup is done.
        /// Or When a Navigation Moniker is called within Usage Details
        /// </summary>
        public Result InitViewEx(object key, string id, int AssetKey, int WOKey, int SRKey, bool HasEditRights)
        {
            Result result = Result.Success;

            // All context comes from the caller. WOKey and SRKey later become grid column defaults
            // only if they are above 1.
            m_nAssetKey = AssetKey;
            m_nWOKey = WOKey;
            m_nSRKey = SRKey;
            m_bHasEditRights = HasEditRights;

            // We need to determine the moniker of the AssetType
            IAsset asset = base.NewComponent<IAsset>();
            // The asset is loaded generically only to learn its type's component moniker, which
            // the grid-row overrides need to rebuild the concrete asset.
            asset.AssetKey = m_nAssetKey;
            result = asset.LoadByKey();
            m_ComponentMoniker = asset.AssetType.ComponentMoniker;


            // Replaces the control with the given id by the usage page and appends that result to
            // the load result.
            result += SwapView(id, this.PagePath + "/AssetUsagePage.ascx");           

            return result;
        }
        
        /// <summary>
        /// Initialize the uc if it is Child Applet - ** USED BY AD-HOC INSPECTIONS ** 
        /// </summary>
        /// <returns></returns>
        protected override Result InitialLoad()
        {
            Result result = base.InitialLoad();
           
            
            // On the child-applet path, the fixed container "uccReadingsGrid" receives the usage
            // page.
            result += SwapView("uccReadingsGrid", this.PagePath + "/AssetUsagePage.ascx");
            
            return result;
        }
        
        /// <summary>
        /// Initializes The View
        /// </summary>
        /// <returns></returns>
        protected override Result InitialLoad(string id)
        {
            Result result = Result.Success;
                                   
            // Initialize UCC with the AssetKey                                                             
            IUsageReadingCollection colUsage = (IUsageReadingCollection)this.CompList.GetByID("AssetUsage");
            // The collection is filtered to this asset and loaded before base.InitialLoad(id) runs
            // at the end. If no collection is registered, the grid setup below still runs.
            if(colUsage != null)
            {
                colUsage.Asset = this.m_nAssetKey;
                result += (colUsage as IReadOnlyComponent).Load();
            }

            //  If it's WO or SR - need to populate the DefaultValues accordingly
            Welririx.UI.Web.Controls.Grid grid = (Welririx.UI.Web.Controls.Grid)this.FindControl("gUsage");
            // The grid setup below is skipped if the page has no "gUsage" control.
            if (grid != null)
            {
                // If Permissions per asset do not allow edits, then we don't allow edits to the grid.
                if (!m_bHasEditRights)
                {
                    grid.CanAdd = false;
                    grid.CanEdit = false;
                    grid.CanDelete = false;
                }

                // The asset key is always the default for new rows. Work order and service request
                // defaults are set only for real keys: with m_nWOKey 57, WorkOrderNumber defaults
                // to "57", and with m_nWOKey 1 it keeps its existing default.
                foreach (GridColumn col in grid.Columns)
                {
                    switch (col.Bind)
                    {
                        case "Asset.AssetKey":
                            col.DefaultValue = m_nAssetKey.ToString();
                            break;
                        case "WorkOrder.WorkOrderNumber":
                            if (m_nWOKey > 1)
                                col.DefaultValue = m_nWOKey.ToString();
                            break;
                        case "ServiceRequest.ServiceRequestNumber":
                            if (m_nSRKey > 1)
                                col.DefaultValue = m_nSRKey.ToString();
                            break;
                    }
                }
            }

            result += base.InitialLoad(id);
            return result;
        }

        /// <summary>
        /// To intercept and add to Dirty grid
        /// </summary>
        /// <returns></returns>
        protected override Result AddGridRows(GridState grid)
        {
            Result result = Result.Success;

            try
            {
                // Matching is by suffix, so any grid whose id ends in "gUsage" takes the
                // asset-sync path, and every other grid goes straight to the base.
                if (grid.ID.EndsWith("gUsage"))
                {
                    // First execute the base function to commit the dirty values of the grid
                    result += base.AddGridRows(grid);

                    // The asset is synced only after the base has committed the grid's added rows
                    // successfully.
                    if (result.IsSuccess)
                    {
                        // Create the asset object so that we can check if we need to save the usage value on the Asset Object
                        IComponent Asset = base.NewComponent(m_ComponentMoniker);
                        // The key must be set before LoadByKey. Here the load result is not added
                        // to result, unlike in UpdateGridRows.
                        result += Asset.SetProperty("AssetKey", this.m_nAssetKey);
                        if (Asset != null)
                        {
                            Asset.LoadByKey();

                            // The reading comes from the single added row. With zero or several
                            // added rows, GetGridCellData returns an empty string instead of a
                            // cell value.
                            double nReading = Converter.CastToDouble(this.GetGridCellData("Reading", grid, m_nActionAdd));
                            // Example: if TotalUsage is 1500 and the reading is 1520, TotalUsage
                            // becomes 1520 and is saved. A reading of 1400 leaves the asset
                            // untouched.
                            double nTotalUsage = Converter.CastToDouble(Asset.GetProperty("TotalUsage"));

                            // Check if the Reading Entered is greater than the Total Usage of the Asset
                            if (nReading > nTotalUsage)
                            {
                                // Save the FinalReading on the Asset
                                Asset.SetProperty("TotalUsage", nReading);

                                // Save the item
                                result = Asset.BeginTransaction();
                                // result was just reassigned from BeginTransaction, so the update
                                // runs only if the transaction started.
                                if (result.IsSuccess)
                                {
                                    // Saves only the asset record through its equipment interface,
                                    // inside the open transaction.
                                    result += (Asset as IEquipmentAsset).UpdateAssetOnly();
                                }

                                // End the transaction
                                if (result.IsSuccess)
                                {
                                    // Commits when both the transaction start and the update
                                    // succeeded, and otherwise rolls back so the asset keeps its
                                    // earlier TotalUsage.
                                    result += Asset.CommitTransaction();
                                }
                                else
                                {
                                    result += Asset.RollBackTransaction();
                                }
                            }
                        }
                    }

                
                }
                else
                {
                    // Grids that don't end in "gUsage" get only the base behaviour.
                    result += base.AddGridRows(grid);
                }

            }
            catch (Exception exc)
            {
                // Add to the Result
                result += new Result(3965999L,
                          ResultSeverity.Error,
                          "An exception occurred adding Usage Area History" + exc);
            }

            // An exception anywhere above is folded into result as an error entry instead of being
            // rethrown.
            return result;
        }

        /// <summary>
        /// To intercept and add to Dirty grid
        /// </summary>
        /// <returns></returns>
        protected override Result UpdateGridRows(GridState grid)
        {
            Result result = Result.Success;

            try
            {
                // Same flow as AddGridRows, but it reads the reading from UpdatedRows via
                // m_nActionUpd. It also adds the load and property-set results into result.
                if (grid.ID.EndsWith("gUsage"))
                {
                    // First execute the base function to commit the dirty values of the grid
                    result += base.UpdateGridRows(grid);

                    if (result.IsSuccess)
                    {
                        // Create the asset object so that we can check if we need to save the usage value on the Asset Object
                        IComponent Asset = base.NewComponent(m_ComponentMoniker);
                        result += Asset.SetProperty("AssetKey", this.m_nAssetKey);
                        if (Asset != null)
                        {
                            result += Asset.LoadByKey();

                            // Example: editing a reading to 2100 on an asset whose TotalUsage is
                            // 2000 raises TotalUsage to 2100. Editing it down to 1800 does not
                            // lower TotalUsage.
                            double nReading = Converter.CastToDouble(this.GetGridCellData("Reading", grid, m_nActionUpd));
                            double nTotalUsage = Converter.CastToDouble(Asset.GetProperty("TotalUsage"));

                            // Check if the Reading Entered is greater than the Total Usage of the Asset
                            if (nReading > nTotalUsage)
                            {
                                // Save the FinalReading on the Asset
                                result += Asset.SetProperty("TotalUsage", nReading);

                                // Save the item
                                result = Asset.BeginTransaction();
                                if (result.IsSuccess)
                                {
                                    result += (Asset as IEquipmentAsset).UpdateAssetOnly();
                                }

                                // End the transaction
                                if (result.IsSuccess)
                                {
                                    // Commits only if the transaction start and the update both
                                    // succeeded, and otherwise rolls back.
                                    result += Asset.CommitTransaction();
                                }
                                else
                                {
                                    result += Asset.RollBackTransaction();
                                }
                            }
                        }

                    }
                }
                else
                {
                    // Non-usage grids are handled entirely by the base.
                    result += base.UpdateGridRows(grid);
                }


            }
            catch (Exception exc)
            {
                // Add to the Result
                result += new Result(3965998L,
                          ResultSeverity.Error,
                          "An exception occurred updating Usage Area History" + exc);
            }

            return result;
        }




        #region Lookups

        /// <summary>
        /// To Retrive the Added Grid Rows Column Values Based on the  
        /// Control Type and sBind
        /// </summary>
        public object GetGridCellData(string sBind, GridState grid, int nActionFlag)
        {
            // An empty string is returned when the grid is null, when the chosen row set doesn't
            // hold exactly one row, or when no column's Bind matches.
            object objXX = "";

            if (grid != null)
            {
                GridState.GridRowCollection gsUpdatedRows = null;
                // Any flag other than m_nActionAdd selects UpdatedRows.
                if (nActionFlag == m_nActionAdd)
                {
                    gsUpdatedRows = grid.AddedRows;
                }
                else
                {
                    gsUpdatedRows = grid.UpdatedRows;
                }

                // Only a single changed row yields a value. With two added rows the method returns
                // the empty string.
                if (gsUpdatedRows.Count == 1)
                {
                    foreach (GridState.GridCell gc in gsUpdatedRows[0].Cells)
                    {
                        // The column needs an id, and its Bind must compare equal to sBind. The
                        // first matching cell wins.
                        if ((gc.Column).ID != null && gc.Column.Bind.CompareTo(sBind) == 0)
                        {
                            objXX = gc.Value;
                            break;
                        }
                    }
                }
            }

            return objXX;
        }
        /// <summary>
        /// Retrieves a control name that contains a string in it
        /// </summary>
        /// <param name="sName"></param>
        /// <returns></returns>
        private string GetGridName(string sName)
        {
            string sGridName = "";
            string sKey = "";

            // Returns the first control-value key ending in sName, or an empty string if none
            // does. If several keys match, the one returned depends on the dictionary's
            // enumeration order.
            IDictionaryEnumerator _enumerator = base.VContext.ControlValues.GetEnumerator();
            if (_enumerator != null)
            {
                while (_enumerator.MoveNext())
                {
                    sKey = _enumerator.Key.ToString();
                    if (sKey.EndsWith(sName))
                    {
                        sGridName = sKey;
                        break;
                    }
                }
            }

            return sGridName;
        }

        public Result PopupWorkOrder()
        {
            Result result = Result.Success;

           
            // Records which control opened the lookup so that PopupWorkOrderClosed knows where to
            // write the selection.
            this.VContext.Session[SessionPopupSource] = VContext.SourceID;


            object[] param = new object[4];
            param[0] = true;
            param[1] = false;

            // The lookup receives four values. The third is the source control's current value
            // read as an int.
            int val = GetControlValContaining<int>(this.VContext.SourceID);
            param[2] = val;            
            param[3] = false;

            // PopupWorkOrderClosed is registered as the callback that runs when the lookup closes.
            result = CallChildApplet("Welririx.WorkManagement.WorkOrderLookupApplet", new Welririx.UI.Web.Events.EventDelegate(PopupWorkOrderClosed), param);


            return result;
        }
        public Result PopupWorkOrderClosed(params object[] val)
        {
            Result result = Result.Success;

            // Acts only when the first returned value is a GridState with a selected key.
            // Otherwise nothing changes and success is returned.
            if (val != null && val.Length > 0)
            {
                if (val[0] is GridState)
                {
                    GridState grid = (val[0] as GridState);

                    if (grid.SelectedKey != null)
                    {
                        string sourceId = (string)this.VContext.Session[SessionPopupSource];
                        string result2 = grid.SelectedKey.ToString();
                        // The selected key is written as a string into the control recorded in
                        // session by PopupWorkOrder.
                        SetControlValueContaining(sourceId, result2);
                    }
                }
            }

            return result;
        }


        public Result PopupGroupProject()
        {
            Result result = Result.Success;


            // Same flow as PopupWorkOrder, but with the group project lookup and its own Closed
            // callback.
            this.VContext.Session[SessionPopupSource] = VContext.SourceID;


            object[] param = new object[4];
            param[0] = true;
            param[1] = false;

            int val = GetControlValContaining<int>(this.VContext.SourceID);
            param[2] = val;
            param[3] = false;

            result = CallChildApplet("Welririx.WorkManagement.GroupProjectLookupApplet", new Welririx.UI.Web.Events.EventDelegate(PopupGroupProjectClosed), param);


            return result;
        }
        public Result PopupGroupProjectClosed(params object[] val)
        {
            Result result = Result.Success;

            if (val != null && val.Length > 0)
            {
                if (val[0] is GridState)
                {
                    GridState grid = (val[0] as GridState);

                    if (grid.SelectedKey != null)
                    {
                        string sourceId = (string)this.VContext.Session[SessionPopupSource];
                        string result2 = grid.SelectedKey.ToString();
                        // Writes the chosen group project key into the control recorded in session
                        // when the popup opened.
                        SetControlValueContaining(sourceId, result2);
                    }
                }
            }

            return result;
        }


        public Result PopupServiceRequest()
        {
            Result result = Result.Success;


            // Same flow again, for the service request lookup.
            this.VContext.Session[SessionPopupSource] = VContext.SourceID;


            object[] param = new object[4];
            param[0] = true;
            param[1] = false;

            int val = GetControlValContaining<int>(this.VContext.SourceID);
            param[2] = val;
            param[3] = false;

            result = CallChildApplet("Welririx.CRM.SRLookupApplet", new Welririx.UI.Web.Events.EventDelegate(PopupServiceRequestClosed), param);


            return result;
        }
        public Result PopupServiceRequestClosed(params object[] val)
        {
            Result result = Result.Success;

            if (val != null && val.Length > 0)
            {
                if (val[0] is GridState)
                {
                    GridState grid = (val[0] as GridState);

                    if (grid.SelectedKey != null)
                    {
                        string sourceId = (string)this.VContext.Session[SessionPopupSource];
                        string result2 = grid.SelectedKey.ToString();
                        // Writes the chosen service request key into the control recorded in
                        // session when the popup opened.
                        SetControlValueContaining(sourceId, result2);
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Called from Work Order Details Applet
        /// </summary>
        /// <returns></returns>
        public Result PopupInspection()
        {
            Result result = Result.Success;


            // Stores the source control, as the other popups do, for use by PopupInspectionClosed.
            this.VContext.Session[SessionPopupSource] = VContext.SourceID;


            object[] param = new object[4];

            int val = GetControlValContaining<int>(this.VContext.SourceID);
            
            // In this case we need to pass the asset key and the description
            param[0] = m_nAssetKey;

            // We Need AssetType
            IAsset asset = base.NewComponent<IAsset>();
            asset.AssetKey = m_nAssetKey;
            // The asset is loaded to supply its type as the second lookup value. This load's
            // result is later replaced by the CallChildApplet result.
            result = asset.LoadByKey();

            // Unlike the other lookups, the inspection lookup receives the asset key and asset
            // type first, then the current control value and true.
            param[1] = asset.AssetType.AssetType;
            param[2] = val;
            param[3] = true;
            

            result = CallChildApplet("Welririx.AssetManagement.AssetInspectionsApplet", new Welririx.UI.Web.Events.EventDelegate(PopupInspectionClosed), param);


            return result;
        }
        public Result PopupInspectionClosed(params object[] val)
        {
            Result result = Result.Success;

            if (val != null && val.Length > 0)
            {
                if (val[0] is GridState)
                {
                    GridState grid = (val[0] as GridState);

                    if (grid.SelectedKey != null)
                    {
                        string sourceId = (string)this.VContext.Session[SessionPopupSource];
                        string result2 = grid.SelectedKey.ToString();
                        // Writes the chosen inspection key into the control recorded in session
                        // when PopupInspection ran.
                        SetControlValueContaining(sourceId, result2);
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
