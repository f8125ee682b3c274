namespace Welririx.AssetManagement
{
    #region Using

    #region System Namespaces
    using System;
    using System.Collections;
    using System.Web.UI;
    #endregion

    #region Base Class Namespaces
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.Core.ServerApplication;
    using Welririx.UI.Web.ClientApplication;
    using Welririx.UI.Web.Events;
    #endregion

    #region Welririx.AssetManagement
    using Welririx.Search;
    using Welririx.UI.Web.Controls;

    #endregion

    #endregion

    /// <summary>
    /// Search applet for looking up asset groups.
    /// </summary>
    public class AssetGroupLookupApplet : SearchApplet
    {
        /// <summary>
        /// Supplies the page names, paths, bind names and action names used throughout this applet.
        /// </summary>
        AssetGroupAppletInfo Info = new AssetGroupAppletInfo();

        #region ResultCodes
        public struct ResultCodesApplet
        {
            public const long NULLGridState = 0L;
            public const long FAILEDCreation = 1L;
            public const long NULLGrid = 2L;
            public const long FAILEDOperation = 3L;
        }
        #endregion

        private const string ASSETSTAT_DDL = "ddbAssetStatus";

        #region Fields
        private const string NULL_APPLET = "Welririx.AssetManagement.AssetControl_NULLApplet";
        #endregion

        /// <summary>
        /// Defaults to true; InitView with allowMultiselect overrides it, and SaveStateSettings and
        /// RetrieveStateSettings carry it across postbacks.
        /// </summary>
        private bool allowMultipleSelections = true;
        protected override bool UseDistinctSelect
        {
            get
            {
                return base.UseDistinctSelect;
            }
            set
            {
                base.UseDistinctSelect = value;
            }
        }
        #region Property CurrentAction
        /// <summary>
        /// Gets or sets the Current Action flag.
        /// </summary>
        protected string CurrentAction
        {
            get
            {
                // Falls back to an empty string when no action is stored, so callers can call
                // Equals on the result without a null check.
                string action = (string)GetStateValue("CurrentAction");
                if (action == null)
                    action = "";

                return action;
            }
            set { SaveStateValue("CurrentAction", value); }
        }
        #endregion
        #region Property CurrentPage
        /// <summary>
        /// Gets or sets the Current Page.
        /// </summary>
        protected string CurrentPage
        {
            get { return (string)GetStateValue("CurrentPage"); }
            set { SaveStateValue("CurrentPage", value); }
        }
        #endregion

        #region InitView
        /// <summary>
        /// Initializes the view.
        /// </summary>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public override Result InitView()
        {
            CurrentPage = Info.Page_AssetGroupLookup;
            // The page path is built as PagePath, then the asset group folder, then the lookup
            // page; the other InitView overloads use the same path.
            return InitView(false, PagePath + Info.Page_AssetGroupPagePath + Info.Page_AssetGroupLookup);
        }
        /// <summary>
        /// Initializes the view.
        /// </summary>
        /// <param name="modal">Whether the view is shown modally.</param>
        /// <param name="initialSearch">Whether a search is performed on load.</param>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public Result InitView(bool modal, bool initialSearch)
        {
            CurrentPage = Info.Page_AssetGroupLookup;
            return InitView(modal, initialSearch, PagePath + Info.Page_AssetGroupPagePath + Info.Page_AssetGroupLookup);
        }
        /// <summary>
        /// Initializes the view.
        /// </summary>
        /// <param name="modal">Whether the view is shown modally.</param>
        /// <param name="initialSearch">Whether a search is performed on load.</param>
        /// <param name="allowMultiselect">Whether several rows may be selected.</param>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public Result InitView(bool modal, bool initialSearch, bool allowMultiselect)
        {
            // Must be set before delegating, because InitialLoad later copies this flag onto the
            // grid's MultiSelect.
            this.allowMultipleSelections = allowMultiselect;
            return InitView(modal, initialSearch);
        }
        #endregion

        #region InitialLoad
        /// <summary>
        /// Performs the initial load.
        /// </summary>
        /// <remarks>
        /// This method is called prior to attempting to load the view on the client.
        /// </remarks>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;
            // With no parent delegate the screen runs on its own and hides Select; when opened by
            // a parent it acts as a picker and hides the action button instead.
            if (ParentDelegate == null)
            {
                NavigationBar n = FindControl("NavigationBar1") as NavigationBar;
                Button btnSelect = n.FindControl("btnSelect") as Button;
                if (btnSelect != null)
                    btnSelect.Visible = false;

                // InitialLoad also renders the delete confirmation page, which
                // DeleteAssetGroupsRule opens after setting CurrentAction and the counts this
                // block reads.
                if (CurrentAction.Equals(Info.Action_DeleteAssetGroups))
                {
                    // This cast needs NumberOfSelectedItems in state; DeleteAssetGroupsRule saves
                    // it before it sets the delete action.
                    int intNumSelect = (int)GetStateValue("NumberOfSelectedItems");
                    TextButton ts = (TextButton)FindControl("tbDeleteConfirm");
                    Label lbInsp = (Label)FindControl("lbInspSched");
                    Label lbMain = (Label)FindControl("lbMainSched");
                    if (ts != null)
                    {
                        if (intNumSelect > 0)
                        {
                            // With 1 row this reads "1 Asset Group will be deleted."; with 3 rows
                            // it reads "3 Asset Groups will be deleted."
                            ts.Text = "  " + intNumSelect + " Asset Group" + ((intNumSelect > 1) ? "s will be deleted." : " will be deleted.");
                            // The two schedule counts are saved only when at least one row is
                            // selected, which is why they are read only inside this branch.
                            int intNumMain = (int)GetStateValue("NumOfMainSchedules");
                            int intNumInsp = (int)GetStateValue("NumOfInspSchedules");
                            // The schedule lines stay blank when neither count is above zero.
                            if (intNumInsp > 0 || intNumMain > 0)
                            {
                                lbInsp.Text = "There are " + intNumInsp + " Group Inspection Schedules for the selected Asset Groups.";
                                lbMain.Text = "There are " + intNumMain + " Group Maintenance Schedules for the selected Asset Groups.";
                            }
                        }
                        else
                        {
                            ts.Text = "  No item has been selected.";
                        }
                    }
                }
            }
            else //multiselect
            {
                NavigationBar n = FindControl("NavigationBar1") as NavigationBar;
                Button btnSelect = n.FindControl("btnAction") as Button;
                btnSelect.Visible = false;

                Grid g = FindControl("gdSearch") as Grid;
                g.MultiSelect = this.allowMultipleSelections;

                // Clearing each column's zoom stops a row click from opening the group while the
                // screen is used as a picker.
                foreach (GridColumn col in g.Columns)
                {
                    if (col.Zoom != null)
                        col.Zoom = "";
                }

            }
            return result;
        }
        #endregion

        #region ClearForm
        /// <summary>
        /// Clears the form.
        /// </summary>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public override Result ClearForm()
        {
            return base.ClearForm();
        }

        #endregion

        #region SetDefaultValues
        /// <summary>
        /// Sets the default field values.
        /// </summary>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();

            if (result.IsSuccess)
            {
                // Initialize the data source.
                CompList.Add("Welririx.AssetManagement.AssetGroup", Info.Bind_AssetGroup);
            }
            return result;
        }
        #endregion

        #region State Settings
        /// <summary>
        /// Cleans up the state settings.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue("CurrentPage");
            ClearStateValue("CurrentAction");
            ClearStateValue("NumberOfSelectedItems");
            ClearStateValue("NumOfInspSchedules");
            ClearStateValue("NumOfMainSchedules");
            ClearStateValue("AllowMultiSelect");
        }

        /// <summary>
        /// Saves the search conditions that are currently specified.
        /// </summary>
        protected override void SaveStateSettings()
        {
            // Saved before the base settings so the flag is stored alongside them and can be read
            // back by RetrieveStateSettings.
            SaveStateValue("AllowMultiSelect", this.allowMultipleSelections);
            base.SaveStateSettings();
        }

        /// <summary>
        /// Retrieve search state settings.
        /// </summary>
        protected override Result RetrieveStateSettings()
        {
            // Unboxing throws if the AllowMultiSelect state value is missing, so SaveStateSettings
            // must have run on an earlier request.
            this.allowMultipleSelections = (bool)GetStateValue("AllowMultiSelect");

            return base.RetrieveStateSettings();
        }
        #endregion

        /// <summary>
        /// Counts the schedules of the selected asset groups and opens the delete confirmation.
        /// </summary>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public Result DeleteAssetGroupsRule()
        {
            Result result = Result.Success;

            GridState g = GetControlValue(GetDecoratedName("gdSearch")) as GridState;
            if (g != null)
            {
                // The count is saved even when it is zero, because the confirmation page branches
                // on it.
                SaveStateValue("NumberOfSelectedItems", g.SelectedRows.Count);
                if (g.SelectedRows.Count > 0)
                {
                    int intTotalInspSched = 0;
                    int intTotalMainSched = 0;
                    foreach (GridState.GridRow r in g.SelectedRows)
                    {
                        foreach (GridState.GridCell c in r.Cells)
                        {
                            // Only the cell bound to AssetGroup.GroupKey identifies the group; the
                            // other cells in the row are ignored.
                            if (c.Column.Bind != null && c.Column.Bind.Equals("AssetGroup.GroupKey"))
                            {
                                IAssetGroup newAssetGroup = (IAssetGroup)NewComponent("Welririx.AssetManagement.AssetGroup");
                                if (newAssetGroup != null)
                                {
                                    newAssetGroup.GroupKey = Converter.CastToInt(c.Value);
                                    // Results accumulate with +, so one failed load stops the
                                    // counts for every later group without leaving the loop.
                                    result = result + newAssetGroup.LoadByKey();
                                    if (result.IsSuccess)
                                    {
                                        intTotalInspSched += GetNumInspectionSchedules(newAssetGroup.GroupKey);
                                        intTotalMainSched += GetNumMaintenanceSchedules(newAssetGroup.GroupKey);
                                    }
                                }
                            }
                        }
                    }
                    SaveStateValue("NumOfInspSchedules", intTotalInspSched);
                    SaveStateValue("NumOfMainSchedules", intTotalMainSched);
                    CurrentAction = Info.Action_DeleteAssetGroups;
                    CurrentPage = Info.Page_DeleteConfirm;
                    // Opens the delete confirmation as a 450 by 256 modal window. Its OK and
                    // Cancel buttons lead to DeleteConfirmOKRule and DeleteConfirmCancelRule.
                    result = OpenModalWindow(PagePath + Info.Page_AssetGroupPagePath + Info.Page_DeleteConfirm, 450, 256, "Delete Asset Group Confirmation");
                }
                else
                {
                    result = Page.AddCommand(new CmdSetValidationMsg(GetDecoratedName("gdSearch"), "No item has been selected for this action."));
                }
            }
            return result;
        }

        public Result CreateGroupProjectRule()
        {
            Result result = Result.Success;

            GridState g = GetControlValue(GetDecoratedName("gdSearch")) as GridState;
            if (g != null)
            {
                if (g.SelectedRows.Count > 0)
                {
                    // The whole grid state, not just the keys, is passed to the project creator.
                    result = CallChildApplet("Welririx.WorkManagement.GroupProjectCreatorApplet", null, Info.Action_CreateWorkOrders, g);
                }
                else
                    result = Page.AddCommand(new CmdSetValidationMsg(GetDecoratedName("gdSearch"), "No item has been selected for this action."));
            }

            return result;
        }
        /// <summary>
        /// Opens the group inspection creator for the assets of the selected asset groups.
        /// </summary>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public Result CreateGroupInspectionRule()
        {
            Result result = Result.Success;

            GridState g = GetControlValue(GetDecoratedName("gdSearch")) as GridState;
            if (g != null)
            {
                if (g.SelectedRows.Count > 0)
                {
                   int AssetType= 1;
                   ArrayList AssetKeys = new ArrayList();
                   // AssetType starts at 1 and is filled in with the type of the first asset
                   // found.
                   result = CheckAssetTypes(g, out AssetType, out AssetKeys);
                   if(result.IsSuccess)
                     result = CallChildApplet("Welririx.AssetManagement.CreateGroupInspectionApplet", null, AssetType, AssetKeys);
                  
                }
                else
                 result = Page.AddCommand(new CmdSetValidationMsg(GetDecoratedName("gdSearch"), "No item has been selected for this action."));
            }
           
            return result;
        }

        /// <summary>
        /// Checks if all assets in the gridstate are of the same type
        /// and creates an array list of asset keys for the child applet.
        /// </summary>
        /// <param name="gridstate">The grid state holding the selected asset groups.</param>
        /// <param name="AssetType">The common asset type of the assets.</param>
        /// <param name="AssetKeys">The distinct keys of the assets.</param>
        /// <returns>Success result if all assets share one type, otherwise failed result.</returns>
        private Result CheckAssetTypes(GridState gridstate, out int AssetType, out ArrayList AssetKeys)
        {
            Result result = Result.Success;
            // AssetType stays 1 until the first asset's type is taken.
            AssetType = 1;
            bool typeTaken = false;
            AssetKeys = new ArrayList();
            int iGroup = 1;
           
            IAssetGroupItemCollection collAssetGroupItem = base.NewComponent<AssetGroupItemCollection>();
            GridState.GridRow r;
            r= null;

            foreach (GridState.GridRow r2 in gridstate.SelectedRows)
            {
                r= r2;
                // The group key is read through the internal column ID GroupKey, not through the
                // bind name used elsewhere.
                iGroup = Converter.CastToInt(r.Cells.GetByInternalColumnID("GroupKey").Value.ToString());
                 //Find the assets in the gridstate and check if the asset type is the same
                collAssetGroupItem = base.NewComponent<AssetGroupItemCollection>();
                collAssetGroupItem.AssetGroup = iGroup;
                // Each load result is added to the result, so an earlier failure or mixed-type
                // error is kept.
                result = result + collAssetGroupItem.Load();
                foreach (AssetGroupItem CurItem in collAssetGroupItem)
                {
                    if (!typeTaken)
                    {
                        AssetType = CurItem.Asset.AssetType.AssetType;
                        typeTaken = true;
                    }
                    if (AssetType != CurItem.Asset.AssetType.AssetType)
                    {
                        result = new Result(1, ResultSeverity.Error, this.LoadLocalString("NotAllSameType"));
                        // This break only leaves the loop over the current group's items. The
                        // outer loop moves on to the next group, and later loads are added to
                        // this error, so it is kept.
                        break;
                    }
                    // Keeps AssetKeys distinct even when one asset belongs to several selected
                    // groups.
                    if (AssetKeys.Contains(CurItem.Asset.AssetKey))
                    {
                        //No need to add the key more than once.
                    }
                    else
                    {
                        AssetKeys.Add(CurItem.Asset.AssetKey);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Performs custom event handling when the Cancel button is clicked.
        /// </summary>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public Result DeleteConfirmCancelRule()
        {
            return CloseView(false);
        }
        /// <summary>
        /// Performs custom event handling when the OK button is clicked.
        /// </summary>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public Result DeleteConfirmOKRule()
        {
            // The name passed here is expected to be called back once the modal closes, so the
            // delete is started only by the OK button.
            return CloseModalView("DeleteSelectedAssetGroups");
        }

        /// <summary>
        /// Delete the selected asset group(s).
        /// </summary>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public Result DeleteSelectedAssetGroups()
        {
            Result result = Result.Success;

            GridState g = GetControlValue(GetDecoratedName("gdSearch")) as GridState;
            if (g != null && g.SelectedRows.Count > 0)
            {
                foreach (GridState.GridRow r in g.SelectedRows)
                {
                    foreach (GridState.GridCell c in r.Cells)
                    {
                        if (c.Column.Bind != null && c.Column.Bind.Equals("AssetGroup.GroupKey"))
                        {
                            IAssetGroup newAssetGroup = (IAssetGroup)NewComponent("Welririx.AssetManagement.AssetGroup");
                            if (newAssetGroup != null)
                            {
                                newAssetGroup.GroupKey = Converter.CastToInt(c.Value);
                                result = result + newAssetGroup.LoadByKey();
                                // Stops scanning this row's cells once a load fails; the outer
                                // loop still moves on to the next selected row.
                                if (!result.IsSuccess) break;
                                result = newAssetGroup.BeginTransaction();
                                if (result.IsSuccess)
                                {
                                    result = result + newAssetGroup.Delete();
                                }
                                // Result code 6012 from the delete is shown to the user as the
                                // ConstraintViolation message; the refused delete is rolled back and
                                // the message box's result lets the next selected group go on.
                                if (!result.IsSuccess && result.Code == 6012L)
                                {
                                    newAssetGroup.RollBackTransaction();
                                    result = DisplayMessage("ConstraintViolation");
                                    break;
                                }
                                if (result.IsSuccess)
                                {
                                    result = result + newAssetGroup.CommitTransaction();
                                    // Leaves the cell loop once the key cell is handled; each
                                    // selected row is deleted in its own transaction.
                                    break;
                                }
                                else
                                {
                                    result = result + newAssetGroup.RollBackTransaction();
                                    break;
                                }
                            }
                        }
                    }
                }
                // Runs the search again so deleted groups drop out of the grid; any search failure
                // is added to the delete result.
                result = result + PerformSearch();
            }
            return result;
        }

        public int GetNumInspectionSchedules(int AssetGrpKey)
        {
            int intNumInspSched = 0;
            IGroupInspectionScheduleCollection collGrpSched = base.NewComponent<GroupInspectionScheduleCollection>();
            collGrpSched.AssetGroup = AssetGrpKey;
            // The load result is ignored; the count is taken as it stands after the load.
            collGrpSched.Load();
            intNumInspSched = collGrpSched.Count;

            return intNumInspSched;
        }

        public int GetNumMaintenanceSchedules(int AssetGrpKey)
        {
            int intNumMainSched = 0;
            IGroupScheduledMaintenanceCollection Coll = base.NewComponent<GroupScheduledMaintenanceCollection>();
            Coll.AssetGroup = AssetGrpKey;
            Coll.Load();
            intNumMainSched = Coll.Count;

            return intNumMainSched;
        }
        /// <summary>
        /// Deletes ONLY the entries which are marked as deleted.
        /// </summary>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public Result DeleteAssetGroupsByDeleteKeys()
        {
            Result result = Result.Success;
            GridState g = GetControlValue(GetDecoratedName("gdSearch")) as GridState;
            // Works from the grid's deleted keys, not from the selected rows.
            if (g != null && g.DeletedKeys.Count > 0)
            {
                foreach (Object o in g.DeletedKeys)
                {

                    IAssetGroup newAssetGroup = (IAssetGroup)NewComponent("Welririx.AssetManagement.AssetGroup");
                    if (newAssetGroup != null)
                    {
                        newAssetGroup.GroupKey = Converter.CastToInt(o);
                        result = result + newAssetGroup.LoadByKey();
                        // A failed load skips that key, but the + chain keeps the failure, so
                        // every later key is skipped as well.
                        if (result.IsSuccess)
                        {
                            result = newAssetGroup.BeginTransaction();
                            if (result.IsSuccess)
                            {
                                result = result + newAssetGroup.Delete();
                            }
                            if (result.IsSuccess)
                            {
                                result = result + newAssetGroup.CommitTransaction();
                            }
                            else
                            {
                                result = result + newAssetGroup.RollBackTransaction();
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Called by Search applet to update Parent applet.
        /// </summary>
        /// <returns>Success result if successful, otherwise failed result.</returns>
        public Result OnSelect()
        {
            Result result = Result.Success;
            try
            {
                if (this.ParentDelegate == null)
                    return result;

                //must loop through all selected rows
                string gridName = GetControlName("gdSearch");
                GridState g = GetControlValue(gridName) as GridState;

                ArrayList assets = new ArrayList();
                foreach (GridState.GridRow row in g.SelectedRows)
                {
                        // Each selected row gives its AssetGroup.GroupKey value, and the array of
                        // keys goes back to the calling screen.
                        assets.Add(row.Cells["AssetGroup.GroupKey"].Value);
                }
                result = CloseModalView(assets.ToArray());


            }
            catch (Exception ex)
            {
                // Exceptions are shown in an error box and the result stays Success.
                OpenErrorBox(ex);
            }
            return result;
        }

        private string GetControlName(string sName)
        {
            // Returns an empty string when no control key ends with the given name.
            string sGridName = "";
            System.Collections.IDictionaryEnumerator _enumerator = this.VContext.ControlValues.GetEnumerator();
            if (_enumerator != null)
            {
                while (_enumerator.MoveNext())
                {
                    // The first matching key wins, so two controls whose names share this ending
                    // would clash.
                    if (_enumerator.Key.ToString().EndsWith(sName))
                    {
                        sGridName = _enumerator.Key.ToString();
                        break;
                    }
                }
            }
            return sGridName;
        }

        public override Result PerformSearch()
        {
                // Every search is forced to use a distinct select, so repeated rows from the joins
                // come back only once.
                UseDistinctSelect = true;                                
           
            return base.PerformSearch();
        }

        private Result DisplayMessage(string p_sMessageID)
        {
            Result result = Result.Success;
            // The message ID is used as the starting text and is passed by reference to
            // LoadLocalString.
            string message = p_sMessageID;
            result = result + Welririx.Core.ServerApplication.Strings.LoadLocalString(ref message, this, p_sMessageID);
            if (result.IsSuccess)
            {
                result = result + OpenMessageBox(message, Welririx.UI.Web.Controls.CmdShowMessageBox.MessageBoxType.Information);
                if (!result.IsSuccess)
                {
                    result = result + new Welririx.Core.Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Warning, "Display Message failed in DisplayMessage().");
                }
            }
            else
            {
                result = result + new Welririx.Core.Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Warning, "Unable to read resource file in DisplayMessage().");
            }
            return result;
        }
    }
}
