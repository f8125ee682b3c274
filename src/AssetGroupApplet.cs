/*
 * Runs a web applet for building and saving an asset group. The applet keeps one asset group
 * component in its component list under the AssetGroup bind and fills it with group items from
 * lookup grid selections, map drawer lists or wizard input, and it saves the group and its items
 * in one transaction. The name of the page being shown is held in applet state and joined into
 * PageUrl, so each rule that moves between pages sets CurrentPage first. Each item gets a
 * ComponentOrder number: adding continues from the highest existing number, and deleting closes
 * the gap. Other rules pass the group key to child applets for viewing, project creation and
 * inspection setup.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

using Welririx.Core;
using Welririx.Core.Cache;
using Welririx.Core.ComponentFactory;
using Welririx.Core.ComponentModel;
using Welririx.Core.ComponentModel.Attributes;
using Welririx.Core.ComponentModel.Interfaces;
using Welririx.Core.ComponentModel.Localization;
using Welririx.Core.ComponentModel.LogicalComponents;
using Welririx.Core.ComponentModel.Tables;
using Welririx.Core.ComponentModel.ValueTypes;
using Welririx.Core.Data;
using Welririx.Core.Data.Enum;
using Welririx.Core.FrameworkVersioning;
using Welririx.Core.FrameworkVersioning.ComponentVersioning;
using Welririx.Core.Enums;
using Welririx.Core.Business;


using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetGroupApplet : VisualApplet
    {
        #region Private Variables
        /// <summary>
        /// Holds the fixed bind, action and page names; every rule looks up the group component
        /// through Info.Bind_AssetGroup.
        /// </summary>
        private AssetGroupAppletInfo Info = new AssetGroupAppletInfo();
        /// <summary>
        /// Kept in applet state so the page name survives between requests; if nothing is stored
        /// yet it reads as an empty string, which makes PageUrl end at the folder path.
        /// </summary>
        protected string CurrentPage
        {
            get { String sReturn = (String)GetStateValue("CurrentPage"); if (sReturn == null) { sReturn = ""; } return sReturn; }
            set { SaveStateValue("CurrentPage", value); }
        }
        #endregion
        #region "Event Handlers"
        protected override string PageUrl
        {
            // For example, with CurrentPage set to CreateAssetGroup.aspx this gives PagePath
            // followed by /AssetGroup/CreateAssetGroup.aspx.
            get { return PagePath + Info.Page_AssetGroupPagePath + CurrentPage; }
        }
        public override Result InitView()
        {
            // With no preloaded assets the create page is shown in the current view rather than in
            // a popup window.
            return InitView(false);
        }
        /// <summary>
        /// Supports maint wizard initialization via list of assets
        /// </summary>
        /// <param name="alCompList"></param>
        /// <returns></returns>
        public Result InitView(ArrayList alCompList)
        {
            Result result = Result.Success;

            // Passing false appends the assets to whatever the group already holds. This relies on
            // the group component already being in CompList, as SetDefaultValues and
            // CreateNewAssetGroupRule put it there, because LoadAssetList reads it without a null
            // check.
            result = LoadAssetList(false, alCompList);

            if (result.IsSuccess)
            {
                // The popup window is opened only after the assets loaded, so a failed load
                // returns its result without showing the page.
                result = InitView(true);
            }
            return result;
        }
        /// <summary>
        /// Supports maint wizard initialization via Component list 
        /// </summary>
        /// <param name="CL"></param>
        /// <returns></returns>
        public Result InitView(ComponentList CL)
        {
            Result result = Result.Success;

            // The ComponentList overload copies the entries into an ArrayList and reuses the same
            // loading path as the ArrayList overload.
            result = LoadAssetList(false, CL);

            if (result.IsSuccess)
            {
                result = InitView(true);
            }
            return result;
        }
        private Result InitView(bool OpenInNewWindow)
        {
            Result r = Result.Success;
            try
            {
                // CurrentPage must be set before PageUrl is read, because PageUrl builds its path
                // from it.
                CurrentPage = Info.Page_CreateAssetGroup;
                // A window of 800 by 636 is opened for the wizard entry points, while the
                // parameterless entry replaces the current view.
                if (OpenInNewWindow) { r = OpenWindow(PageUrl, 800, 636); }
                else { r = SetViewPage(PageUrl); }
            }
            catch (Exception e)
            {
                // The exception is shown in an error box, and r keeps whatever value it had before
                // the throw.
                OpenErrorBox(e);
            }
            return r;
        }
        protected override Result InitialLoad()
        {
            Result result = base.InitialLoad();
            if (result.IsSuccess)
            {
                string Page = VContext.Page.ToString();
                Page = Page.Replace("ASP.", "").Replace("_aspx", ".aspx");
            }
            return result;
        }
        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();
            if (result.IsSuccess)
            {
                // Adds a new, empty asset group under the AssetGroup bind; every other rule here
                // finds the group through that bind.
                CompList.Add(NewComponent("Welririx.AssetManagement.AssetGroup"), Info.Bind_AssetGroup);
            }

            return result;
        }
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            // Removes the stored page name along with the base state, so a reused applet starts
            // again with an empty CurrentPage.
            ClearStateValue("CurrentPage");
        }
        #endregion
        #region Rules
        public Result OnGridZoom(string assetViewerParams)
        {
            Result result = Result.Success;
            // The viewer parameters are passed through unchanged, and the result is combined with
            // the running result instead of replacing it.
            result += OpenApplet("Welririx.AssetManagement.AssetInfoViewerApplet",
                assetViewerParams,
                true);
            return result;
        }
        public Result CloseRule()
        {
            return CloseView(true);
        }
        public Result OpenInfoviewer()
        {
            Result result = Result.Success;
            try
            {

                // GetByID can return null when nothing is bound, and in that case the viewer is
                // not opened and Success is returned.
                IAssetGroup oAssetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
                if (oAssetGroup != null)
                {
                    result = CallChildApplet("Welririx.AssetManagement.AssetGroupViewerApplet", null, oAssetGroup.GroupKey);
                }
            }
            catch (Exception e)
            {
                // Any exception from the lookup or from opening the child applet becomes an error
                // result, so callers get a Result instead of an exception.
                result = new Result(this, ResultValue.MAINTENANCE_ERROR_OCCURRED, ResultSeverity.Error,
                    "There was an error while opening the InfoViewer", e);
            }
            return result;
        }
        public Result CreateNewAssetGroupRule()
        {
            Result result = Result.Success;
            if (CompList != null)
            {
                // Clearing first drops the previous group and its items, so the new component
                // added below becomes the only one under the bind.
                result += CompList.Clear();

            }
            CompList.Add(NewComponent("Welririx.AssetManagement.AssetGroup"), Info.Bind_AssetGroup);
            CurrentPage = Info.Page_CreateAssetGroup;
            // This assignment replaces the accumulated result, so the caller sees only the result
            // of the page switch.
            result = SetViewPage(PageUrl);
            return result;
        }

        public Result CreateGroupProjectRule()
        {

            Result result = Result.Success;
            // The group's GroupKey is passed on to the work management child applet along with the
            // create-work-orders action name.
            IAssetGroup oAssetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
            if (oAssetGroup != null)
            {
                int AssetGroupKey = oAssetGroup.GroupKey;
                result += CallChildApplet("Welririx.WorkManagement.GroupProjectCreatorApplet", null, Info.Action_CreateWorkOrders, AssetGroupKey);
            }
            return result;
        }
        public Result SaveAssetGroupRule()
        {
            Result result = Result.Success;
            IAssetGroup oAssetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
            if (oAssetGroup != null)
            {
                //Check whether the asset group id already exists
                result = oAssetGroup.Inquire();
                // Inquire looks up whether the entered group ID is already stored. IsNoDataFound
                // means it is not, and only then is the group added.
                if (result.IsSuccess)
                {
                    if (result.IsNoDataFound)
                    {
                        //Set the group items to New...
                        if (oAssetGroup.GroupAssets.Count > 0)
                        {
                            // Each item's GroupItemKey is reset to 0 before Add, so the items are
                            // written as new rows and lose the temporary keys given to them while
                            // they were added in memory.
                            foreach (IAssetGroupItem oAssetGroupItem in oAssetGroup.GroupAssets)
                            {
                                oAssetGroupItem.AutoLoad = false;
                                oAssetGroupItem.GroupItemKey = 0;
                            }
                            // This makes Add also write the GroupAssets collection, not only the
                            // group row.
                            oAssetGroup.ProcessCollectionsRecursively = true;

                            //Save anything else in the list...
                            result = oAssetGroup.BeginTransaction();
                            if (result.IsSuccess)
                            {
                                // Add, commit and the page switch are chained with +=, so any
                                // failure along the way leaves HasFailed set for the rollback
                                // branch below.
                                result += oAssetGroup.Add();
                                if (result.IsSuccess)
                                {
                                    result += oAssetGroup.CommitTransaction();
                                    if (result.IsSuccess)
                                    {
                                        // After a successful commit the view moves to the
                                        // saved-confirmation page.
                                        CurrentPage = Info.Page_CreateAssetGroupSaved;
                                        result += SetViewPage(PageUrl);
                                    }
                                }
                                if (result.HasFailed)
                                {
                                    // After a rollback the items get keys 1, 2, 3 and so on again,
                                    // in collection order, so the grid can tell its rows apart
                                    // when the user retries. For example, three items get keys 1,
                                    // 2 and 3.
                                    result += oAssetGroup.RollBackTransaction();
                                    int iIndex = 1;
                                    foreach (IAssetGroupItem oAssetGroupItem in oAssetGroup.GroupAssets)
                                    {
                                        oAssetGroupItem.AutoLoad = false;
                                        oAssetGroupItem.GroupItemKey = iIndex++;
                                    }
                                    GridState oGridGroupAssets = (GridState)GetControlValue("gridGroupAssets");
                                    if (oGridGroupAssets != null)
                                    {
                                        oGridGroupAssets.Refresh(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty group is never saved; the message is shown against the
                            // group assets grid, using its decorated control name.
                            result += Page.AddCommand(new CmdSetValidationMsg(GetDecoratedName("gridGroupAssets"), "No asset has been added to the asset group."));
                        }
                    }
                    else
                    {
                        // The ID already exists, so the message is shown at the group ID edit box
                        // and nothing is written.
                        result = Page.AddCommand(new CmdSetValidationMsg("ebAssetGroupID", oAssetGroup.AssetGroupID + " already exists."));
                    }
                }
            }
            return result;
        }
        public Result AssetLookupPopup()
        {
            // AddAssetGroupItems is given as the callback, so rows the user selects in the lookup
            // come back through it.
            Result result = CallChildApplet("Welririx.AssetManagement.AssetLookupApplet", new EventDelegate(AddAssetGroupItems), true, false);
            return result;
        }
        public Result AssetDeleted()
        {
            Result result = Result.Success;

            GridState oGridGroupAssets = (GridState)GetControlValue("gridGroupAssets");
            if (oGridGroupAssets != null)
            {
                // Only the first deleted key is used to find the removed item's order number.
                int AssetKeyFromDeletedRow = (int)oGridGroupAssets.DeletedKeys[0];

                //now find the order that relates to this row...
                int OrderNumberDeleted = 0;
                IAssetGroup oAssetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
                foreach (IAssetGroupItem oAssetGroupItem in oAssetGroup.GroupAssets)
                {
                    // The deleted grid key is compared with each item's PrimaryKey to find the
                    // ComponentOrder of the row being removed.
                    if (Convert.ToInt32(oAssetGroupItem.PrimaryKey) == AssetKeyFromDeletedRow)
                    {
                        OrderNumberDeleted = oAssetGroupItem.ComponentOrder;
                        break;
                    }
                }

                // The order number is looked up before the delete runs, because the item is gone
                // from the collection afterwards.
                result += HandleDeleteGridRowsEvent(oGridGroupAssets);
                if (result.IsSuccess)
                {
                    //renumber the orders
                    foreach (IAssetGroupItem oAssetGroupItem in oAssetGroup.GroupAssets)
                    {
                        // Closes the gap left by the deleted order. For example, with orders 1 to
                        // 4, deleting order 2 turns 3 and 4 into 2 and 3.
                        if (oAssetGroupItem.ComponentOrder > OrderNumberDeleted)
                        {
                            oAssetGroupItem.ComponentOrder = oAssetGroupItem.ComponentOrder - 1;
                        }
                    }
                    //and refresh the grid
                    oGridGroupAssets.Refresh(true);
                }
            }
            return result;
        }
        public Result AddAssetGroupItems(params object[] items)
        {
            Result result = Result.Success;
            // The callback expects the lookup grid as its first argument; anything else is ignored
            // and Success is returned.
            if ((items.Length > 0) && (items[0] is GridState))
            {
                GridState gridLookupAssets = (GridState)items[0];

                IAssetGroup oAssetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
                if (oAssetGroup != null)
                {
                    double dFromFeet = 0.0;
                    double dToFeet = 0.0;
                    //Find what the highest existing ComponentOrder is in the list:
                    int iOrder = 0;
                    // New items are numbered after the highest ComponentOrder present. For
                    // example, with orders 1, 2 and 5 the next item gets 6.
                    if (oAssetGroup.GroupAssets.Count > 0)
                    {
                        foreach (IAssetGroupItem oGroupItem in oAssetGroup.GroupAssets)
                        {
                            if (oGroupItem.ComponentOrder > iOrder)
                            {
                                iOrder = oGroupItem.ComponentOrder;
                            }
                        }
                    }
                    foreach (GridState.GridRow gridrow in gridLookupAssets.SelectedRows)
                    {
                        // The asset key is read by internal column ID, while the from and to
                        // footage below are found by column bind through GetGridCell.
                        int iAssetKey = Converter.CastToInt(gridrow.Cells.GetByInternalColumnID("AssetKey").Value);
                        dFromFeet = 0.0;
                        dToFeet = 0.0;
                        // IsRoadway loads the asset for every selected row. Footage is read only
                        // for asset type 100, and stays 0.0 for other types.
                        if (this.IsRoadway(iAssetKey))
                        {
                            dFromFeet = Converter.CastToDouble(GetGridCell(gridrow, "fromFt"));
                            dToFeet = Converter.CastToDouble(GetGridCell(gridrow, "toFt"));

                        }
                        // CheckForDuplicate returns true when the asset can be added. The footage
                        // values let the same asset appear again with a different range.
                        if (CheckForDuplicate(oAssetGroup, Converter.CastToInt(gridrow.Cells.GetByInternalColumnID("AssetKey").Value), dFromFeet, dToFeet))
                        {
                            IAssetGroupItem oGroupItem = (IAssetGroupItem)oAssetGroup.GroupAssets.NewChild();
                            if (oGroupItem != null && oGroupItem.Asset != null)
                            {
                                // The pre-increment gives each added item the next number, and the
                                // same number is used as its temporary GroupItemKey below.
                                oGroupItem.ComponentOrder = ++iOrder;
                                oGroupItem.Asset.AssetKey = iAssetKey;
                                // Only items whose asset type is 100 keep the footage read from
                                // the grid. The two branches set the other fields to the same
                                // values.
                                if (oGroupItem.Asset.AssetType.AssetType == 100)
                                {
                                    oGroupItem.FeetFromEntity = dFromFeet;
                                    oGroupItem.FeetToEntity = dToFeet;
                                    oGroupItem.RoadwayFeature = 1;
                                    oGroupItem.RoadwayFeatureType = RoadwayFeatureTypeInAssetGroup.CenterLine;
                                    oGroupItem.RightOfWayPosition = " ";

                                }
                                else
                                {
                                    oGroupItem.FeetFromEntity = 0.0;
                                    oGroupItem.FeetToEntity = 0.0;
                                    oGroupItem.RoadwayFeature = 1;
                                    oGroupItem.RoadwayFeatureType = RoadwayFeatureTypeInAssetGroup.CenterLine;
                                    oGroupItem.RightOfWayPosition = " ";

                                }
                                // AutoLoad is turned off so the new in-memory item keeps the
                                // values set here.
                                oGroupItem.AutoLoad = false;
                                oGroupItem.GroupItemKey = iOrder;
                            }
                        }
                    }
                    // The group grid is refreshed once after all selected rows are handled, even
                    // if none were added.
                    GridState oGridGroupAssets = (GridState)GetControlValue("gridGroupAssets");
                    if (oGridGroupAssets != null)
                    {
                        oGridGroupAssets.Refresh(true);
                    }
                }
            }
            return result;
        }
       public Result AddAssetsFromMapDrawer(ComponentList CL)
        {
            Result result = Result.Success;
           
            // Add appends to the current items; LoadAssetsFromMapDrawer passes true to clear the
            // list first and so replaces them.
            result = LoadAssetList(false, CL);  

            return result;
        }
        public Result LoadAssetsFromMapDrawer(ComponentList CL)
        {
            Result result = Result.Success;
            result = LoadAssetList(true, CL);   

            return result;
        }
        public Result AddAssetsFromMapDrawer(ArrayList alCompList)
        {
            Result result = Result.Success;

            result = LoadAssetList(false, alCompList);   

            return result;
        }
        public Result LoadAssetsFromMapDrawer(ArrayList alComList)
        {
            Result result = Result.Success;
                       
            result = LoadAssetList(true, alComList);   
            
            return result;

        }
        public Result CreateGroupInspectionRule()
        {
            Result result = Result.Success;           
            // GroupKey comes from the group component, and CheckAssetTypes uses it to reload the
            // stored items rather than reading the in-memory list.
            IAssetGroup oAssetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);
            if (oAssetGroup != null)
            {               
                int AssetGroupKey = oAssetGroup.GroupKey;               
                int AssetType =1;
                ArrayList AssetKeys = new ArrayList();
                // The inspection applet opens only if every stored item has the same asset type;
                // otherwise the error result from CheckAssetTypes is returned.
                result = CheckAssetTypes(AssetGroupKey, out AssetType, out AssetKeys);
                if (result.IsSuccess)
                {                    
                    result = CallChildApplet("Welririx.AssetManagement.CreateGroupInspectionApplet", null, AssetType, AssetKeys);
                }
            }

            return result;
        }
        private Result CheckAssetTypes(int assetgroupkey, out int AssetType, out ArrayList AssetKeys)
        {
            Result result = Result.Success;

            // AssetType starts at 1 and is taken to mean no type seen yet, so the first item's
            // type replaces it.
            AssetType = 1;
            AssetKeys = new ArrayList();
            IAssetGroupItemCollection oGroupItems = NewComponent<AssetGroupItemCollection>();
            oGroupItems = NewComponent<AssetGroupItemCollection>();           
            oGroupItems.AssetGroup = assetgroupkey;            
            // Items are loaded from storage for the given group key, so changes not yet saved are
            // not checked.
            result = oGroupItems.Load();

            foreach (AssetGroupItem oAssetGItem in oGroupItems)
            {
                if (AssetType == 1)
                {
                    AssetType = oAssetGItem.Asset.AssetType.AssetType;
                }
                // The first item whose type differs stops the loop with a localized error. For
                // example, types 5, 5 and 7 fail at the third item.
                if(AssetType != oAssetGItem.Asset.AssetType.AssetType)
                {
                    result = new Result(1, ResultSeverity.Error, LoadLocalString("NotAllSameType"));
                    break;
                }
                // Each asset key is collected once, even if the same asset appears in several
                // items with different footage.
                if (!AssetKeys.Contains(oAssetGItem.Asset.AssetKey))
                {
                    AssetKeys.Add(oAssetGItem.Asset.AssetKey);
                }
            }
            return result;

        }
        #endregion
        #region "Utility functions"
        public object GetGridCell(GridState.GridRow gridrow, string sBind)
        {
            object returnValue = null;
            foreach (GridState.GridCell oGridCell in gridrow.Cells)
            {
                // Matches a cell by its column's Bind value and skips columns whose control ID is
                // null; returns null when no column matches.
                if (((System.Web.UI.Control)oGridCell.Column).ID != null && oGridCell.Column.Bind.CompareTo(sBind) == 0)
                {
                    returnValue = oGridCell.Value;
                    break;
                }
            }
            return returnValue;
        }
        private Result LoadAssetList(bool ClearListFirst, ArrayList alCompList)
        {
            Result result = Result.Success;

            IAssetGroup oAssetGroup = (IAssetGroup)CompList.GetByID(Info.Bind_AssetGroup);

            if (ClearListFirst)
            {
                // Clearing is done only for the load variants. If it fails, the loop below is
                // skipped and the failed result is returned.
                result = oAssetGroup.GroupAssets.Clear();
            }

            int maxtmpUsername = 0;
            if (oAssetGroup.GroupAssets.Count > 0)
            {
                // maxtmpUsername starts at the highest existing ComponentOrder, or 0 for an empty
                // group, and counts up for each added asset.
                maxtmpUsername = oAssetGroup.GroupAssets.Cast<IAssetGroupItem>().Max(x => x.ComponentOrder);
            }

            if (result.IsSuccess)
            {
                for (int i = 0; i < alCompList.Count; i++)
                {
                    IComponent oAsset = (IComponent)alCompList[i];
                    // Entries that are neither IAsset nor IBaseAsset are skipped without an error.
                    if (oAsset is IAsset || oAsset is IBaseAsset)
                    {
                        // This overload treats any item with the same asset key as a duplicate,
                        // whatever its footage, so each asset is added at most once.
                        if (CheckForDuplicate(oAssetGroup, Converter.CastToInt(oAsset.PrimaryKey)))
                        {
                            IAssetGroupItem oGroupItem = (IAssetGroupItem)oAssetGroup.GroupAssets.NewChild();
                            maxtmpUsername = maxtmpUsername + 1;
                            oGroupItem.ComponentOrder = maxtmpUsername;

                            // Items added from a list always get zero footage and the same default
                            // roadway fields as the grid path uses for assets that are not type
                            // 100.
                            oGroupItem.Asset.AssetKey = Converter.CastToInt(oAsset.PrimaryKey);
                            oGroupItem.FeetFromEntity = 0.0;
                            oGroupItem.FeetToEntity = 0.0;
                            oGroupItem.RoadwayFeature = 1;
                            oGroupItem.RoadwayFeatureType = RoadwayFeatureTypeInAssetGroup.CenterLine;
                            oGroupItem.RightOfWayPosition = " ";

                            oGroupItem.AutoLoad = false;
                            // The temporary GroupItemKey equals the order number. For example,
                            // existing orders 1 to 3 give two new assets orders and keys 4 and 5.
                            oGroupItem.GroupItemKey = maxtmpUsername;
                            if (!result.IsSuccess)
                            {
                                break;
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    GridState oGridGroupAssets = (GridState)GetControlValue("gridGroupAssets");
                    if (oGridGroupAssets != null)
                    {
                        oGridGroupAssets.Refresh(true);
                    }
                }
            }
            return result;
        }

        private Result LoadAssetList(bool ClearListFirst, ComponentList CL)
        {
            Result result = Result.Success;
            ArrayList alCompList = new ArrayList();
            IComponent oAsset;
            foreach (DictionaryEntry de in CL)
            {
                oAsset = (Welririx.Core.Business.IComponent)de.Value;               
                alCompList.Add(oAsset);                
            }
            // The inner call's result is not returned; this overload always returns Success.
            LoadAssetList(ClearListFirst, alCompList);
            return result;
        }

        /// <summary>
        /// Returns false when any existing item already has the asset key, and true otherwise.
        /// </summary>
        private bool CheckForDuplicate(IAssetGroup oAssetGroup, int AddingAssetKey)
        {
            bool returnValue = true;
            foreach (IAssetGroupItem oGroupItem in oAssetGroup.GroupAssets)
            {
                if (oGroupItem.Asset.AssetKey == AddingAssetKey)
                {
                    returnValue = false;break;
                }
            }
            return returnValue;
        }
        private bool CheckForDuplicate(IAssetGroup oAssetGroup, int AddingAssetKey, double dFromFeet, double dToFeet)
        {
            bool returnValue = true;
            double iDifferenceFrom;
            double iDifferenceTo;
            foreach (IAssetGroupItem oGroupItem in oAssetGroup.GroupAssets)
            {
                if (oGroupItem.Asset.AssetKey == AddingAssetKey)
                {
                    // An existing item with zero footage, or a new entry with zero footage, counts
                    // as covering the whole asset, so it blocks the add.
                    if ((oGroupItem.FeetFromEntity == 0 && oGroupItem.FeetToEntity == 0) || (dFromFeet == 0 && dToFeet == 0))
                    {
                        returnValue = false; break;
                    }
                    //Check whether the linear referencing is identical, if so don't add:
                    iDifferenceFrom = oGroupItem.FeetFromEntity - dFromFeet;
                    iDifferenceTo = oGroupItem.FeetToEntity - dToFeet;
                    // Only an identical range is rejected. For example, an existing 0 to 500
                    // against a new 0 to 500 is blocked, while 500 to 1000 is allowed.
                    if (iDifferenceFrom == 0 && iDifferenceTo == 0)
                    {
                        returnValue = false;break;
                    }

                }
            }
            return returnValue;
        }
        private bool IsRoadway(int iAssetKey)
        {
            bool returnValue = false;
            IAsset oAsset = (IAsset)NewComponent("Welririx.AssetManagement.Asset");
            oAsset.AssetKey = iAssetKey;
            Result oResult = oAsset.Load();
            // A load that fails or finds no data counts as not a roadway, so such rows are added
            // without footage.
            if (oResult.IsSuccess && !oResult.IsNoDataFound)
            {
                if (oAsset.AssetType.AssetType == 100)
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }        
        #endregion
    }
    /// <summary>
    /// Exposes the applet's fixed names as read-only properties, so any instance, including the
    /// default one, returns the same strings.
    /// </summary>
    public struct AssetGroupAppletInfo
    {
        //Binds
        public string Bind_Asset
        {
            get { return "Asset"; }
        }
        public string Bind_AssetGroup
        {
            get { return "AssetGroup"; }
        }
        //Actions
        public string Action_DeleteAssetGroups
        {
            get { return "DeleteAssetGroups"; }
        }
        public string Action_CreateWorkOrders
        {
            get { return "CreateWorkOrdersFromSelectedAssetGroups"; }
        }
        //Pages
        public string Page_AssetGroupPagePath
        {
            // Joined between PagePath and the page names to form PageUrl, so it keeps its leading
            // and trailing slashes.
            get { return "/AssetGroup/"; }
        }
        public string Page_CreateAssetGroup
        {
            get { return "CreateAssetGroup.aspx"; }
        }
        public string Page_CreateAssetGroupSaved
        {
            get { return "CreateAssetGroupSaved.aspx"; }
        }
        public string Page_AssetGroupViewer
        {
            get { return "AssetGroupViewer.aspx"; }
        }
        public string Page_AssetGroupLookup
        {
            get { return "AssetGroupLookup.ascx"; }
        }
        public string Page_DeleteConfirm
        {
            get { return "DeleteConfirm.aspx"; }
        }
    }
    /// <summary>
    /// Exposes the lookup search controls as protected fields for the page markup to fill in; the
    /// Load handler does nothing.
    /// </summary>
    public abstract class LookupAssetGroupsControl : System.Web.UI.UserControl
    {
        protected EditBox ebAssetGroupID;
        protected EditBox ebDescription;
        protected AssetControl acAsset;
        protected GridColumn gcAssetType;
        protected GridColumn gcGroupID;
        protected GridColumn gcDescription;
        protected GridColumn gcBillingRoute;
        protected SearchGridLayout SearchGridLayout1;
        protected Grid SearchGrid1;
        protected NavigationBar NavigationBar1;

        private void Page_Load(object sender, EventArgs e)
        {
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // 
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            // 

            InitializeComponent();
            // InitializeComponent runs before base.OnInit so the Load handler is attached before
            // the base initialisation.
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(Page_Load);
        }
        #endregion
    }
}
