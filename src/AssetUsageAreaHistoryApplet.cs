/*
 * Drives a child window that shows and edits one asset's usage-area history. The asset key and the
 * moniker of the asset component are kept in applet state between requests. A history collection
 * loaded for that asset feeds the gAreaHist grid, and the edit-rights flag given to InitView can
 * switch off adding, editing and deleting in that grid. Added or edited rows are checked by
 * UsageAreaDatesValid, then their usage area is looked up by ID, then a transaction writes the
 * history record and, where needed, the asset's current usage area. A lookup popup writes a chosen
 * asset ID back into the control that opened it, and edits in the gUsage grid can raise the
 * asset's TotalUsage.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using Welririx.UI.Web.UiHint;
using Welririx.AssetManagement.UsageArea;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Applet class for the Asset Usage Area History applet.
    /// Is a ChildVisualApplet which is intended to be used as a child applet
    /// instead of being accessed directly from the desktop.  To accomplish this
    /// easily, the InitView method can be called directly rather than
    /// via CallChildApplet.  See InitView method for details.
    /// </summary>
    public class AssetUsageAreaHistoryApplet : ChildVisualApplet
    {
        #region Members

        /// <summary>
        /// Key of the asset whose history is shown. InitView sets it and state carries it between
        /// requests; it filters the history collection and identifies the asset loaded in
        /// AddGridRows and UpdateGridRows.
        /// </summary>
        protected int m_AssetKey = NullDefault.IntDefault;
        /// <summary>
        /// Passed to NewComponent to build the asset component in AddGridRows and UpdateGridRows.
        /// Those methods cast the created component to IEquipmentAsset on the paths that call
        /// UpdateAssetOnly, so it must implement that interface there.
        /// </summary>
        protected string m_ComponentMoniker = NullDefault.StringDefault;
        private const string m_ASSETKEY = "_assetkey";
        private new const string m_COMPMONIKER = "_CompMoniker";
        /// <summary>
        /// Action flag for GetGridCellData and the validators. m_nActionAdd selects the grid's
        /// AddedRows; any other value, m_nActionUpd included, selects UpdatedRows.
        /// </summary>
        public const int m_nActionAdd = 1;
        /// <summary>
        /// With this flag, UsageAreaDatesValid and RemoveAnyAreas also read the AreaHistoryKey
        /// cell, so the record being edited is skipped when it is compared with stored history.
        /// </summary>
        public const int m_nActionUpd = 2;
        private new const string m_HASEDITRIGHTS = "_HasEditRights";
        /// <summary>
        /// Defaults to true, so the two-argument InitView leaves the grid writable.
        /// SaveStateSettings does not save this field; InitialLoad sees it only through the state
        /// entry that InitView writes.
        /// </summary>
        protected bool m_HasEditRights = true;

        //Component moniker
        protected const string m_USGAREAHST = "AssetUsageAreaHistories";

        #endregion

        #region Properties

        /// <summary>
        /// Name of the session parameter used to store which control made the call to the popup.
        /// </summary>
        protected string SessionPopupSource
        {
            // Keyed by instance ID, so two open instances of this applet keep separate popup
            // sources in the shared session.
            get { return VContext.InstanceId + "_SOURCE"; }
        }
        #endregion

        #region State Management Methods

        /// <summary>
        /// Retrieves the settings stored in the state object.
        /// </summary>
        /// <returns></returns>
        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();
            // These are direct casts, so the stored asset key must be a boxed int and the moniker
            // a string.
            m_AssetKey = (int)GetStateValue(m_ASSETKEY);
            m_ComponentMoniker = (string)GetStateValue(m_COMPMONIKER);
            return result;
        }

        /// <summary>
        /// Saves the settings to the state object.
        /// </summary>
        /// <param name="final"></param>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
            // The edit-rights flag is not saved here; InitView writes that entry itself.
            SaveStateValue(m_ASSETKEY, m_AssetKey);
            SaveStateValue(m_COMPMONIKER, m_ComponentMoniker);

        }

        /// <summary>
        /// Clean up references
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue(m_ASSETKEY);
            ClearStateValue(m_COMPMONIKER);
            // The edit-rights entry is cleared together with the others, although InitView writes
            // it and SaveStateSettings does not.
            ClearStateValue(m_HASEDITRIGHTS);
        }

        #endregion

        #region Manage Components and initialization

        /// <summary>
        /// Create any components used on this Applet.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;

            try
            {
                //base default options
                result = (base.SetDefaultValues());

                //then initialize the rest
                if (CompList != null)
                {
                    // Clearing first means that a repeated call starts from an empty list before
                    // the history collection is registered again.
                    CompList.Clear();
                }

                //Init for lists
                CompList.Add(NewComponent("Welririx.AssetManagement.UsageAreaHistoryCollection", Context.CurrentUser), m_USGAREAHST);
            }
            catch (Exception ex)
            {
                // An exception is shown to the user and not turned into a failing Result, so the
                // method returns the base result or Success.
                OpenErrorBox(ex);
            }

            return result;
        }

        /// <summary>
        /// Opens the applet in the local browser of the client.
        /// @SeeAlso: InitView(object AssetKey, object sComponentMoniker,bool HasEditRights)
        /// </summary>
        /// <param name="AssetKey">The AssetKey for the asset this will attach to.</param>
        /// <param name="sComponentMoniker">Moniker of the component which is then used to create the entry
        /// when updated.</param>
        /// <returns></returns>
        public Result InitView(object AssetKey, object sComponentMoniker)
        {
            Result result = Result.Success;

            // The key later filters the history collection in InitialLoad, and the moniker builds
            // the asset component when grid rows are added or updated.
            m_AssetKey = Converter.CastToInt(AssetKey);
            m_ComponentMoniker = Converter.CastToString(sComponentMoniker);
            result = OpenWindow(PagePath + "/AssetUsageAreaPage.aspx", 800, 586);
            // Edit rights go straight to state and not through SaveStateSettings. InitialLoad
            // reads this entry with a bool cast to decide whether the grid stays writable.
            SaveStateValue(m_HASEDITRIGHTS, m_HasEditRights);
            return result;
        }

        public Result InitView(object AssetKey, object sComponentMoniker, bool HasEditRights)
        {
            // Set before delegating, so the two-argument overload saves this value in place of the
            // default true.
            m_HasEditRights = HasEditRights;
            return InitView(AssetKey, sComponentMoniker);
        }

        /// <summary>
        /// Populate the collections from the database.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result result = base.InitialLoad();

            // Looked up by the name registered in SetDefaultValues. If it is absent, loading is
            // skipped, but the grid permissions below are still applied.
            IUsageAreaHistoryCollection oUsageAreaHistoryComponent = (IUsageAreaHistoryCollection)CompList.GetByID(m_USGAREAHST);
            if (oUsageAreaHistoryComponent != null)
            {
                //Region usage area collection
                oUsageAreaHistoryComponent.Asset = m_AssetKey;

                // The load result is combined with the base result by += instead of replacing it.
                result += oUsageAreaHistoryComponent.Load();
            }

            //Ensure the grid allows write operations if and only if the security requirements are met.
            Grid gAreaHist = (Grid)FindControl("gAreaHist");
            // This only switches write operations off. When rights are granted nothing is changed,
            // so the grid keeps the settings from the page markup.
            if (gAreaHist != null && !(bool)(GetStateValue(m_HASEDITRIGHTS)))
            {
                gAreaHist.CanAdd = false;
                gAreaHist.CanDelete = false;
                gAreaHist.CanEdit = false;
            }

            return result;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Event handler for when the user selects to invoke the usage area lookup.
        /// </summary>
        /// <returns></returns>
        public Result OnUsageAreaPopup()
        {
            Result result = Result.Success;

            //Refine the list of selectable items.
            //  This must be done in code because the check that the requested ID can be found in the list is hard coded.
            //  It does not take into account an ID with wildcards.
            DBOperativeCollection AssetFilter = new DBOperativeCollection();
            // OnUsageAreaPopupClosed needs this control ID to write the chosen asset back, so it
            // is kept in session until the popup closes.
            VContext.Session[SessionPopupSource] = VContext.SourceID;
            string sAssetValue = (string)GetControlValue(VContext.SourceID);
            // Text already typed becomes a StartsWith filter with a trailing '%': for example
            // "PUMP" gives "PUMP%". A null or empty value adds no filter, so the lookup is not
            // narrowed.
            if (sAssetValue != null && sAssetValue.Length > 0)
            {
                AssetFilter.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ID", ComparisonOperator.StartsWith, sAssetValue + "%"));
            }
            string strCTitle = "UsageAreaPopupTitle";
            // The resource key is replaced by its localised text, which becomes the lookup
            // window's title.
            strCTitle = LoadLocalString(strCTitle, new string[] { });
            // 109 == Usage Area type
            result = CallChildApplet("Welririx.AssetManagement.AssetControlLookupApplet",
                new EventDelegate(OnUsageAreaPopupClosed),
                new object[] { AssetFilter, 109, PagePath + @"/../AssetManagementApplet/AssetControl/AssetControlLookup_SingleField.ascx", strCTitle });

            return result;
        }

        /// <summary>
        /// Event handler for the close of the usage area lookup.  This handles updating the original controls.
        /// </summary>
        /// <param name="obj">the passed grid state back</param>
        /// <returns></returns>
        public Result OnUsageAreaPopupClosed(params object[] obj)
        {
            Result result = Result.Success;

            // Does nothing unless a source control was recorded. The entry is removed before the
            // selection is handled, so it cannot carry over to a later popup.
            if (VContext.Session[SessionPopupSource] != null)
            {
                //cache the session data value here and then clean it up.  Use the cache because the SetControlValue resets the SourceID.
                string sSourceControlID = (string)VContext.Session[SessionPopupSource];
                VContext.Session.Remove(SessionPopupSource);

                // obj[0] is taken to be the lookup's GridState. No arguments or no selected key
                // leaves the control unchanged, and the method returns Success.
                if (obj.Length > 0)
                {
                    GridState cgsSelInd = (GridState)obj[0];
                    if (cgsSelInd.SelectedKey != null)
                    {
                        //Select key is in the Comp table's primary key.  Set this Comp's property to match it.
                        int nAssetKey = Int32.Parse(cgsSelInd.SelectedKey.ToString());

                        //Sub-select the ID so we can visually see the ID.
                        IAsset oAssetComponent = (IAsset)NewComponent("Welririx.AssetManagement.Asset");
                        if (oAssetComponent != null)
                        {
                            oAssetComponent.AssetKey = nAssetKey;
                            // The load result becomes the method's return value, and the asset ID
                            // is written to the saved source control afterwards.
                            result = oAssetComponent.LoadByKey();

                            // Load the property to the common area
                            SetControlValue(sSourceControlID, oAssetComponent.ID);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Handles rows added to gAreaHist and sends other grids to the base implementation. The
        /// asset is loaded, the row's dates are validated, and the usage area is looked up by the
        /// ID in the row. Then one transaction closes the first other open record, sets the asset's
        /// current usage area when the new record has no removed date, adds the record, and reloads
        /// the collection and grid. If date validation fails, a cell message is set and the Result
        /// stays successful.
        /// </summary>
        protected override Result AddGridRows(GridState grid, string comp)
        {
            Result result = Result.Success;

            try
            {
                if (grid.ID.CompareTo("gAreaHist") == 0)
                {
                    // create a new asset component
                    IComponent oAssetComponent = (IComponent)NewComponent(m_ComponentMoniker);
                    // The asset is loaded only if its key was set, so the later steps work on its
                    // stored values.
                    result += oAssetComponent.SetProperty("AssetKey", m_AssetKey);
                    if (result.IsSuccess)
                    {
                        result += oAssetComponent.LoadByKey();
                    }

                    if (oAssetComponent != null && result.IsSuccess)
                    {
                        //add a record to this existing parent
                        IUsageAreaHistory oAssociationComponet = (IUsageAreaHistory)NewComponent("Welririx.AssetManagement.UsageAreaHistory");
                        // Validation runs before any cell is cast. When it returns false,
                        // UsageAreaDatesValid has already set the cell message.
                        if (oAssociationComponet != null &&
                            UsageAreaDatesValid(grid, m_nActionAdd))
                        {
                            // Values come from the grid's single added row. These casts need the
                            // cells to hold DateTime values, and NullDefault.DateTimeDefault
                            // stands for no date throughout this class.
                            oAssociationComponet.RemovedDate = (DateTime)GetGridCellData("RemovedDate", "gAreaHist", m_nActionAdd);
                            oAssociationComponet.InstalledDate = (DateTime)GetGridCellData("InstalledDate", "gAreaHist", m_nActionAdd);
                            oAssociationComponet.Comments = GetGridCellData("Comments", "gAreaHist", m_nActionAdd).ToString();
                            oAssociationComponet.Asset.AssetKey = m_AssetKey;
                            // The usage area is given by its readable ID, not by its key, and is
                            // resolved through LoadByID below.
                            string sUsageAreaID = GetGridCellData("UsageArea.ID", "gAreaHist", m_nActionAdd).ToString();

                            if (sUsageAreaID != null)
                            {
                                IUsageArea oUsageAreaComponent = (IUsageArea)NewComponent("Welririx.AssetManagement.UsageArea.UsageArea");
                                if (oUsageAreaComponent != null)
                                {
                                    oUsageAreaComponent.ID = sUsageAreaID;
                                    // The lookup result replaces the accumulated one. A call that
                                    // succeeds but finds no data is handled like an unknown ID and
                                    // reported on the usage area cell.
                                    result = oUsageAreaComponent.LoadByID();
                                    if (result.IsSuccess && !result.IsNoDataFound)
                                    {
                                        //Wrap the assignment of the region, and all check outs in the same database transaction. this provides a sound method of creating a unit of work.
                                        result = oAssociationComponet.BeginTransaction();

                                        //first remove any existing Usage Areas
                                        result += RemoveAnyAreas(oAssetComponent, oUsageAreaComponent.AssetKey, m_nActionAdd);
                                        // If the transaction did not start or closing an open
                                        // record failed, the asset and the new record are left
                                        // alone, and the combined failure leads to the rollback
                                        // below.
                                        if (result.IsSuccess)
                                        {
                                            // The history record points at the usage area by the
                                            // key taken from the component loaded by ID.
                                            oAssociationComponet.UsageArea.AssetKey = oUsageAreaComponent.AssetKey;
                                            
                                            // Only a record without a removed date describes where
                                            // the asset is now, so only then is the asset's own
                                            // usage area changed. Adding a past stay with both
                                            // dates filled leaves the asset unchanged.
                                            if (oAssociationComponet.RemovedDate == NullDefault.DateTimeDefault)
                                            {
                                                oAssetComponent.SetProperty("UsageArea.AssetKey", oUsageAreaComponent.AssetKey);
                                                oAssetComponent.SetDirty();
                                                result += ((IEquipmentAsset)oAssetComponent).UpdateAssetOnly();
                                            }
                                            if (result.IsSuccess)
                                            {
                                                // The record is added only if the asset update, when
                                                // one ran, succeeded.
                                                result += oAssociationComponet.Add();
                                            }
                                            // The asset, the history collection and the grid are
                                            // reloaded whether or not the add succeeded, so the
                                            // grid shows what is stored after the attempt.
                                            oAssetComponent.LoadByKey();
                                            IUsageAreaHistoryCollection oAreaHistory = (IUsageAreaHistoryCollection)CompList.GetByID(m_USGAREAHST);
                                            if (oAreaHistory != null)
                                            {
                                                oAreaHistory.Asset = m_AssetKey;
                                                result += oAreaHistory.Load();
                                            }
                                            grid.AcceptEdits();
                                            result += grid.Refresh(true);
                                        }
                                        if (result.IsSuccess)
                                        {
                                            // Commit or rollback depends on the combined result of
                                            // every step since BeginTransaction, the reload and
                                            // grid refresh included.
                                            result += oAssociationComponet.CommitTransaction();
                                        }
                                        else
                                        {
                                            result += oAssociationComponet.RollBackTransaction();
                                        }
                                    }
                                    else
                                    {
                                        string sTmp = "InvalidUsageArea";
                                        result += LoadLocalString(ref sTmp, "InvalidUsageArea");
                                        // The message goes to the usage area column, addressed as
                                        // grid ID, '!', column ID.
                                        SetValidationMessage(grid.ID + "!" + "gcUsageArea", sTmp);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    result += base.AddGridRows(grid, comp);
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as a failed cast of a cell value, become a critical Result with
                // the exception text appended, instead of propagating.
                result += new Result(3965999L, ResultSeverity.Critical, "An exception occurred adding Usage Area History" + ex);
            }
            return result;
        }

        /// <summary>
        /// For gAreaHist, after date validation the record is loaded by its AreaHistoryKey cell,
        /// and its installed date, comments and usage area are replaced. Inside a transaction the
        /// asset may be updated when the edit closes an open record, and then the record is
        /// updated. Unlike AddGridRows, no other open record is closed. For gUsage the base update
        /// runs first, then the asset's TotalUsage may be raised. Other grids use the base
        /// behaviour.
        /// </summary>
        protected override Result UpdateGridRows(GridState grid, string comp)
        {
            Result result = Result.Success;

            try
            {
                if (grid.ID.CompareTo("gAreaHist") == 0)
                {

                    // create a new asset component
                    IComponent oAssetComponent = (IComponent)NewComponent(m_ComponentMoniker);
                    result += oAssetComponent.SetProperty("AssetKey", m_AssetKey);
                    if (result.IsSuccess)
                    {
                        result += oAssetComponent.LoadByKey();
                    }

                    if (oAssetComponent != null && result.IsSuccess &&
                        UsageAreaDatesValid(grid, m_nActionUpd))
                    {
                        //then use the component that uniquely idetifies the entry to update it.
                        IUsageAreaHistory oAssociationComponet = (IUsageAreaHistory)NewComponent("Welririx.AssetManagement.UsageAreaHistory");
                        if (oAssociationComponet != null)
                        {
                            oAssociationComponet.AreaHistoryKey = int.Parse(GetGridCellData("AreaHistoryKey", "gAreaHist", m_nActionUpd).ToString());
                            result += oAssociationComponet.LoadByKey();
                            if (result.IsSuccess && !result.IsNoDataFound){
                            // The new removed date is held back and assigned only after the check
                            // below, which needs the record's stored removed date.
                            DateTime dtTempDate = (DateTime)GetGridCellData("RemovedDate", "gAreaHist", m_nActionUpd);

                            oAssociationComponet.InstalledDate = (DateTime)GetGridCellData("InstalledDate", "gAreaHist", m_nActionUpd);
                            oAssociationComponet.Comments = GetGridCellData("Comments", "gAreaHist", m_nActionUpd).ToString();
                            oAssociationComponet.Asset.AssetKey = m_AssetKey;
                            string sUsageAreaID = GetGridCellData("UsageArea.ID", "gAreaHist", m_nActionUpd).ToString();

                            if (sUsageAreaID != null)
                            {
                                IUsageArea oUsageAreaComponent = (IUsageArea)NewComponent("Welririx.AssetManagement.UsageArea.UsageArea");
                                if (oUsageAreaComponent != null)
                                {
                                    oUsageAreaComponent.ID = sUsageAreaID;
                                    result = oUsageAreaComponent.LoadByID();
                                    if (result.IsSuccess && !result.IsNoDataFound)
                                    {
                                        //Wrap the assignment of the region, and all check outs in the same database transaction. this provides a sound method of creating a unit of work.
                                        result += oAssociationComponet.BeginTransaction();
                                        if (result.IsSuccess)
                                        {
                                            oAssociationComponet.UsageArea.AssetKey = oUsageAreaComponent.AssetKey;
                                            // True only when the stored record was open and the
                                            // edit closes it, for example a stored removed date
                                            // that is empty and an edited one that is a real date.
                                            if (oAssociationComponet.RemovedDate == NullDefault.DateTimeDefault && dtTempDate != NullDefault.DateTimeDefault)
                                            {
                                                oAssetComponent.SetProperty("UsageArea.AssetKey", 1);
                                                oAssetComponent.SetDirty();
                                                result += ((IEquipmentAsset)oAssetComponent).UpdateAssetOnly();
                                            }
                                            oAssociationComponet.RemovedDate = dtTempDate;

                                            if (result.IsSuccess)
                                            {
                                                // The record is updated only if the asset step, when
                                                // it ran, succeeded; the combined result then
                                                // decides commit or rollback.
                                                result += oAssociationComponet.Update();
                                            }
                                            if (result.IsSuccess)
                                            {
                                                result += oAssociationComponet.CommitTransaction();
                                            }
                                            else
                                            {
                                                result += oAssociationComponet.RollBackTransaction();
                                            }
                                            // Reloading happens after the transaction has ended.
                                            // The grid is refreshed only if everything so far,
                                            // including this reload, succeeded.
                                            IUsageAreaHistoryCollection oAreaHistoryComponent = (IUsageAreaHistoryCollection)CompList.GetByID(m_USGAREAHST);
                                            if (oAreaHistoryComponent != null)
                                            {
                                                result += oAreaHistoryComponent.Load();
                                                //Refresh the grid.
                                                if (result.IsSuccess)
                                                {
                                                    grid.AcceptEdits();
                                                    result += grid.Refresh(true);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string sTmp = "InvalidUsageArea";
                                        result += LoadLocalString(ref sTmp, "InvalidUsageArea");
                                        SetValidationMessage(grid.ID + "!" + "gcUsageArea", sTmp);
                                    }
                                }
                            }
                        }
                        }
                    }
                }
                //Check of Asset changes
                else if (grid.ID.CompareTo("gUsage") == 0)
                {
                    // The base implementation saves the edited reading row itself, and the asset
                    // check runs only if that save succeeded.
                    result += base.UpdateGridRows(grid, comp);
                    if (result.IsSuccess)
                    {
                        IComponent oAssetComponent = (IComponent)NewComponent(m_ComponentMoniker);
                        result += oAssetComponent.SetProperty("AssetKey", m_AssetKey);

                        if (oAssetComponent != null)
                        {
                            oAssetComponent.LoadByKey();
                            // Compared as doubles. A reading of 1200 against a TotalUsage of 1150
                            // sets TotalUsage to 1200, while a reading of 1100 leaves it alone, so
                            // this path only ever raises TotalUsage.
                            double nReading = Converter.CastToDouble(GetGridCellData("Reading", "gUsage", m_nActionUpd));
                            double nAssetTotalUsageValue = Converter.CastToDouble(oAssetComponent.GetProperty("TotalUsage"));
                            if (nReading > nAssetTotalUsageValue)
                            {
                                oAssetComponent.SetProperty("TotalUsage", nReading);
                                // This transaction is opened on the asset component itself, and
                                // the assignment resets the accumulated result.
                                result = oAssetComponent.BeginTransaction();
                                if (result.IsSuccess)
                                {
                                    result += ((IEquipmentAsset)oAssetComponent).UpdateAssetOnly();
                                }
                                if (result.IsSuccess)
                                {
                                    result += oAssetComponent.CommitTransaction();
                                }
                                else
                                {
                                    result += oAssetComponent.RollBackTransaction();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Grids other than gAreaHist and gUsage keep the base update behaviour.
                    result += base.UpdateGridRows(grid, comp);
                }
            }
            catch (Exception ex)
            {
                result += new Result(3965998L, ResultSeverity.Critical, "An exception occurred updating Usage Area History" + ex);
            }
            return result;
        }

        #endregion

        #region Misc methods

        /// <summary>
        /// Checks the dates of gAreaHist's single added or updated row and stops at the first rule
        /// broken, setting a message on the installed or removed cell and returning false.
        /// Installed must not be after removed, though an empty removed date passes. Neither date
        /// may be after today. The span must not overlap another stored record of the asset. The
        /// overlap pass stops at the first conflict, so only one message is shown.
        /// </summary>
        private bool UsageAreaDatesValid(GridState grid, int nActionFlag)
        {
            bool bStatus = true;
            DateTime dtDateInstalled = (DateTime)GetGridCellData("InstalledDate", "gAreaHist", nActionFlag);
            DateTime dtDateRemoved = (DateTime)GetGridCellData("RemovedDate", "gAreaHist", nActionFlag);

            int nHistoryKey = 1;
            if (nActionFlag == m_nActionUpd)
            {
                // On update the edited record's own key is excluded, so it is not compared with
                // its stored copy.
                nHistoryKey = int.Parse(GetGridCellData("AreaHistoryKey", "gAreaHist", nActionFlag).ToString());
            }
            // For example, installed on day 10 and removed on day 5 fails here with the
            // InstBeforeRemoveDate message.
            if (dtDateInstalled <= dtDateRemoved || dtDateRemoved == NullDefault.DateTimeDefault)
            {
                if (dtDateInstalled <= DateTime.Today)
                {
                    if (dtDateRemoved <= DateTime.Today || dtDateRemoved == NullDefault.DateTimeDefault)
                    {
                        //get the one component that we want to add to.
                        IUsageAreaHistoryCollection oAreaHistory = (IUsageAreaHistoryCollection)NewComponent("Welririx.AssetManagement.UsageAreaHistoryCollection");
                        if (oAreaHistory != null)
                        {
                            oAreaHistory.Asset = m_AssetKey;
                            // A new collection is loaded here rather than the one in CompList, so
                            // the check compares against stored records.
                            oAreaHistory.Load();
                            if (oAreaHistory.Count > 0)
                            {
                                foreach (IUsageAreaHistory oAH in oAreaHistory)
                                {
                                    if (oAH.AreaHistoryKey != nHistoryKey)
                                    {
                                        // An installed date strictly inside a closed record's span
                                        // conflicts. Against a record from day 10 to day 20,
                                        // installing on day 15 fails, while day 10 or day 20
                                        // passes because both comparisons are strict.
                                        if (dtDateInstalled > oAH.InstalledDate && dtDateInstalled < oAH.RemovedDate && oAH.RemovedDate != NullDefault.DateTimeDefault)
                                        {
                                            bStatus = false;
                                            string strTemp = "InstDateOverlapsAreaHistory";
                                            LoadLocalString(ref strTemp, "InstDateOverlapsAreaHistory");
                                            SetValidationMessage(grid.ID + "!" + "gcInstalled", strTemp);
                                            break;
                                        }
                                        else if (dtDateRemoved != NullDefault.DateTimeDefault && dtDateRemoved > oAH.InstalledDate)
                                        {
                                            // A removed date after a record's install conflicts if
                                            // it is before that record's removal or if that record
                                            // is still open. Against an open record installed on
                                            // day 10, a removal on day 12 fails.
                                            if (dtDateRemoved < oAH.RemovedDate || oAH.RemovedDate == NullDefault.DateTimeDefault)
                                            {
                                                bStatus = false;
                                                string strTemp = "RemoveDateOverlapsAreaHistory";
                                                LoadLocalString(ref strTemp, "RemoveDateOverlapsAreaHistory");
                                                SetValidationMessage(grid.ID + "!" + "gcRemoved", strTemp);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        bStatus = false;
                        string strTemp = "RemDateBeforeToday";
                        LoadLocalString(ref strTemp, "RemDateBeforeToday");
                        SetValidationMessage(grid.ID + "!" + "gcRemoved", strTemp);
                    }
                }
                else
                {
                    bStatus = false;
                    string strTemp = "InstDateBeforeToday";
                    LoadLocalString(ref strTemp, "InstDateBeforeToday");
                    SetValidationMessage(grid.ID + "!" + "gcInstalled", strTemp);
                }
            }
            else
            {
                bStatus = false;
                string strTemp = "InstBeforeRemoveDate";
                LoadLocalString(ref strTemp, "InstBeforeRemoveDate");
                SetValidationMessage(grid.ID + "!" + "gcInstalled", strTemp);
            }
            return bStatus;
        }

        /// <summary>
        /// Checks if there is an open record (no Removed date) other than the incoming one.  If the first such record
        /// was installed on or before the installation date of the incoming record, its Removed date is set to that installation date.
        /// </summary>
        /// <param name="oComp"></param>
        /// <param name="UsageAreaKey"></param>
        /// <param name="nActionFlag"></param>
        /// <returns></returns>
        private Result RemoveAnyAreas(IComponent oComp, int UsageAreaKey, int nActionFlag)
        {
            Result result = Result.Success;
            DateTime dtDateInstalled = (DateTime)GetGridCellData("InstalledDate", "gAreaHist", nActionFlag);

            int nHistoryKey = 1;
            if (nActionFlag == m_nActionUpd)
            {
                nHistoryKey = int.Parse(GetGridCellData("AreaHistoryKey", "gAreaHist", nActionFlag).ToString());
            }

            //get the one component that we want to add to.
            IUsageAreaHistoryCollection oAreaHistory = (IUsageAreaHistoryCollection)NewComponent("Welririx.AssetManagement.UsageAreaHistoryCollection");
            if (oAreaHistory != null)
            {
                oAreaHistory.Asset = m_AssetKey;
                oAreaHistory.Load();
                if (oAreaHistory.Count > 0)
                {
                    foreach (IUsageAreaHistory oAH in oAreaHistory)
                    {
                        // Only the first open record other than the incoming one is considered.
                        // The break ends the loop whether or not that record was closed, so an
                        // open record installed after the new one stays open.
                        if (oAH.AreaHistoryKey != nHistoryKey && oAH.RemovedDate == NullDefault.DateTimeDefault)
                        {
                            if (dtDateInstalled >= oAH.InstalledDate)
                            {
                                // An open record installed on day 5 and a new one installed on day
                                // 12: the old record's removed date becomes day 12, so the two
                                // spans meet without a gap.
                                oAH.RemovedDate = dtDateInstalled;
                                result += oAH.Update();
                            }
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// A public way to get to a grid cell value
        /// </summary>
        /// <param name="sBind"></param>
        /// <param name="sGridName"></param>
        /// <param name="nActionFlag"></param>
        /// <returns></returns>
        public object GetGridCellData(string sBind, string sGridName, int nActionFlag)
        {
            // The empty string is returned when the grid is not found, its value is not a
            // GridState, there is not exactly one row of the requested kind, or no column has the
            // binding.
            object returnable = "";
            if (sGridName != null)
            {
                if (sGridName.Length > 0)
                {
                    // The grid's key in ControlValues has a prefix, so GetGridName matches it by
                    // suffix; an empty result means no grid was found.
                    string sFoundControl=GetGridName(sGridName);
                    if (sFoundControl.Length > 0)
                    {
                        GridState gscItem = GetControlValue(sFoundControl) as GridState;
                        if (gscItem != null)
                        {
                            GridState.GridRowCollection gridRowCollection = null;
                            switch (nActionFlag)
                            {
                                case m_nActionAdd:
                                    gridRowCollection = gscItem.AddedRows;
                                    break;
                                default:
                                    gridRowCollection = gscItem.UpdatedRows;
                                    break;
                            }
                            // Exactly one row is required, so editing several rows at once yields
                            // the empty default for every cell.
                            if (gridRowCollection.Count == 1)
                            {
                                foreach (GridState.GridCell gcEntry in gridRowCollection[0].Cells )
                                {
                                    // Columns without an ID are skipped, and the match is on the
                                    // column's binding, such as "UsageArea.ID", not on its ID.
                                    if (gcEntry.Column.ID != null && gcEntry.Column.Bind.CompareTo(sBind) == 0)
                                    {
                                        returnable = gcEntry.Value;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return returnable;
        }

        /// <summary>
        /// Determines how to get the actual grid name.  This is because the original design did not name the ASCX items in a way
        /// that was easy to predict.  Instead of doing a generic search in NameValue's table by lookup field Name, this is a quick
        /// solution.
        /// </summary>
        /// <param name="sName">name of the grid defined by this applet</param>
        /// <returns></returns>
        private string GetGridName(string sName)
        {
            string strReturnable = "";
            string strTemp = "";

            // Returns the first ControlValues key ending with sName, or an empty string. For
            // example, "x_gAreaHist" matches "gAreaHist". If several keys share the ending,
            // enumeration order decides which one is returned.
            System.Collections.IDictionaryEnumerator iSource = base.VContext.ControlValues.GetEnumerator();
            if (iSource != null)
            {
                while (iSource.MoveNext())
                {
                    strTemp = iSource.Key.ToString();
                    if (strTemp.EndsWith(sName))
                    {
                        strReturnable = strTemp;
                        break;
                    }
                }
            }
            return strReturnable;
        }
        #endregion
        
    }
}
