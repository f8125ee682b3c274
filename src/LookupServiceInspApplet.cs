/*
 * Lets a user search asset inspections of one asset type and then act on the rows they select in
 * the grid. Selected inspections can be linked to a service request, deleted after a usage check
 * and a Yes/No confirmation, or handed to a bulk-update child applet. The service request number,
 * asset type key and asset type code are kept in view state: InitView stores them, InitialLoad,
 * PerformSearch and OnSelect read them, and CleanUpStateSettings clears them. Delete and bulk
 * update span two requests each: the first stores data or opens a child view, and a callback
 * method finishes the work. m_AssetType selects the asset type for searching, access checks and
 * usage checks, and derived classes can override it along with DeleteInspection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Web.UI;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Development;
using Welririx.Core.Messaging;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Rules;
using Welririx.Localization;
using Welririx.Security;
using Welririx.CRM;
using Welririx.Search;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// A generic lookup applet for Asset Inspections
    /// </summary>
    public class LookupServiceInspApplet : SearchApplet
    {
        /// <summary>
        /// ID of the navigation bar that InitialLoad looks up to add the OK button; a derived page
        /// can override it when its bar has another ID.
        /// </summary>
        protected virtual String m_NAV_BAR_ID { get { return "NavigationBar1"; } }
        /// <summary>
        /// Asset type key used to load the IAssetType in PerformSearch, HasDeleteAccess,
        /// HasUpdateAccess and OnBulkUpdateInspections, and to filter every CheckUsage_ query. A
        /// derived class overrides it to serve another asset type.
        /// </summary>
        protected virtual int m_AssetType { get { return 1; } }

        /// <summary>
        /// State key for the service request number. InitialLoad, OnSelect and PerformSearch use
        /// its presence to tell whether the lookup was opened from a service request.
        /// </summary>
        private const String SV_CRM_SERVICE_REQUEST_NUM = "ServiceRequestNumber";
        /// <summary>
        /// State key for the asset type key of the service request context. OnSelect and
        /// PerformSearch read it back as int?, so a value of another type counts as missing.
        /// </summary>
        private const String SV_ASSET_TYPE_KEY = "AssetTypeKey";
        /// <summary>
        /// State key for the asset type code. Only PerformSearch reads it, as a string.
        /// </summary>
        private const String SV_ASSET_TYPE_CODE = "AssetTypeCode";

        /// <summary>
        /// Plain entry point with no service request context: nothing is saved under the SV_ keys,
        /// so InitialLoad adds no OK button and PerformSearch adds no exclusion filter.
        /// </summary>
        public override Result InitView()
        {
            return base.InitView(false, PageUrl);
        }

        /// <summary>
        /// Entry point used when linking inspections to a service request. Both p_serviceRequest
        /// and p_assetType are dereferenced straight away, so passing null throws before the view
        /// opens.
        /// </summary>
        public virtual Result InitView(IServiceRequest p_serviceRequest, IAssetType p_assetType, bool p_isModal, bool p_isInitialSearch)
        {
            // These three values must be saved before base.InitView runs, because InitialLoad
            // reads them during the first load.
            SaveStateValue(SV_CRM_SERVICE_REQUEST_NUM, p_serviceRequest.ServiceRequestNumber);
            SaveStateValue(SV_ASSET_TYPE_KEY, p_assetType.AssetType);
            SaveStateValue(SV_ASSET_TYPE_CODE, p_assetType.ComponentTypeCode);

            // The remaining flags are passed to the base unchanged. Only the state saved above
            // separates this path from the parameterless InitView.
            return base.InitView(p_isModal, p_isInitialSearch, PageUrl);
        }

        /// <summary>
        /// Runs the base load first, then adjusts the page only when a service request number is in
        /// state. The base result is returned even when the extra controls are added.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result l_iResult = base.InitialLoad();

            // If we are modal from the Service Request screen,
            if (GetStateValue(SV_CRM_SERVICE_REQUEST_NUM) != null)
            {
                // Add an 'OnSelect' Button
                NavigationBar l_navBar = FindControl(m_NAV_BAR_ID) as NavigationBar;
                // The OK button's click rule is named "OnSelect", which points the click at the
                // OnSelect method below.
                Button l_btnOnSelect = new Button();
                l_btnOnSelect.PredefinedType = Button.PredefinedButtons.OK;
                l_btnOnSelect.ClickRuleId = "OnSelect";
                // The button goes at the start of the bar, ahead of the base buttons. If
                // FindControl returns no NavigationBar, this dereference throws.
                l_navBar.Items.AddAtBeginning(l_btnOnSelect);

                // Enable multi-selection for the grid
                Grid l_grid = (Grid) FindControl(GetGridName());
                // FindControl may return null. The grid is then left as the base configured it,
                // and OnSelect still works on whatever rows are selected.
                if (l_grid != null)
                {
                    // Multi-select lets a user link several inspections to the service request in
                    // one OnSelect call.
                    l_grid.MultiSelect = true;
                }
            }

            return l_iResult;
        }

        /// <summary>
        /// Runs InitialLoad for a caller outside the normal page life cycle. It then clears
        /// m_InitialLoad and persists state, so the next request is not treated as an initial load.
        /// </summary>
        public Result InitialLoadExternal()
        {
            Result l_result;
            l_result = InitialLoad();
            m_InitialLoad = false;

            SaveStateSettings();
            // Saves the last URL segment. "/x/RWLookupServiceInsp.ascx" becomes
            // "RWLookupServiceInsp.ascx". With no '/', LastIndexOf returns -1, the start index
            // becomes 0, and the whole URL is kept.
            SaveStateValue("page", PageUrl.Substring(PageUrl.LastIndexOf("/") + 1));

            return l_result;
        }

        /// <summary>
        /// Links each selected inspection to the stored service request, then closes the view. With
        /// no rows selected it shows a message and leaves the view open.
        /// </summary>
        public Result OnSelect()
        {
            Result l_iResult = Result.Success;

            // An empty or missing grid state leads to the "RecordNotSelected" message in the else
            // branch.
            GridState l_grid = GetControlValue(GetGridName()) as GridState;
            if ((l_grid != null) && (l_grid.SelectedRows.Count > 0))
            {
                // The "as int?" casts yield null when a key is missing or holds another type,
                // which makes the guard below skip linking.
                int? l_crmServiceRequestNum = GetStateValue(SV_CRM_SERVICE_REQUEST_NUM) as int?;
                int? l_iAssetTypeKey = GetStateValue(SV_ASSET_TYPE_KEY) as int?;

                // Make sure our State Values are Valid
                if (l_crmServiceRequestNum.HasValue && l_iAssetTypeKey.HasValue)
                {
                    // The keys of the selected-list hashtable are taken as inspection numbers. The
                    // foreach below casts each key to int, so a key of another type throws
                    // InvalidCastException.
                    Hashtable ItemsTable = l_grid.GetSelectedList();

                    // The keys are copied into an ArrayList, so the loop iterates a separate list
                    // rather than the hashtable's key collection.
                    ArrayList Keys = new ArrayList(ItemsTable.Keys);

                    // For each selected Inspection Key
                    foreach (int l_inspKey in Keys)
                    {
                        // New Filtered Component and Collection (by AssetType.AssetType and InspectionNumber)
                        IAssetInspection l_comp = (IAssetInspection)NewComponent("Welririx.AssetManagement.AssetInspection", CurrentUser);
                        // A new filter collection is built for each key, so the conditions of one
                        // inspection never carry into the next load.
                        DBOperativeCollection l_dbOperativeColl = new DBOperativeCollection();

                        // The three conditions select the inspection of the stored asset type with
                        // this inspection number and a Source of "S". The filter does not use the
                        // grid key as a primary key.
                        IDOperativeByCommonID l_assetType = new IDOperativeByCommonID(
                            "AssetManagement", "AssetInspection.AssetType.AssetType", ComparisonOperator.EqualTo, l_iAssetTypeKey.Value);
                        l_dbOperativeColl.Add(l_assetType);

                        IDOperativeByCommonID l_inspNum = new IDOperativeByCommonID(
                            "AssetManagement", "AssetInspection.InspectionNumber", ComparisonOperator.EqualTo, l_inspKey);
                        l_dbOperativeColl.Add(l_inspNum);

                        IDOperativeByCommonID l_inspSource = new IDOperativeByCommonID(
                            "AssetManagement", "AssetInspection.Source", ComparisonOperator.EqualTo, 'S'.ToString());
                        l_dbOperativeColl.Add(l_inspSource);

                        // Load the Component
                        l_iResult = l_comp.Load(l_dbOperativeColl);
                        if (l_iResult.IsSuccess && !l_iResult.IsNoDataFound)
                        {
                            // Insert into AssetInspectionServiceRequest
                            IAssetInspectionServiceRequest l_servInsp = (IAssetInspectionServiceRequest)NewComponent("Welririx.AssetManagement.AssetInspectionServiceRequest", CurrentUser);
                            if (l_servInsp != null)
                            {
                                // The link row stores the loaded inspection's CommonInspectionKey,
                                // not the grid key. The load above is therefore needed to resolve
                                // that value.
                                l_servInsp.AssetInspection.CommonInspectionKey = l_comp.CommonInspectionKey;
                                l_servInsp.ServiceRequest.ServiceRequestNumber = l_crmServiceRequestNum.Value;

                                l_iResult = l_servInsp.Add();
                                // A Result with code 6011 from Add is turned into success, so the
                                // loop keeps linking the remaining keys instead of stopping.
                                if (l_iResult.Code == 6011)
                                {
                                    l_iResult = Result.Success;
                                }
                            }
                        }

                        // If any Inserts failed, there is an error and we abort
                        if (!l_iResult.IsSuccess)
                        {
                            // Stops at the first failure. Links already added for earlier keys are
                            // not rolled back, and the view stays open because the close below
                            // needs success.
                            break;
                        }
                    }
                }

                // If the state guard above failed, l_iResult is still its initial Success, so the
                // view closes without linking anything.
                if (l_iResult.IsSuccess)
                {
                    // Close the Applet if this was a modal dialog    
                    if (VContext.Session[SessionModal] == null || (bool)VContext.Session[SessionModal])
                    {
                        // The grid state is passed to the close call together with the current
                        // selection.
                        l_iResult = CloseModalView(l_grid);
                    }
                    else
                    {
                        l_iResult = CloseView(l_grid);
                    }
                }
            }
            else
            {
                // The message text is loaded from the SearchApplet resources rather than this
                // class's, so it is shared with the base lookup.
                OpenMessageBox(LoadLocalString("RecordNotSelected", typeof(SearchApplet)));
            }

            return l_iResult;
        }

        /// <summary>
        /// Performs the search
        /// </summary>
        public override Result PerformSearch()
        {
            // Builds a filter list from the status dropdowns, the linear feet range and the
            // service request exclusion. The base search is then run with that list, or plainly if
            // the list ends up empty.
            Result l_iResult = Result.Success;

            DBOperativeCollection dbOperativeColl = new DBOperativeCollection();
            string l_searchAssetMoniker = "";
            string l_searchComponentType = "";

            // The asset type is loaded from m_AssetType, not from the state key, so the filters
            // below use this page's asset type even in service request mode.
            IAssetType LookupAssetType = NewComponent<IAssetType>();
            LookupAssetType.AssetType = m_AssetType;
            l_iResult = LookupAssetType.LoadByKey();
            // Splits the inspection moniker at its last '.'. For
            // "Welririx.AssetManagement.RoadInsp" the type becomes "RoadInsp" and, once ".RoadInsp"
            // and "Welririx." are removed, the module becomes "AssetManagement". The load result is
            // overwritten without being checked, and a null moniker throws here.
            l_searchComponentType = LookupAssetType.InspectionComponentMoniker.Substring(LookupAssetType.InspectionComponentMoniker.LastIndexOf('.') + 1);
            l_searchAssetMoniker = LookupAssetType.InspectionComponentMoniker.Replace("." + l_searchComponentType, "");
            l_searchAssetMoniker = l_searchAssetMoniker.Replace("Welririx.", "");


            // The default is overwritten at once. GetControlValueContaining returns null when no
            // matching dropdown is found, and the null check then skips that filter.
            String l_ddbValue = NullDefault.StringDefault;
            l_ddbValue = GetControlValueContaining<string>("ddbInitiated");
            if (l_ddbValue != null)
            {
                // For each status dropdown, "YES" adds an IsNotNull filter on its date column and
                // "NO" adds IsNull. Any other value, such as an "all" choice, adds no filter.
                // DateTime.Today is passed as the operand but plays no part in a null test.
                if (l_ddbValue.Equals("YES"))
                {
                    dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".InitiatedDateTime", ComparisonOperator.IsNotNull, DateTime.Today));
                }
                else if (l_ddbValue.Equals("NO"))
                {
                    dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".InitiatedDateTime", ComparisonOperator.IsNull, DateTime.Today));
                }
            }

            // Scheduled uses the same YES/NO rule against ScheduledDateTime.
            l_ddbValue = GetControlValueContaining<string>("ddbScheduled");
            if (l_ddbValue != null)
            {
                if (l_ddbValue.Equals("YES"))
                {
                    dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".ScheduledDateTime", ComparisonOperator.IsNotNull, DateTime.Today));
                }
                else if (l_ddbValue.Equals("NO"))
                {
                    dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".ScheduledDateTime", ComparisonOperator.IsNull, DateTime.Today));
                }
            }

            // Started maps to the StartDateTime column, not to a column named after the dropdown.
            l_ddbValue = GetControlValueContaining<string>("ddbStarted");
            if (l_ddbValue != null)
            {
                if (l_ddbValue.Equals("YES"))
                {
                    dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".StartDateTime", ComparisonOperator.IsNotNull, DateTime.Today));
                }
                else if (l_ddbValue.Equals("NO"))
                {
                    dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".StartDateTime", ComparisonOperator.IsNull, DateTime.Today));
                }
            }

            // Completed uses the same YES/NO rule against CompletedDateTime.
            l_ddbValue = GetControlValueContaining<string>("ddbCompleted");
            if (l_ddbValue != null)
            {
                if (l_ddbValue.Equals("YES"))
                {
                    dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".CompletedDateTime", ComparisonOperator.IsNotNull, DateTime.Today));
                }
                else if (l_ddbValue.Equals("NO"))
                {
                    dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".CompletedDateTime", ComparisonOperator.IsNull, DateTime.Today));
                }
            }


            // if its linear
            // ask the search component for its "from" and "to" feet values
            // and create dbOperativeColl for it
            if (PageUrl.Contains("RWLookupServiceInsp.ascx"))
            {
                // Search our visual delegates for the search component
                VisualDelegate searchComp = FindChild(LookupAssetType.AppletMoniker);

                // The linear range is added only when a child visual delegate matching the asset
                // type's AppletMoniker exists. Otherwise the search runs without feet limits.
                if (searchComp != null)
                {
                    // Execute a method on the search component to see if there is a feet value
                    VisualApplet myApplet;
                    // The child applet instance is built from the delegate's ID and moniker, and
                    // is given this page and the current VContext data.
                    l_iResult += VisualApplet.GetAppletInstance(out myApplet, new VisualContext(null, Page, null, searchComp.AppletID, searchComp.Moniker, VContext.Data));

                    if (l_iResult.IsSuccess)
                    {
                        string l_strKey = "FromValueInFeet";
                        // The child is asked to put its "from" value into state under l_strKey,
                        // and the value is read back through GetStateValue with the same key.
                        l_iResult += myApplet.Execute("GetFromFeet", l_strKey);
                        if (l_iResult.IsSuccess && GetStateValue(l_strKey) != null)
                        {
                            double l_fromValue = Converter.CastToDouble(GetStateValue(l_strKey));
                            // Zero means no limit. A from value of 120 adds LinearFromFeet >= 120,
                            // while 0 adds nothing.
                            if (l_fromValue != 0)
                            {
                                dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".LinearFromFeet", ComparisonOperator.GreaterThanOrEqualTo, l_fromValue));
                            }
                            // The key is cleared after use so a stale value cannot feed a later
                            // search if the child writes nothing next time.
                            ClearStateValue(l_strKey);
                        }
                        l_strKey = "ToValueInFeet";
                        l_iResult += myApplet.Execute("GetToFeet", l_strKey);
                        // This branch runs only if both the applet lookup and both Execute calls
                        // have succeeded, because the results are combined with +=.
                        if (l_iResult.IsSuccess && GetStateValue(l_strKey) != null)
                        {
                            double l_toValue = Converter.CastToDouble(GetStateValue(l_strKey));
                            // A to value of 500 adds LinearToFeet <= 500. Together with a from
                            // value of 120, this keeps inspections whose range lies within 120 to
                            // 500 feet.
                            if (l_toValue != 0)
                            {
                                dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".LinearToFeet", ComparisonOperator.LessThanOrEqualTo, l_toValue));
                            }
                            ClearStateValue(l_strKey);
                        }
                    }
                }
            }


            // In the event we are from the Service Request screen,
            // we should only include Inspections that have not
            // yet been linked to the given Service Request
            // and are for the current AssetType
            int? l_crmServiceRequestNum = GetStateValue(SV_CRM_SERVICE_REQUEST_NUM) as int?;
            // All three state values must be present for the exclusion below. The asset type code
            // is checked here but not otherwise used in this method.
            int? l_iAssetType = GetStateValue(SV_ASSET_TYPE_KEY) as int?;
            string l_AssetTypeCode = GetStateValue(SV_ASSET_TYPE_CODE) as string;

            // Make sure our State Values are Valid
            if (l_crmServiceRequestNum.HasValue && l_iAssetType.HasValue && l_AssetTypeCode != null)
            {

                IAsset LookupAsset = NewComponent<IAsset>();
                // The state's asset type key is set on a new IAsset, whose AssetType is then used
                // to work out the inspection moniker parts for the exclusion filter.
                LookupAsset.AssetType.AssetType = Converter.CastToInt(l_iAssetType);

                // Load all Inspections linked to the CRMServReq
                IAssetInspectionServiceRequestCollection l_ColSSI = (IAssetInspectionServiceRequestCollection)NewComponent("Welririx.AssetManagement.AssetInspectionServiceRequestCollection", CurrentUser);
                l_ColSSI.ServiceRequest = l_crmServiceRequestNum.Value;
                // l_iResult is replaced here, so the results of the asset type load and the linear
                // steps above no longer affect what is returned.
                l_iResult = l_ColSSI.Load();

                ArrayList l_linkedInspectionKeys = new ArrayList(l_ColSSI.Count);

                if (l_iResult.IsSuccess)
                {
                    // For each Inspection
                    foreach (IAssetInspectionServiceRequest l_item in l_ColSSI)
                    {
                        // If the AssetTypes match, save the InspectionNumber to my Array
                        if (l_item.AssetInspection.AssetType.AssetType == l_iAssetType.Value)
                        {
                            l_linkedInspectionKeys.Add(l_item.AssetInspection.InspectionNumber);
                        }
                    }

                    if (l_linkedInspectionKeys.Count > 0)
                    {
                        // Add operatives
                        l_searchComponentType = LookupAsset.AssetType.InspectionComponentMoniker.Substring(LookupAsset.AssetType.InspectionComponentMoniker.LastIndexOf('.') + 1);
                        l_searchAssetMoniker = LookupAsset.AssetType.InspectionComponentMoniker.Replace("." + l_searchComponentType, "");
                        l_searchAssetMoniker = l_searchAssetMoniker.Replace("Welririx.", "");

                        // NotInListOfValues hides inspections already linked to this service
                        // request, so OnSelect is not offered duplicates. With no linked matches,
                        // no filter is added.
                        dbOperativeColl.Add(new IDOperativeByCommonID(l_searchAssetMoniker, l_searchComponentType + ".InspectionNumber", ComparisonOperator.NotInListOfValues, l_linkedInspectionKeys));
                        // A distinct select is switched on only when the exclusion filter is
                        // added.
                        UseDistinctSelect = true;
                    }
                }
            }

            // If our collection is filled,
            if (dbOperativeColl.Count > 0)
            {
                // Add it to the search
                l_iResult = base.PerformSearch(dbOperativeColl, false);
            }
            else
            {
                // Else perform a normal search
                l_iResult = base.PerformSearch();
            }

            return l_iResult;
        }

        /// <summary>
        /// Runs the base cleanup and then removes this class's keys, including the list of pending
        /// deletions. A later InitView without context then starts with no leftover service request
        /// or delete list.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue(SV_CRM_SERVICE_REQUEST_NUM);
            ClearStateValue(SV_ASSET_TYPE_KEY);
            ClearStateValue(SV_ASSET_TYPE_CODE);
            ClearStateValue("InspKeysToDelete");
        }

        #region Deletion Methods

        /// <summary>
        /// First half of the delete flow. It gathers the selected rows, checks delete access per
        /// inspection type and usage, stores the keys, and opens a Yes/No prompt.
        /// ConfirmDeleteInspections does the actual deletion.
        /// </summary>
        public Result OnDeleteInspections()
        {
            Result l_Result = Result.Success;
            // This flag becomes true only once a selected row has been seen. It then acts as the
            // running result of the access checks.
            bool l_hasAccess = false;

            // The grid is found by partial ID "gLookupInsp". If it is missing, the method returns
            // Success without showing any message.
            GridState l_grid = GetControlValueContaining<GridState>("gLookupInsp");
            if (l_grid != null)
            {
                List<String> l_inspTypes = new List<String>();
                List<int> l_inspKeysToDelete = new List<int>();
                foreach (GridState.GridRow l_row in l_grid.SelectedRows)
                {
                    l_hasAccess = true;
                    foreach (GridState.GridCell l_cell in l_row.Cells)
                    {
                        // Cells are matched by column ID suffix. The inspection number becomes a
                        // delete key, and each distinct inspection type value is checked once.
                        if (l_cell.Column.ID.EndsWith(".InspectionNumber"))
                        {
                            l_inspKeysToDelete.Add(Converter.CastToInt(l_cell.Value));
                        }
                        else if (l_cell.Column.ID.EndsWith(".InspectionType.InspectionType") && !l_inspTypes.Contains(l_cell.Value.ToString()))
                        {
                            // Types are de-duplicated, so ten selected rows of one type cost a
                            // single access check.
                            l_inspTypes.Add(l_cell.Value.ToString());
                        }
                    }
                }

                if (l_inspKeysToDelete.Count > 0)
                {
                    // Check Access
                    if (l_hasAccess)
                    {
                        // Make sure we have access to delete each Type
                        foreach (String l_strInspType in l_inspTypes)
                        {
                            // Stops at the first type the user may not delete. One message names
                            // that type, and nothing is deleted, even for the types that passed.
                            if (!HasDeleteAccess(l_strInspType))
                            {
                                l_hasAccess = false;
                                String l_noAccessMessage = LoadLocalString("NoDeleteAccess", GetType().BaseType, l_strInspType);
                                OpenMessageBox(l_noAccessMessage, CmdShowMessageBox.MessageBoxType.Information);
                                break;
                            }
                        }
                    }

                    // If we have access
                    if (l_hasAccess)
                    {
                        // Check for Resource Usage
                        bool l_hasUsage = false;
                        // The usage check only changes the wording of the prompt. Deletion is
                        // still offered when usage exists.
                        l_Result = CheckForResourceUsage(l_inspKeysToDelete, out l_hasUsage);

                        // Get the Confirmation Prompt
                        string l_strConfirmationMessage = "";
                        if (l_hasUsage)
                        {
                            // The prompt includes the number of selected inspections, as a string
                            // argument to the localized text.
                            l_strConfirmationMessage = LoadLocalString("ConfirmDeleteWithUsage", GetType().BaseType, l_inspKeysToDelete.Count.ToString());
                        }
                        else
                        {
                            l_strConfirmationMessage = LoadLocalString("ConfirmDeleteNoUsage", GetType().BaseType, l_inspKeysToDelete.Count.ToString());
                        }

                        // Save our List for the next request
                        SaveStateValue("InspKeysToDelete", l_inspKeysToDelete);

                        // Open a Message box to confirm
                        OpenMessageBox(l_strConfirmationMessage,
                                       Welririx.UI.Web.Controls.CmdShowMessageBox.MessageBoxType.YesNo,
                                       new EventDelegate(ConfirmDeleteInspections),
                                       (Welririx.UI.Web.Controls.CmdShowMessageBox.MessageBoxButton)
                                       (Welririx.UI.Web.Controls.CmdShowMessageBox.MessageBoxButton.No |
                                        Welririx.UI.Web.Controls.CmdShowMessageBox.MessageBoxButton.Yes));
                    }
                }
                else
                {
                    // Grid is not empty but user did not select any records
                    OpenMessageBox(LoadLocalString("RecordNotSelected", typeof(SearchApplet)));
                }
            }
            return l_Result;
        }

        /// <summary>
        /// Runs when the user answers the prompt. The first argument is turned into a string and
        /// then a boolean, and only a true value goes on to delete.
        /// </summary>
        public Result ConfirmDeleteInspections(params object[] p_ButtonPressed)
        {
            Result l_iResult = Result.Success;

            if (p_ButtonPressed != null && Converter.StringToBoolean(Converter.CastToString(p_ButtonPressed[0])))
            {
                // The list saved under "InspKeysToDelete" by OnDeleteInspections is read back
                // here.
                List<int> l_LookupKeys = GetStateValue<List<int>>("InspKeysToDelete");

                foreach (int l_inspKey in l_LookupKeys)
                {
                    // Every key is attempted even after a failure, because the results are
                    // combined with += rather than checked each time.
                    l_iResult += DeleteInspection(l_inspKey);
                }

                // Refresh the Search Page
                if (l_iResult.IsSuccess)
                {
                    // The grid is refreshed only if every deletion succeeded, so deleted rows
                    // disappear from the results.
                    l_iResult += PerformSearch();
                }
            }

            return l_iResult;
        }

        /// <summary>
        /// Deletes one inspection by key. This implementation deletes nothing and returns
        /// NoDataFound, so a derived class must override it for deletion to take effect.
        /// </summary>
        protected virtual Result DeleteInspection(int InspType)
        {
            return Result.NoDataFound;
        }

        /// <summary>
        /// Allows deletion only if the asset type loads and the user has access to the path made
        /// from the inspection access path, the type and "Delete". A failed or empty load denies
        /// access.
        /// </summary>
        private bool HasDeleteAccess(String InspType)
        {
            bool l_hasAccess = false;
            String l_Moniker = "";

            IAssetType l_assetType = NewComponent<IAssetType>();
            l_assetType.AssetType = m_AssetType;
            Result l_result = l_assetType.LoadByKey();

            if (l_result.IsSuccess && !l_result.IsNoDataFound)
            {
                // If GetInspectionAccessPath returned "Assets/Insp/" and InspType were "VIS", the
                // path would be "Assets/Insp/VIS/Delete", split into the segments Assets, Insp,
                // VIS and Delete.
                l_Moniker = l_assetType.GetInspectionAccessPath() + InspType + "/Delete";
                l_hasAccess = CurrentUser.HasAccess(l_Moniker.Split('/'));
            }

            return l_hasAccess;
        }

        #endregion Deletion Methods

        #region Dependent Component Checking

        /// <summary>
        /// Runs the seven usage checks in order: contractor, extra item, labor, fleet equipment,
        /// plant equipment, vehicle and tool. Each step runs only while everything so far has
        /// succeeded and no usage has been found, so the first hit ends the chain.
        /// </summary>
        private Result CheckForResourceUsage(List<int> InspKeys, out bool HasUsage)
        {
            Result l_Result = Result.Success;
            // HasUsage must be assigned before any return because it is an out parameter. Each
            // check below overwrites it with its own finding.
            HasUsage = false;

            // Check Contractor
            l_Result += CheckUsage_Contractor(InspKeys, out HasUsage);

            // Check Extra Item
            if (l_Result.IsSuccess && !HasUsage)
            {
                l_Result += CheckUsage_ExtraItem(InspKeys, out HasUsage);
            }
            // Check Labor
            if (l_Result.IsSuccess && !HasUsage)
            {
                l_Result += CheckUsage_Labor(InspKeys, out HasUsage);
            }
            // Check Fleet Equip
            if (l_Result.IsSuccess && !HasUsage)
            {
                l_Result += CheckUsage_FleetEquipment(InspKeys, out HasUsage);
            }
            // Check Plant Equip
            if (l_Result.IsSuccess && !HasUsage)
            {
                l_Result += CheckUsage_PlantEquipment(InspKeys, out HasUsage);
            }
            // Check Vehicle
            if (l_Result.IsSuccess && !HasUsage)
            {
                l_Result += CheckUsage_Vehicle(InspKeys, out HasUsage);
            }
            // Check Tool
            if (l_Result.IsSuccess && !HasUsage)
            {
                l_Result += CheckUsage_Tool(InspKeys, out HasUsage);
            }

            return l_Result;
        }

        /// <summary>
        /// Reports usage when any contractor cost row exists for this asset type and one of the
        /// given inspection keys. A failed load returns its failure with HasUsage left false.
        /// </summary>
        private Result CheckUsage_Contractor(List<int> InspKeys, out bool HasUsage)
        {
            Result l_Result = Result.Success;
            HasUsage = false;

            IAssetInspectionContractorCostCollection lColInspContr = NewComponent<IAssetInspectionContractorCostCollection>();
            DBOperativeCollection l_ops = new DBOperativeCollection();

            IDOperativeByCommonID l_assetType = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionContractorCost.AssetType.AssetType", ComparisonOperator.EqualTo, m_AssetType);
            l_ops.Add(l_assetType);

            IDOperativeByCommonID l_inspNum = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionContractorCost.InspectionKey", ComparisonOperator.InListOfValues, InspKeys.ToArray());
            l_ops.Add(l_inspNum);
            l_Result = lColInspContr.Load(l_ops);

            // Usage is taken from the load status alone. A successful load that is not NoDataFound
            // means at least one matching row.
            if (l_Result.IsSuccess && !l_Result.IsNoDataFound)
            {
                HasUsage = true;
            }

            return l_Result;
        }

        /// <summary>
        /// Same query pattern as the contractor check, against extra item cost rows.
        /// </summary>
        private Result CheckUsage_ExtraItem(List<int> InspKeys, out bool HasUsage)
        {
            Result l_Result = Result.Success;
            HasUsage = false;

            IAssetInspectionExtraItemCostCollection lColInspExtra = NewComponent<IAssetInspectionExtraItemCostCollection>();
            DBOperativeCollection l_ops = new DBOperativeCollection();

            IDOperativeByCommonID l_assetType = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionExtraItemCost.AssetType.AssetType", ComparisonOperator.EqualTo, m_AssetType);
            l_ops.Add(l_assetType);

            IDOperativeByCommonID l_inspNum = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionExtraItemCost.InspectionKey", ComparisonOperator.InListOfValues, InspKeys.ToArray());
            l_ops.Add(l_inspNum);
            l_Result = lColInspExtra.Load(l_ops);

            if (l_Result.IsSuccess && !l_Result.IsNoDataFound)
            {
                HasUsage = true;
            }

            return l_Result;
        }

        /// <summary>
        /// Same query pattern as the contractor check, against labor cost rows.
        /// </summary>
        private Result CheckUsage_Labor(List<int> InspKeys, out bool HasUsage)
        {
            Result l_Result = Result.Success;
            HasUsage = false;

            IAssetInspectionLaborCostCollection lColInspLabor = NewComponent<IAssetInspectionLaborCostCollection>();
            DBOperativeCollection l_ops = new DBOperativeCollection();

            IDOperativeByCommonID l_assetType = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionLaborCost.AssetType.AssetType", ComparisonOperator.EqualTo, m_AssetType);
            l_ops.Add(l_assetType);

            IDOperativeByCommonID l_inspNum = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionLaborCost.InspectionKey", ComparisonOperator.InListOfValues, InspKeys.ToArray());
            l_ops.Add(l_inspNum);
            l_Result = lColInspLabor.Load(l_ops);

            if (l_Result.IsSuccess && !l_Result.IsNoDataFound)
            {
                HasUsage = true;
            }

            return l_Result;
        }

        /// <summary>
        /// Same query pattern as the contractor check, against fleet equipment cost rows.
        /// </summary>
        private Result CheckUsage_FleetEquipment(List<int> InspKeys, out bool HasUsage)
        {
            Result l_Result = Result.Success;
            HasUsage = false;

            IAssetInspectionFleetEquipmentCostCollection lColInspFleet = NewComponent<IAssetInspectionFleetEquipmentCostCollection>();
            DBOperativeCollection l_ops = new DBOperativeCollection();

            IDOperativeByCommonID l_assetType = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionFleetEquipmentCost.AssetType.AssetType", ComparisonOperator.EqualTo, m_AssetType);
            l_ops.Add(l_assetType);

            IDOperativeByCommonID l_inspNum = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionFleetEquipmentCost.InspectionKey", ComparisonOperator.InListOfValues, InspKeys.ToArray());
            l_ops.Add(l_inspNum);
            l_Result = lColInspFleet.Load(l_ops);

            if (l_Result.IsSuccess && !l_Result.IsNoDataFound)
            {
                HasUsage = true;
            }

            return l_Result;
        }

        /// <summary>
        /// Same query pattern as the contractor check, against plant equipment cost rows.
        /// </summary>
        private Result CheckUsage_PlantEquipment(List<int> InspKeys, out bool HasUsage)
        {
            Result l_Result = Result.Success;
            HasUsage = false;

            IAssetInspectionPlantEquipmentCostCollection lColInspPlant = NewComponent<IAssetInspectionPlantEquipmentCostCollection>();
            DBOperativeCollection l_ops = new DBOperativeCollection();

            IDOperativeByCommonID l_assetType = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionPlantEquipmentCost.AssetType.AssetType", ComparisonOperator.EqualTo, m_AssetType);
            l_ops.Add(l_assetType);

            IDOperativeByCommonID l_inspNum = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionPlantEquipmentCost.InspectionKey", ComparisonOperator.InListOfValues, InspKeys.ToArray());
            l_ops.Add(l_inspNum);
            l_Result = lColInspPlant.Load(l_ops);

            if (l_Result.IsSuccess && !l_Result.IsNoDataFound)
            {
                HasUsage = true;
            }

            return l_Result;
        }

        /// <summary>
        /// Same query pattern as the contractor check, against vehicle cost rows.
        /// </summary>
        private Result CheckUsage_Vehicle(List<int> InspKeys, out bool HasUsage)
        {
            Result l_Result = Result.Success;
            HasUsage = false;

            IAssetInspectionVehicleCostCollection lColInspVeh = NewComponent<IAssetInspectionVehicleCostCollection>();
            DBOperativeCollection l_ops = new DBOperativeCollection();

            IDOperativeByCommonID l_assetType = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionVehicleCost.AssetType.AssetType", ComparisonOperator.EqualTo, m_AssetType);
            l_ops.Add(l_assetType);

            IDOperativeByCommonID l_inspNum = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionVehicleCost.InspectionKey", ComparisonOperator.InListOfValues, InspKeys.ToArray());
            l_ops.Add(l_inspNum);
            l_Result = lColInspVeh.Load(l_ops);

            if (l_Result.IsSuccess && !l_Result.IsNoDataFound)
            {
                HasUsage = true;
            }

            return l_Result;
        }

        /// <summary>
        /// Same query pattern as the contractor check, against tool cost rows. It is the last check
        /// in the chain.
        /// </summary>
        private Result CheckUsage_Tool(List<int> InspKeys, out bool HasUsage)
        {
            Result l_Result = Result.Success;
            HasUsage = false;

            IAssetInspectionToolCostCollection lColInspTool = NewComponent<IAssetInspectionToolCostCollection>();
            DBOperativeCollection l_ops = new DBOperativeCollection();

            IDOperativeByCommonID l_assetType = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionToolCost.AssetType.AssetType", ComparisonOperator.EqualTo, m_AssetType);
            l_ops.Add(l_assetType);

            IDOperativeByCommonID l_inspNum = new IDOperativeByCommonID(
                "AssetManagement", "AssetInspectionToolCost.InspectionKey", ComparisonOperator.InListOfValues, InspKeys.ToArray());
            l_ops.Add(l_inspNum);
            l_Result = lColInspTool.Load(l_ops);

            if (l_Result.IsSuccess && !l_Result.IsNoDataFound)
            {
                HasUsage = true;
            }

            return l_Result;
        }

        #endregion Dependent Component Checking

        #region Bulk Update

        /// <summary>
        /// Gathers the selected inspections in the same way as OnDeleteInspections and checks
        /// update access per type. It then loads each inspection into a collection and opens the
        /// bulk update child applet, whose return goes to ReturnFromBulkUpdate.
        /// </summary>
        public Result OnBulkUpdateInspections()
        {
            Result l_Result = Result.Success;
            bool l_hasAccess = false;
            
            GridState l_grid = GetControlValueContaining<GridState>("gLookupInsp");
            if (l_grid != null)
            {
                List<String> l_inspTypes = new List<String>();
                List<int> l_inspKeys = new List<int>();
                foreach (GridState.GridRow l_row in l_grid.SelectedRows)
                {
                    l_hasAccess = true;
                    foreach (GridState.GridCell l_cell in l_row.Cells)
                    {
                        if (l_cell.Column.ID.EndsWith(".InspectionNumber"))
                        {
                            l_inspKeys.Add(Converter.CastToInt(l_cell.Value));
                        }
                        else if (l_cell.Column.ID.EndsWith(".InspectionType.InspectionType") && !l_inspTypes.Contains(l_cell.Value.ToString()))
                        {
                            l_inspTypes.Add(l_cell.Value.ToString());
                        }
                    }
                }

                if (l_inspKeys.Count > 0)
                {
                    // Check Access
                    if (l_hasAccess)
                    {
                        // Make sure we have access to update each Type
                        foreach (String l_strInspType in l_inspTypes)
                        {
                            // The first type without update access shows a message and cancels the
                            // whole bulk update.
                            if (!HasUpdateAccess(l_strInspType))
                            {
                                l_hasAccess = false;
                                String l_noAccessMessage = LoadLocalString("NoUpdateAccess", GetType().BaseType, l_strInspType);
                                OpenMessageBox(l_noAccessMessage, CmdShowMessageBox.MessageBoxType.Information);
                                break;
                            }
                        }
                    }

                    // If we have access
                    if (l_hasAccess)
                    {
                        // Get Component Type
                        IAssetType l_assetType = NewComponent<IAssetType>();
                        l_assetType.AssetType = m_AssetType;
                        l_Result = l_assetType.LoadByKey();

                        // Get Collection of components
                        IComponentCollection l_inspectionColl = (IComponentCollection)NewComponent(l_assetType.InspectionComponentMoniker + "Collection");

                        // Load each selected Inspection
                        foreach (int l_inspKey in l_inspKeys)
                        {
                            IComponent l_comp = NewComponent(l_assetType.InspectionComponentMoniker);
                            // Each selected inspection number is used as a primary key, and the
                            // loaded component is added whether or not its load succeeded.
                            l_comp.PrimaryKey = l_inspKey;
                            l_Result += l_comp.LoadByKey();

                            // Add it to the Collection
                            l_inspectionColl.Add(l_comp);
                        }

                        // Open Bulk Update
                        l_Result = CallChildApplet("Welririx.AssetManagement.BulkUpdateInspectionApplet", 
                                                   new EventDelegate(ReturnFromBulkUpdate), 
                                                   l_inspectionColl, m_AssetType);
                    }
                }
                else
                {
                    // Grid is not empty but user did not select any records
                    OpenMessageBox(LoadLocalString("RecordNotSelected", typeof(SearchApplet)));
                }
            }

            return l_Result;
        }

        /// <summary>
        /// Callback for Bulk Update
        /// </summary>
        /// <param name="vals">The number of updated inspections</param>
        public Result ReturnFromBulkUpdate(params object[] vals)
        {
            // Runs when the bulk update applet returns. The first argument, when it is an int,
            // gives the number of inspections updated.
            Result l_Result = Result.Success;

            // If the argument is missing or not an int, the method returns Success and shows no
            // message and no refresh.
            if (vals.Length > 0 && vals[0] is int)
            {
                int l_numUpdated = Converter.CastToInt(vals[0]);

                // Message to the user
                String l_strMessageToUser = "NumInspectionsUpdated";

                // Show how many were updated
                l_Result += OpenMessageBox(LoadLocalString(l_strMessageToUser, GetType().BaseType, l_numUpdated.ToString()), CmdShowMessageBox.MessageBoxType.Information);

                // Refresh the Grid
                l_Result = PerformSearch();
            }
            
            return l_Result;
        }

        /// <summary>
        /// Same check as HasDeleteAccess but with the segment "Update". A failed or empty load of
        /// the asset type denies access.
        /// </summary>
        private bool HasUpdateAccess(String InspType)
        {
            bool l_hasAccess = false;
            String l_Moniker = "";

            IAssetType l_assetType = NewComponent<IAssetType>();
            l_assetType.AssetType = m_AssetType;
            Result l_result = l_assetType.LoadByKey();

            if (l_result.IsSuccess && !l_result.IsNoDataFound)
            {
                l_Moniker = l_assetType.GetInspectionAccessPath() + InspType + "/Update";
                l_hasAccess = CurrentUser.HasAccess(l_Moniker.Split('/'));
            }

            return l_hasAccess;
        }

        #endregion Bulk Update

    }
}
