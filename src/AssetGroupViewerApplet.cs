#region Using Directives

using System;
using System.Collections.Generic;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Fundamentals;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using System.Web;

#endregion

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for AssetGroupViewerApplet.
    /// </summary>
    public class AssetGroupViewerApplet : Welririx.UI.Web.InfoViewerApplet
    {
        protected const string BO_Asset = "Asset";
        //Instance of Object containing all control Ids in the InforViewer
        private AssetGroupAppletInfo Info = new AssetGroupAppletInfo();

        /// <summary>
        /// Gets the relative URL of the AssetGroupViewerApplet page.
        /// </summary>
        protected override string PageUrl
        {
            // The URL is built by plain concatenation, so PagePath and the page path values must
            // carry their own separators.
            get { return PagePath + Info.Page_AssetGroupPagePath + Info.Page_AssetGroupViewer; }
        }

        #region INITIALIZERS

        /// <summary>
        /// Invoked when InitView with no parameters is called.
        /// Sets the AssetGroupViewer.aspx page as the view page and does not load the AssetGroup object.
        /// </summary>
        /// <remarks>
        /// The AssetGroup Info Viewer is invoked with this method when creating new AssetGroups.
        /// </remarks>
        /// <returns>
        /// Result with the state of the intialisation.
        /// </returns>
        public override Result InitView()
        {
            Result res = Welririx.Core.Result.Success;
            // The result of SetViewPage replaces the initial Success, so a failure here is what
            // the caller sees.
            res = base.SetViewPage(this.PageUrl);
            return res;
        }

        /// <summary>
        /// Sets the default values of the viewer.
        /// </summary>
        /// <remarks>
        /// Adds a new AssetGroup component to the component list.
        /// </remarks>
        /// <returns>
        /// Result with the state of the intialisation
        /// </returns>
        protected override Result SetDefaultValues()
        {
            Result res = base.SetDefaultValues();
            if (res.IsSuccess)
            {
                // The new group is registered under Info.Bind_AssetGroup; every later lookup by
                // CompList.GetByID uses that same bind ID.
                this.CompList.Add(this.NewComponent("Welririx.AssetManagement.AssetGroup"), Info.Bind_AssetGroup);
            }
            return res;
        }

        /// <summary>
        /// Opens the AssetGroupViewer.aspx page and initializes and loads the AssetGroup object.
        /// </summary>
        /// <param name="key">Object that contains the key of the AssetGroup.</param>
        /// <returns>Result object with the state of the intialization.</returns>
        public override Result InitView(object key)
        {

            // The viewer must be initialised before the lookup, because it is what puts the
            // AssetGroup into CompList under Info.Bind_AssetGroup.
            Result res = this.InitInfoViewer(key, Info.Bind_AssetGroup);
            IAssetGroup oAssetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
            // The key is cast to an int before loading, so it must hold a value
            // Converter.CastToInt can read as a group key.
            oAssetGroup.GroupKey = Converter.CastToInt(key);
            res += oAssetGroup.LoadByKey();
            // The window opens only when the load succeeded and found a row; a missing group
            // leaves no window open.
            if (res.IsSuccess && !res.IsNoDataFound)
            {
                res += this.OpenWindow(this.PageUrl, 800, 636);
            }
            return res;
        }

        #endregion INITIALIZERS

        /// <summary>
        /// Function to call the Asset Lookup Page with multiple selection option.
        /// Search page results will blend in the AssetGroup grid.
        /// </summary>
        /// <returns>Result with the state of the intialization.</returns>
        public Result AssetLookupPopup()
        {            
            // The lookup's selected rows come back through AddAssetGroupItems, which expects a
            // GridState as the first argument.
            Result res = this.CallChildApplet("Welririx.AssetManagement.AssetLookupApplet", new Welririx.UI.Web.Events.EventDelegate(this.AddAssetGroupItems), new object[] { true, false });
            return res;
        }

        /// <summary>
        /// Removes the expired assets from the group.
        /// </summary>
        /// <returns>Result with the state of the intialization.</returns>
        public Result RemoveExpiredAssets()
        {
            Result res = Welririx.Core.Result.Success;
            GridState gridAssets = GetControlValContaining<GridState>("gridGroupAssets");
            IAssetGroup assetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
            // The grid is refreshed even if the removal failed, so it always shows what the group
            // now holds.
            res += assetGroup.RemoveExpiredAssets();
            res += gridAssets.Refresh(true);
            return res;
        }

        /// <summary>
        /// Removes the selected assets from the asset group.
        /// </summary>
        /// <returns>Result with the state of the intialization.</returns>
        public Result DetachAssets()
        {
            Result res = Welririx.Core.Result.Success;
            GridState gridAssets = (GridState)this.GetControlValue("gridGroupAssets");
            if (gridAssets != null)
            {
                if (gridAssets.SelectedRows.Count > 0)
                {
                    // The selected order list is built but not used in the code shown here.
                    List<int> items = this.GetSelectedOrder(gridAssets);
                    res = this.DeleteAssociations(gridAssets);
                    if(res.IsSuccess)
                    {
                        IAssetGroup assetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
                        // The group is reloaded after a successful delete so its GroupAssets no
                        // longer lists the removed items; selections are cleared only in that
                        // case.
                        res = assetGroup.LoadByKey();
                        gridAssets.ClearSelections();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Removes the Group Item Associations for the selected assets in the gridAssets.
        /// </summary>
        /// <param name="gridAssets">Grid containing selected assets.</param>
        /// <returns>Result with the state of the deletion operation.</returns>
        private Result DeleteAssociations(GridState gridAssets)
        {
            Result res = Welririx.Core.Result.Success;
            IAssetGroup assetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
            
            // All deletes share one named transaction, so a failure on any row rolls back the
            // deletes already made.
            res = CurrentUser.GetProvider().BeginTransaction("DeleteGroupAssoc");
            if (res.IsSuccess)
            {
                try
                {
                    foreach (GridState.GridRow oGridRow in gridAssets.SelectedRows)
                    {
                        // A fresh child is used only as a holder to load and delete each item by
                        // its key; rows without a gcGroupItemKey cell are skipped.
                        IAssetGroupItem assetGroupItem = (IAssetGroupItem)(assetGroup.GroupAssets.NewChild());
                        if (oGridRow.Cells["gcGroupItemKey"] != null)
                        {
                            int nGroupItemKey = (int)oGridRow.Cells["gcGroupItemKey"].Value;
                            assetGroupItem.GroupItemKey = nGroupItemKey;
                            assetGroupItem.LoadByKey();
                            res = assetGroupItem.Delete();
                            // Stop at the first failed delete so the rollback below runs with that
                            // failure still in res.
                            if (res.HasFailed)
                                break;
                        }
                    }

                    if (res.IsSuccess)
                        res = CurrentUser.GetProvider().Commit("DeleteGroupAssoc");
                    else
                        res += CurrentUser.GetProvider().Rollback("DeleteGroupAssoc");
                }
                catch (Exception ex)
                {
                    // The exception replaces any earlier result before the rollback result is
                    // added to it.
                    res = new Result(0, ResultSeverity.Error, "Error while deleting group associations", ex);
                    res += CurrentUser.GetProvider().Rollback("DeleteGroupAssoc");
                }
            }
            return res;
        }

        /// <summary>
        ///  Gets a sorted list of the component order for the selected rows in the grid.
        /// </summary>
        /// <param name="gridAssets">The grid containing the selected rows.</param>
        /// <returns>A list of the component order in descending sequence.</returns>
        private List<int> GetSelectedOrder(GridState gridAssets)
        {
            List<int> items = new List<int>();
            foreach (GridState.GridRow oGridRow in gridAssets.SelectedRows)
            {
                if (oGridRow.Cells["gcComponentOrder"] != null)
                {
                    items.Add((int)oGridRow.Cells["gcComponentOrder"].Value);
                }
            }
            // Sort and then reverse give descending order, e.g. orders 2, 5, 3 become 5, 3, 2.
            items.Sort();
            items.Reverse();
            return items;
        }

        /// <summary>
        /// Add the selected assets into the AssetGroup.
        /// </summary>
        /// <param name="items">GridState object containing the selected rows.</param>
        /// <returns>Result with the state of the add operation.</returns>
        public Result AddAssetGroupItems(params object[] items)
        {
            Result result = Welririx.Core.Result.Success;
            // Nothing is added unless the first argument is the lookup's GridState; any other call
            // returns Success with no changes.
            if (items.Length > 0 && items[0] is GridState)
            {
                GridState gridAssets = (GridState)items[0];
                IAssetGroup assetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
                if (assetGroup != null)
                {
                    // New items go after the current highest ComponentOrder; with orders 1, 4, 2
                    // the next two added get 5 and 6. An empty group starts at 1.
                    int currCompOrder = 0;
                    if (assetGroup.GroupAssets.Count > 0)
                    {
                        foreach (IAssetGroupItem oGrpItem in assetGroup.GroupAssets)
                        {
                            if (oGrpItem.ComponentOrder > currCompOrder)
                            {
                                currCompOrder = oGrpItem.ComponentOrder;
                            }
                        }
                    }
                    foreach (GridState.GridRow gridrow in gridAssets.SelectedRows)
                    {
                        // CheckForDuplicate returns true when the asset is NOT already in the
                        // group, so only new assets are added.
                        if (CheckForDuplicate(assetGroup, Converter.CastToInt(gridrow.Cells.GetByInternalColumnID("AssetKey").Value)))
                        {
                            IAssetGroupItem assetGroupItem = (IAssetGroupItem)(assetGroup.GroupAssets.NewChild());
                            if (assetGroupItem != null && assetGroupItem.Asset != null)
                            {
                                // The order is taken before the asset loads or saves, so a failed
                                // add still uses up a number and leaves a gap.
                                assetGroupItem.ComponentOrder = ++currCompOrder;
                                assetGroupItem.AssetGroup.GroupKey = assetGroup.GroupKey;
                                assetGroupItem.Asset.AssetKey = Converter.CastToInt(gridrow.Cells.GetByInternalColumnID("AssetKey").Value);
                                // A failed load is added to result but does not stop the add; the
                                // failure carries on into the transaction checks below.
                                result += assetGroupItem.Asset.LoadByKey();

                                // Only assets of type 100 take the from and to feet from the
                                // lookup grid; every other type keeps 0.
                                if (assetGroupItem.Asset.AssetType.AssetType == 100)
                                {
                                    assetGroupItem.FeetFromEntity = Converter.CastToDouble(GetGridCell(gridrow, "fromFt"));
                                    assetGroupItem.FeetToEntity = Converter.CastToDouble(GetGridCell(gridrow, "toFt"));
                                    assetGroupItem.RoadwayFeature = 1;
                                    assetGroupItem.RoadwayFeatureType = RoadwayFeatureTypeInAssetGroup.NotApplicable;
                                    assetGroupItem.RightOfWayPosition = " ";
                                }
                                else
                                {
                                    //code for retaining the default value 0 in case of non-Roadway assets 
                                    assetGroupItem.FeetFromEntity = 0.0;
                                    assetGroupItem.FeetToEntity = 0.0;
                                    assetGroupItem.RoadwayFeature = 1;
                                    assetGroupItem.RoadwayFeatureType = RoadwayFeatureTypeInAssetGroup.NotApplicable;
                                    assetGroupItem.RightOfWayPosition = " ";
                                }

                                // Each item has its own transaction, so items added before a
                                // failure stay committed. Once result has failed, later rows are
                                // not saved.
                                result += assetGroupItem.BeginTransaction();
                                if (result.IsSuccess)
                                {
                                    result += assetGroupItem.Add();
                                    if (result.IsSuccess)
                                    {
                                        result += assetGroupItem.CommitTransaction();
                                    }
                                    else
                                    {
                                        result += assetGroupItem.RollBackTransaction();
                                    }
                                }
                            }
                        }
                    }
                    GridState gridGroupAssets = (GridState)this.GetControlValue("gridGroupAssets");
                    if (gridGroupAssets != null)
                    {
                        gridGroupAssets.Refresh(true);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Updates the Asset Group Rule.
        /// </summary>
        /// <returns>Result with the state of the update operation.</returns>
        public Result UpdateRule()
        {
            Result result = Welririx.Core.Result.Success;
            IAssetGroup assetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
            if (assetGroup != null)
            {
                // Update runs only in a transaction that began without error, and any failure
                // after that triggers the rollback.
                result = assetGroup.BeginTransaction();
                if (result.IsSuccess)
                {
                    result += assetGroup.Update();
                    if (result.IsSuccess)
                    {
                        result += assetGroup.CommitTransaction();
                    }
                    if (result.HasFailed)
                    {
                        result += assetGroup.RollBackTransaction();
                    }
                }
                if (result.IsSuccess)
                {
                    // The success command is shown only when the whole update and commit
                    // succeeded.
                    result += Page.AddCommand(new CmdUpdateRecordSuccess());
                }
            }
            return result;
        }

        /// <summary>
        /// To open the AssetInfoViewer applet for a record in grid
        /// </summary>
        /// <returns>Result with the state of the intialization.</returns>
        public Result OnGridZoom(string assetViewerParams)
        {
            Result res = Welririx.Core.Result.Success;
            res += OpenApplet("Welririx.AssetManagement.AssetInfoViewerApplet", assetViewerParams, true);
            return res;
        }

        /// <summary>
        /// To get the value of a particular column in gridrow
        /// </summary>
        /// <returns>value of the column</returns>
        public object GetGridCell(GridState.GridRow gridrow, string sBind)
        {
            object oValue = null;
            foreach (GridState.GridCell oCell in gridrow.Cells)
            {
                // The value is matched by the column's Bind name, not its ID; when nothing
                // matches, null is returned.
                if (oCell.Column.ID != null && oCell.Column.Bind.CompareTo(sBind) == 0)
                {
                    oValue = oCell.Value;
                    break;
                }
            }
            return oValue;
        }

        /// <summary>
        ///  To check duplicate record in the grid
        /// </summary>
        /// <returns>true if record is not duplicate and false if the record is duplicate</returns>
        private bool CheckForDuplicate(IAssetGroup oAssetGroup, int AddingAssetKey)
        {
            bool oRetVal = true;
            foreach (IAssetGroupItem oGrpItem in oAssetGroup.GroupAssets)
            {
                if (oGrpItem.Asset.AssetKey == AddingAssetKey)
                {
                    oRetVal = false;
                    break;
                }
            }
            return oRetVal;
        }

        /// <summary>
        /// Saves the orders set in the rearrange dialog for every group item, then lets the base
        /// class finish closing.
        /// </summary>
        public override Result GridRearrangeClosed(params object[] args)
        {
            Result res = Result.Success;
            IAssetGroup assetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);

            if (assetGroup != null)
            {
                res = assetGroup.GroupAssets.BeginTransaction("SaveOrders");
                // This assignment replaces the result of BeginTransaction, so only the UpdateAll
                // result decides between commit and rollback.
                res = assetGroup.GroupAssets.UpdateAll();
                if (res.IsSuccess)
                    res += assetGroup.GroupAssets.CommitTransaction("SaveOrders");
                else
                    res += assetGroup.GroupAssets.RollBackTransaction("SaveOrders");
            }
            res += base.GridRearrangeClosed(args);
            return res;
        }

        /// <summary>
        /// Opens the condition report for this group, passing the group's AssetGroupID.
        /// </summary>
        public Result PresentConditionReport()
        {
            Result res = Welririx.Core.Result.Success;
            IAssetGroup assetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);

            if (assetGroup != null)
            {
                // There is no callback, so nothing runs on this viewer when the report closes.
                res = this.CallChildApplet("Welririx.AssetManagement.AssetAnalysis.PresentConditionApplet", null, assetGroup.AssetGroupID);
            }
            return res;
        }
    }
}
