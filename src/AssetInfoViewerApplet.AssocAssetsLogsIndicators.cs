/*
 * Handles the asset information viewer's associated-asset, asset-log and performance-indicator
 * tabs, moving between assets, and the unit-of-measure drop-down lists. SetDefaultValues registers
 * the business components in CompList and caches the unit-of-measure configuration XML in
 * m_UOMConfig, which LoadUOMDropDownBox later parses. The Next and Previous handlers pass the
 * incoming parameter through LoadAsset into f_AssetKey, copy it to m_AssetKey, and then refresh
 * the life history tab and the associated-asset and log grids. Those grid loaders and the add and
 * delete handlers all filter by m_AssetKey, m_AssetType and m_COMPKEY. Each grid loader fills the
 * live Grid control when the page has one, and otherwise rewrites the posted GridState; popups
 * opened with CallChildApplet reload the matching grid through their close callbacks.
 */
using Welririx.AssetManagement.AssetValuation;
using Welririx.AssetManagement.Tracking;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using System;
using System.Collections;
using System.Data;
using System.Web.UI;
using System.Xml;

namespace Welririx.AssetManagement
{
    public partial class AssetInfoViewerApplet : InfoViewerApplet
    {
        /// <summary>
        /// Counts the asset's valuations whose IsEffective flag is set. A missing collection
        /// component, a failed load or a no-data result all give 0; for example, three loaded
        /// valuations with one not effective give 2.
        /// </summary>
        private int GetNumberOfAssetValuations(int AssetKey)
        {
            Result result = Welririx.Core.Result.Success;
            int count = 0;

            IAssetValuationCollection collection = (IAssetValuationCollection)NewComponent("Welririx.AssetManagement.AssetValuation.AssetValuationCollection");
            if (collection != null)
            {
                // The asset filter must be set before Load so that only this asset's valuations
                // are read.
                collection.Asset = AssetKey;
                result = collection.Load();
                if (result.IsSuccess && !result.IsNoDataFound)
                {
                    foreach (IAssetValuation av in collection)
                    {
                        if (av.IsEffective)
                        {
                            ++count;
                        }
                    }
                }
            }
            return count;
        } // GetNumberOfAssetValuations

        /// <summary>
        /// Registers the components the viewer needs, after base defaults succeed, under the IDs
        /// that later code fetches with CompList.GetByID.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();
            if (result.IsSuccess)
            {
                // The configuration is cached once here so that LoadUOMDropDownBox can build lists
                // without reading the file again. Its result is merged in, but it does not stop
                // the components below from being registered.
                result += LoadUOMXMLDocument();
                // LoadAsset and OnAssetLogsAdd look this asset up by BO_Asset, so the ID must stay
                // the same.
                CompList.Add(NewComponent("Welririx.AssetManagement.Asset"), BO_Asset);
                CompList.Add(NewComponent("Welririx.AssetManagement.LocationHistory"), "LocationHistory");
                CompList.Add(NewComponent("Welririx.AssetManagement.AssetSafetyMessagesCollection"), "_AssetSafetyMessages");

                IAssetLog comp = (IAssetLog)NewComponent("Welririx.AssetManagement.AssetLog");
                // OnAssetLogsAdd reuses this log component for the log entry popup, so it must be
                // registered before that handler runs.
                CompList.Add(comp, bo_LogEntry);

                IAssetLogCollection colln = (IAssetLogCollection)NewComponent("Welririx.AssetManagement.AssetLogCollection");
                CompList.Add(colln, bo_LogEntryCol);
            }
            // Page validation is switched off even when the base defaults failed.
            PageValidationMode = Welririx.UI.Web.PageValidationMode.None;
            return result;
        }
        
        /// <summary>
        /// With the window closed or an empty parameter, the base class handles the click
        /// unchanged. Otherwise the parameter is resolved to an asset key, and only keys above 1
        /// reload the viewer. For example, "AssetKey=42|GroupItemKey=7" sets f_AssetKey and
        /// m_AssetKey to 42 before the base class is told to move to 42.
        /// </summary>
        public override Result InfoNextButtonClicked(object assetviewerparam, bool windowClosed)
        {
			Result result = Welririx.Core.Result.Success;

            if (windowClosed || assetviewerparam == null || assetviewerparam.ToString().Length == 0)
            {
                result = base.InfoNextButtonClicked(assetviewerparam, windowClosed);
            }
            else
            {
                // LoadAsset writes into fields, so a parameter that names no asset key leaves
                // f_AssetKey at whatever value it held before this call.
                result = LoadAsset(assetviewerparam);

                if (f_AssetKey > 1)
                {
                    // m_AssetKey has to be updated before the grid loaders run, because they
                    // filter by it.
                    m_AssetKey = f_AssetKey;
                    result += base.InfoNextButtonClicked(f_AssetKey, windowClosed);
                    if (result.IsSuccess)
                    {
                        // The refresh steps are chained: each later step runs only while the
                        // combined result is still successful.
                        result += Rule_swpLifeHistory("tpLifeHistory");
                        if (result.IsSuccess)
                        {
                            result += OnLoadAssocAssetGrid();
                        }
                        if (result.IsSuccess)
                        {
                            result += OnLoadAssetLogGrid();
                        }
                        if (result.IsSuccess)
                        {
                            result += CheckDetailPages();
                        }
                    }
                    
                    // Position appearance is set whenever a key above 1 was found, even if the
                    // base call or a refresh step failed.
                    result += SetPositionAppearance();
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors InfoNextButtonClicked step for step, including the key check and the order of
        /// tab refreshes, so a change to one usually belongs in both.
        /// </summary>
        public override Result InfoPreviousButtonClicked(object assetviewerparam, bool windowClosed)
        {
			Result result = Welririx.Core.Result.Success;

            if (windowClosed || assetviewerparam == null || assetviewerparam.ToString().Length == 0)
            {
                result = base.InfoPreviousButtonClicked(assetviewerparam, windowClosed);
            }
            else
            {
                // A parameter without an asset key leaves f_AssetKey at its earlier value, and
                // that asset is then reloaded.
                result = LoadAsset(assetviewerparam);

                if (f_AssetKey > 1)
                {
                    m_AssetKey = f_AssetKey;
                    result += base.InfoPreviousButtonClicked(f_AssetKey, windowClosed);
                    if (result.IsSuccess)
                    {
                        result += Rule_swpLifeHistory("tpLifeHistory");
                        if (result.IsSuccess)
                        {
                            result += OnLoadAssocAssetGrid();
                        }
                        if (result.IsSuccess)
                        {
                            result += OnLoadAssetLogGrid();
                        }
                        if (result.IsSuccess)
                        {
                            result += CheckDetailPages();
                        }
                    }

                    // Runs for any key above 1, whatever the outcome of the refresh steps.
                    result += SetPositionAppearance();
                }
            }
            return result;
        }

        protected override Result CheckContinue()
        {
            Result result = Result.Success;

            // Check for and bind the AddressKey value coming back from the Address Manage popup applet.
            if (ChildDelegates.Count > 0)
            {
                VisualDelegate childDelegate = this.FindChild("Welririx.Property.AddressFullApplet");
                // The moniker is checked again after FindChild, so a child found under another
                // moniker is ignored.
                if (childDelegate != null && childDelegate.Moniker.CompareTo("Welririx.Property.AddressFullApplet") == 0)
                {
                    object childArg = GetDelegateProperty(childDelegate, "PrimaryKey");
                    // Only an integer primary key and a non-empty Bind path are applied. The key
                    // is written into the component property named by Bind, and the default update
                    // rule is then run before the base check continues.
                    if (childArg is Int32 && childDelegate.Bind != null && childDelegate.Bind.Length > 0)
                    {
                        this.SetComponentProperty(childDelegate.Bind, (int)childArg);
                        this.DefaultUpdateRule();
                    }
                }
            }

            // The base check always runs, whether or not an address key was bound.
            result = base.CheckContinue();
            
            return result;
        }

        public override Result InfoEditButtonClicked(string editID)
        {
            // The edit-mode flag is set before the base handler runs and is not cleared here.
            m_infoviewerEditMode = true;
            return base.InfoEditButtonClicked(editID);
        }
        
        /// <summary>
        /// Reports whether another record already uses this asset's ID. A copy of the asset is
        /// loaded by ID, and a different key on the loaded copy means a duplicate. For example,
        /// asset key 50 whose ID loads record 63 returns true; loading back 50 or finding nothing
        /// returns false.
        /// </summary>
        public bool IsDuplicateID(IComponent oAsset)
        {
            Result result = Result.Success;
            bool bDup = false;
            IComponent oCompAsset;
            
            // The lookup runs on a separate copy, so the values loaded by ID land in oCompAsset
            // rather than in the caller's oAsset.
            oCompAsset = NewComponent( oAsset.MonikerName );
            result = oCompAsset.CopyFrom( oAsset );

            if( result.IsSuccess && oCompAsset != null )
            {
                int nAsset = (int)oAsset.GetProperty(m_COMPKEY);
                // Keys of 1 or below skip the lookup and are never reported as duplicates.
                if( nAsset > 1 )
                {
                    result = oCompAsset.LoadByID();
                    if( result.IsSuccess && !result.IsNoDataFound )
                    {
                        if ((int)oCompAsset.GetProperty(m_COMPKEY) != nAsset)
                        {
                            bDup = true;
                        }
                    }
                }
            }

            return bDup;
        }

        /// <summary>
        /// Accepts three parameter forms: a pipe-separated "Name=value" string, a bare int key, or
        /// a component whose Asset.AssetKey property is read. Any other type leaves every field
        /// untouched.
        /// </summary>
        protected Result LoadAsset(object assetviewerparam)
        {
            //This method handles parsing format from map & list viewer
            Result result = Result.Success;
            if (assetviewerparam is string)
            {
                // IndexOf returning more than 0 requires an '=' after the first character, so
                // strings without one, or starting with one, are ignored.
                if (assetviewerparam.ToString().IndexOf("=") > 0)
                {
                    // For example, "AssetKey=42|FeetFromEntity=10.5" sets f_AssetKey to 42 and
                    // f_FeetFromEntity to 10.5. Unrecognised names are skipped, and fields that
                    // are not named keep their previous values.
                    string[] sParams = assetviewerparam.ToString().Split('|');
                    foreach (string sParam in sParams)
                    {
                        if (sParam.StartsWith("GroupItemKey="))
                        {
                            // Replace removes every occurrence of the prefix text, not only the
                            // leading one, before the rest is converted.
                            f_GroupItemKey = Converter.CastToInt(sParam.Replace("GroupItemKey=", ""));
                        }
                        else if (sParam.StartsWith("AssetKey="))
                        {
                            f_AssetKey = Converter.CastToInt(sParam.Replace("AssetKey=", ""));
                        }
                        else if (sParam.StartsWith("FeetFromEntity="))
                        {
                            f_FeetFromEntity = Converter.CastToDouble(sParam.Replace("FeetFromEntity=", ""));
                        }
                        else if (sParam.StartsWith("FeetToEntity="))
                        {
                            f_FeetToEntity = Converter.CastToDouble(sParam.Replace("FeetToEntity=", ""));
                        }
                    }
                }
            }
            else if (assetviewerparam is Int32)
            {
                f_AssetKey = Converter.CastToInt(assetviewerparam);
            }
            else if (assetviewerparam is IComponent)
            {
                f_AssetKey = ((IComponent)assetviewerparam).GetProperty<int>("Asset.AssetKey");
            }

            // f_AssetKey may hold a key left from an earlier call if this parameter set none.
            if (f_AssetKey > 1)
            {
                IAsset asset = (IAsset)CompList.GetByID(BO_Asset);
                // If the asset component is missing from CompList, a new one is created and
                // registered under BO_Asset, so later GetByID calls find it.
                if (asset == null)
                {
                    asset = (IAsset)NewComponent("Welririx.AssetManagement.Asset");
                    CompList.Add(asset, BO_Asset);
                }
                if (asset != null)
                {
                    asset.PrimaryKey = Converter.CastToInt(f_AssetKey);
                    result += asset.LoadByKey();
                    if (result.IsSuccess && !result.IsNoDataFound)
                    {
                        // The viewer moniker is taken from the asset type only when the load
                        // returned data; otherwise the earlier f_AssetViewerMonker stays in place.
                        f_AssetViewerMonker = asset.AssetType.ViewerMoniker;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the asset through its type's own component class, looked up by type code, and
        /// reads its installed date. The result is a default DateTime if the component cannot be
        /// created or the load fails or finds nothing.
        /// </summary>
        private DateTime GetInstalledDate(int AssetKey, int AssetType)
        {
            Result result = Result.Success;
            DateTime installedDate = new DateTime();

            IAssetType assetType = ServerApplication.NewComponent<IAssetType>();
            assetType.AssetType = AssetType;
            string assetMoniker = assetType.ComponentMoniker;
            IComponent a = NewComponent(assetMoniker);

            if (a != null)
            {
                a.SetProperty(m_COMPKEY, AssetKey);
                result = a.LoadByKey();
                if (result.IsSuccess && !result.IsNoDataFound)
                {
                    // Type code 102 reads CompletionDate; every other type reads InstalledDate.
                    if (AssetType == 102)
                    {
                        installedDate = (DateTime)a.GetProperty("CompletionDate");
                    }
                    else
                    {
                        installedDate = (DateTime)a.GetProperty("InstalledDate");
                    }

                    // A date equal to NullDefault.DateTimeDefault falls back to the record's
                    // AddedDateTime.
                    if (installedDate == NullDefault.DateTimeDefault)
                    {
                        installedDate = (DateTime)a.AddedDateTime;
                    }
                }
            }
            return installedDate;
        }

        /// <summary>
        /// Fills the tab named by keys[0] with the associated-assets control, locks the grid for
        /// users without edit rights, and then loads its rows. keys must hold at least one string.
        /// </summary>
        public Result Rule_swpAssocAssets(params object[] keys)
        {
            Result result = Result.Success;
            result = FillTab(this.VContext.SourceID, (string)keys[0], this.PagePath + appletPath + "InfoViewer_AssocAssets.ascx");
            if (result.IsSuccess)
            {
                Welririx.UI.Web.Controls.Grid grid = (Welririx.UI.Web.Controls.Grid)this.FindControl("gAssocAssets");
                if (grid != null)
                {
                    if (m_HasEditRights == false)
                    {
                        grid.CanAdd = false;
                        grid.CanEdit = false;
                        grid.CanDelete = false;
                    }
                }
                // The load runs even if FindControl found no grid; OnLoadAssocAssetGrid then falls
                // back to the posted GridState.
                result = OnLoadAssocAssetGrid();
            }
            return (result);
        }

        /// <summary>
        /// Loads every asset whose link property, named by m_AssetType, equals m_AssetKey, and
        /// writes one row per asset keyed by its AssetKey. Nothing is loaded when m_AssetType is
        /// null or empty.
        /// </summary>
        protected Result OnLoadAssocAssetGrid()
        {
            Result result = Result.Success;

            if (m_AssetType != null && m_AssetType.Length > 0)
            {
                DataTable AssocAssetTable = new DataTable();
                IAssetCollection AssocAssets = (IAssetCollection)NewComponent("Welririx.AssetManagement.AssetCollection");
                if (AssocAssets != null)
                {
                    Welririx.UI.Web.Controls.Grid grid = (Welririx.UI.Web.Controls.Grid)FindControl("gAssocAssets");
                    if (grid != null)
                    {
                        // m_AssetType is used as the property name, so the collection filters on
                        // that link rather than on a fixed column.
                        AssocAssets.SetProperty(m_AssetType, m_AssetKey);
                        result += AssocAssets.Load();
                        if (AssocAssets.Count > 0)
                        {
                            foreach (IAsset assoc in AssocAssets)
                            {
                                string rowKey = "";
                                // The row key returned by AddRow addresses the cells; rows that
                                // get an empty key are left without cell data.
                                rowKey = grid.AddRow(assoc.AssetKey);
                                if (rowKey != null && rowKey.Length > 0)
                                {
                                    result = grid.SetCellData(rowKey, "gcAssetType", assoc.AssetType.Description);
                                    result = grid.SetCellData(rowKey, "gcFromType", assoc.UnitIDType.Description);
                                    result = grid.SetCellData(rowKey, "gcFromID", assoc.ID);
                                    result = grid.SetCellData(rowKey, "gcToType", assoc.UnitIDType.Description);
                                    result = grid.SetCellData(rowKey, "gcToID", assoc.ID2);
                                    result = grid.SetCellData(rowKey, "gcParLineNo", assoc.ParallelLineNumber);
                                    result = grid.SetCellData(rowKey, "gcDescription", assoc.UnitDesc);
                                    result = grid.SetCellData(rowKey, "gcExpired", assoc.ExpireDate);
                                    result = grid.SetCellData(rowKey, "gcQualifier", assoc.AddressQualifier);
                                    result = grid.SetCellData(rowKey, "gcAssetsKey", assoc.AssetKey);
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the page has no grid control, the posted GridState under the
                        // decorated name is refilled so that the grid still shows the fresh rows.
                        string gdn = this.GetDecoratedName("gAssocAssets");
                        if (gdn != null)
                        {
                            GridState gs = (GridState)GetControlValue(gdn);
                            if (gs != null)
                            {
                                // Clearing first stops a reload from appending duplicate rows to
                                // the existing state.
                                gs.ClearData();
                                AssocAssets.SetProperty(m_AssetType, m_AssetKey);
                                result += AssocAssets.Load();
                                if (AssocAssets.Count > 0)
                                {
                                    foreach (IAsset assoc in AssocAssets)
                                    {
                                        string rowKey = "";
                                        // The key is boxed to object for GridState.AddRow;
                                        // OnAssocAssetsDel later reads these row keys back as
                                        // ints.
                                        rowKey = gs.AddRow((object)assoc.AssetKey);
                                        if (rowKey != null && rowKey.Length > 0)
                                        {
                                            result = gs.SetCellData(rowKey, "gcAssetType", assoc.AssetType.Description);
                                            result = gs.SetCellData(rowKey, "gcFromType", assoc.UnitIDType.Description);
                                            result = gs.SetCellData(rowKey, "gcFromID", assoc.ID);
                                            result = gs.SetCellData(rowKey, "gcToType", assoc.UnitIDType.Description);
                                            result = gs.SetCellData(rowKey, "gcToID", assoc.ID2);
                                            result = gs.SetCellData(rowKey, "gcParLineNo", assoc.ParallelLineNumber);
                                            result = gs.SetCellData(rowKey, "gcDescription", assoc.UnitDesc);
                                            result = gs.SetCellData(rowKey, "gcExpired", assoc.ExpireDate);
                                            result = gs.SetCellData(rowKey, "gcQualifier", assoc.AddressQualifier);
                                            result = gs.SetCellData(rowKey, "gcAssetsKey", assoc.AssetKey);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return (result);
        }

        public Result OnAssocAssetsAdd()
        {
            // Opens the associated-asset picker with m_AssetCode; the selection comes back through
            // OnAssetPopupClose.
            return CallChildApplet("Welririx.AssetManagement.AssocAssetPopupApplet", OnAssetPopupClose, m_AssetCode);
        }

        // Call back method from Add Assoc popup
        public Result OnAssetPopupClose(params object[] key)
        {
            Result result = Result.Success;

            // The popup may return a GridState of selected rows or a single int key; an int of 1
            // or below is ignored.
            ArrayList arrAssets = new ArrayList();
            if (key != null && key.Length > 0)
            {
                object param = key[0];
                if (param is GridState)
                {
                    arrAssets = GetSelectedKeys((GridState)param);
                }
                else if (param is int && (int)param > 1)
                {
                    arrAssets.Add((int)param);
                }
            }

            // Linking happens only when the viewer holds a current asset above 1 and a link
            // property name in m_AssetType.
            if (arrAssets != null && arrAssets.Count > 0 && m_AssetKey > 1 && m_AssetType.Length > 0)
            {
                foreach (int AssetKey in arrAssets)
                {
                    // Each selected asset is loaded generically first to learn its type code, then
                    // reloaded as its type-specific component, which is the one that carries the
                    // link property.
                    IAsset asset = (IAsset)NewComponent("Welririx.AssetManagement.Asset");
                    asset.AssetKey = AssetKey;
                    result = asset.LoadByKey();
                    if (!result.IsNoDataFound)
                    {
                        string moniker = BaseClassUtil.GetAssetMonikerFromTypeCode(asset.AssetType.AssetType);
                        IComponent comp = NewComponent(moniker);
                        if (comp != null)
                        {
                            comp.SetProperty(m_COMPKEY, asset.AssetKey);
                            result = comp.LoadByKey();
                            if (!result.IsNoDataFound)
                            {
                                result += comp.BeginTransaction();
                                // Points the selected asset at the viewer's asset. For example,
                                // with viewer asset 42 and selected asset 77, asset 77's
                                // m_AssetType + ".AssetKey" property becomes 42.
                                comp.SetProperty(m_AssetType + ".AssetKey", this.m_AssetKey);
                                // update
                                result = comp.Update();
                                // Each asset is committed or rolled back in its own transaction,
                                // so a later failure does not undo links that were already
                                // committed.
                                if (result.IsSuccess)
                                {
                                    result += comp.CommitTransaction();
                                }
                                else
                                {
                                    result += comp.RollBackTransaction();
                                }
                            }
                        }
                    }
                }
            }
            // Whether the grid is reloaded depends on the result left by the last asset processed.
            if (result.IsSuccess)
            {
                result = OnLoadAssocAssetGrid();
            }
            return result;
        }

        /// <summary>
        /// Unlinks rather than deletes: each deleted key's link property is reset to 1, the
        /// "no asset" key.
        /// </summary>
        public Result OnAssocAssetsDel()
        {
            Result result = Result.Success;

            // The grid that raised the event is read through VContext.SourceID. Its DeletedKeys
            // are the AssetKey row keys written by OnLoadAssocAssetGrid.
            object gridVal = this.GetControlValue(this.VContext.SourceID);
            if (gridVal is GridState)
            {
                ArrayList arrDelKeys = ((GridState)gridVal).DeletedKeys;
                foreach (object oDelKey in arrDelKeys)
                {
                    // Each deleted key must be a boxed int; the cast throws on any other type.
                    int key = (int)oDelKey;
                    IAsset asset = (IAsset)NewComponent("Welririx.AssetManagement.Asset");
                    asset.AssetKey = key;
                    result = asset.LoadByKey();
                    if (!result.IsNoDataFound)
                    {
                        // The type-specific component is needed because the link property lives
                        // there and not on the generic asset.
                        string moniker = BaseClassUtil.GetAssetMonikerFromTypeCode(asset.AssetType.AssetType);
                        IComponent comp = NewComponent(moniker);
                        if (comp != null)
                        {
                            comp.SetProperty(m_COMPKEY, asset.AssetKey);
                            // The link is reset and updated only when this component loads with
                            // data.
                            result = comp.LoadByKey();
                            if (result.IsSuccess && !result.IsNoDataFound)
                            {
                                comp.SetProperty(m_AssetType + ".AssetKey", 1);
                                // update
                                result = comp.BeginTransaction();
                                result = comp.Update();
                                if (result.IsSuccess)
                                {
                                    result = comp.CommitTransaction();
                                }
                                else
                                {
                                    result = comp.RollBackTransaction();
                                }
                            }
                        }
                    }
                }
            }
            // The grid is not reloaded here, so the client-side grid state stays as the user left
            // it.
            return (result);
        }

        /// <summary>
        /// Fills the tab named by keys[0] with the asset log control, locks the grid for users
        /// without edit rights, and then loads the log rows.
        /// </summary>
        public Result Rule_swpAssetLog(params object[] keys)
        {
            Result result = Result.Success;
            result = FillTab(this.VContext.SourceID, (string)keys[0], this.PagePath + appletPath + "InfoViewer_AssetLog.ascx");
            if (result.IsSuccess)
            {
                Welririx.UI.Web.Controls.Grid grid = (Welririx.UI.Web.Controls.Grid)this.FindControl("gAssetLogs");
                if (grid != null)
                {
                    if (m_HasEditRights == false)
                    {
                        grid.CanAdd = false;
                        grid.CanEdit = false;
                        grid.CanDelete = false;
                    }
                }
                result = OnLoadAssetLogGrid();
            }
            return (result);
        }

        /// <summary>
        /// Loads the logs whose m_COMPKEY property equals m_AssetKey, one row each keyed by
        /// AssetLogKey, which OnAssetLogsEdit and OnAssetLogsDelete read back. Unlike the
        /// associated-asset loader, this one has no m_AssetType guard.
        /// </summary>
        protected Result OnLoadAssetLogGrid()
        {
            Result result = Result.Success;
            DataTable AssetLogTable = new DataTable();

            IAssetLogCollection oAssetLogs = (IAssetLogCollection)NewComponent("Welririx.AssetManagement.AssetLogCollection");
            if (oAssetLogs != null)
            {
                Welririx.UI.Web.Controls.Grid grid = (Welririx.UI.Web.Controls.Grid)FindControl("gAssetLogs");
                if (grid != null)
                {
                    oAssetLogs.SetProperty(m_COMPKEY, m_AssetKey);
                    result += oAssetLogs.Load();
                    if (oAssetLogs.Count > 0)
                    {
                        foreach (IAssetLog log in oAssetLogs)
                        {
                            string rowKey = "";
                            rowKey = grid.AddRow(log.AssetLogKey);
                            if (rowKey != null && rowKey.Length > 0)
                            {
                                result = grid.SetCellData(rowKey, "gcAssetLogType", log.LogType.Code);
                                result = grid.SetCellData(rowKey, "gcAssetLogDesc", log.LogType.Description);
                                result = grid.SetCellData(rowKey, "gcAssetLogDate", log.LogFromDateTime);
                                result = grid.SetCellData(rowKey, "gcToDate", log.LogToDateTime);
                                result = grid.SetCellData(rowKey, "gcLogBy", log.LogBy);
                                result = grid.SetCellData(rowKey, "gcComment", log.Comments);
                            }
                        }
                    }
                }
                else
                {
                    // Without a grid control on the page, the posted GridState is cleared and
                    // refilled the same way as for associated assets.
                    string gdn = this.GetDecoratedName("gAssetLogs");
                    if (gdn != null)
                    {
                        GridState gs = (GridState)GetControlValue(gdn);
                        if (gs != null)
                        {
                            gs.ClearData();
                            oAssetLogs.SetProperty(m_COMPKEY, m_AssetKey);
                            result += oAssetLogs.Load();
                            if (oAssetLogs.Count > 0)
                            {
                                foreach (IAssetLog log in oAssetLogs)
                                {
                                    string rowKey = "";
                                    rowKey = gs.AddRow((object)log.AssetLogKey);
                                    if (rowKey != null && rowKey.Length > 0)
                                    {
                                        result = gs.SetCellData(rowKey, "gcAssetLogType", log.LogType.Code);
                                        result = gs.SetCellData(rowKey, "gcAssetLogDesc", log.LogType.Description);
                                        result = gs.SetCellData(rowKey, "gcAssetLogDate", log.LogFromDateTime);
                                        result = gs.SetCellData(rowKey, "gcToDate", log.LogToDateTime);
                                        result = gs.SetCellData(rowKey, "gcLogBy", log.LogBy);
                                        result = gs.SetCellData(rowKey, "gcComment", log.Comments);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return (result);
        }

        /// <summary>
        /// Reuses the log component registered in SetDefaultValues and stamps it with the current
        /// asset's key before opening the entry popup. Both CompList entries must already exist,
        /// because they are dereferenced without a null check.
        /// </summary>
        public Result OnAssetLogsAdd()
        {
            IAsset asset = (IAsset)CompList.GetByID(BO_Asset);
            IAssetLog oAssetLog = (IAssetLog)CompList.GetByID(bo_LogEntry);
            oAssetLog.AssetKey.AssetKey = asset.AssetKey;

            return CallChildApplet("Welririx.AssetManagement.AssetLogEntryApplet", OnAssetLogsPopupClose, oAssetLog);
        }

        /// <summary>
        /// The popup's arguments are ignored; closing it simply reloads the log grid.
        /// </summary>
        public Result OnAssetLogsPopupClose(params object[] key)
        {
            Result result = Result.Success;
            result = OnLoadAssetLogGrid();
            return result;
        }

        /// <summary>
        /// Deletes the log named by the first deleted row of the gAssetLogs grid. The grid state
        /// must exist and hold at least one deleted key.
        /// </summary>
        public Result OnAssetLogsDelete(params object[] Keys)
        {
            Result result = Result.Success;
            IAssetLog log = (IAssetLog)ServerApplication.NewComponent("Welririx.AssetManagement.AssetLog", null, CurrentUser);
            int key = 0;

            string gridControlName = GetDecoratedName("gAssetLogs");
            GridState gridState = this.GetControlValue(gridControlName) as GridState;

            // Only DeletedKeys[0] is handled; any further deleted rows in the same postback are
            // not deleted here.
            key = int.Parse(gridState.DeletedKeys[0].ToString());
            log.AssetLogKey = key;
            result = log.LoadByKey();
            // The no-data case is detected by comparing the result's Code with NoDataFound.Code.
            if (result.IsSuccess && result.Code != Result.NoDataFound.Code)
            {
                // The same transaction name, "DeleteLog", is used for begin, commit and rollback,
                // so they must stay in step.
                result = log.GetProvider().BeginTransaction("DeleteLog");
                if (result.IsSuccess)
                {
                    result = log.Delete();
                }
                // If beginning the transaction failed, Delete is skipped and the rollback branch
                // runs.
                if (result.IsSuccess)
                {
                    result += log.GetProvider().Commit("DeleteLog");
                    if (result.IsSuccess)
                    {
                        // The false argument is ignored by ReloadLogCollection.
                        result += ReloadLogCollection(false);
                    }
                }
                else
                {
                    result += log.GetProvider().Rollback("DeleteLog");
                }
            }
            return result;
        }

        // Reloads the log grid after a delete or edit/save.
        public Result ReloadLogCollection(params object[] Val)
        {
            // The arguments are ignored; the params signature lets this serve as a CallChildApplet
            // close callback.
            Result result = Result.Success;
            result = OnLoadAssetLogGrid();
            return result;
        }

        /// <summary>
        /// Keys[0] is the grid row key, an AssetLogKey that must be a boxed int. The log is loaded
        /// before the entry popup opens, and closing the popup reloads the grid.
        /// </summary>
        public Result OnAssetLogsEdit(params object[] Keys)
        {
            Result result = Result.Success;
            if (Keys != null && Keys.Length > 0)
            {
                IAssetLog log = (IAssetLog)ServerApplication.NewComponent("Welririx.AssetManagement.AssetLog", null, CurrentUser);
                log.AssetLogKey = (int)Keys[0];
                result = log.LoadByKey();
                if (result.IsSuccess)
                {
                    result = CallChildApplet("Welririx.AssetManagement.AssetLogEntryApplet", ReloadLogCollection, log);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the value of the cell whose column Bind equals sBind in the single added row
        /// (flag 1) or the single updated row (any other flag). For example, flag 2 with one
        /// updated row bound to "Asset.ID" returns that cell's value. The result is "" when no grid
        /// matches, when the row count is not exactly one, or when no column matches.
        /// </summary>
        public object GetGridCellData(string sBind, string sGridName, int nActionFlag)
        {
            object retval = "";
            string sGDN = "";

            if (sGridName != null && sGridName.Length > 0)
            {
                if (sGridName != null)
                {
                    // The grid is found by the suffix of its control-value key, so the caller
                    // passes the undecorated grid name.
                    sGDN = GetGridName(sGridName);
                    if (sGDN.Length > 0)
                    {
                        GridState gridData = this.GetControlValue(sGDN) as GridState;
                        if (gridData != null)
                        {
                            GridState.GridRowCollection gridRows = null;
                            if (nActionFlag == 1)
                            {
                                gridRows = gridData.AddedRows;
                            }
                            else
                            {
                                gridRows = gridData.UpdatedRows;
                            }
                            if (gridRows.Count == 1)
                            {
                                foreach (GridState.GridCell cell in gridRows[0].Cells)
                                {
                                    // The column must have an ID, and its Bind must equal sBind
                                    // under a case-sensitive comparison.
                                    if (cell.Column.ID != null && cell.Column.Bind.CompareTo(sBind) == 0)
                                    {
                                        retval = cell.Value;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns the first control-value key that ends with sName, or "" if none does. For
        /// example, "ctl00_gAssetLogs" matches "gAssetLogs". If several keys match, the
        /// dictionary's enumeration order decides which one is returned.
        /// </summary>
        private string GetGridName(string sName)
        {
            string result = "";
            string key = "";

            IDictionaryEnumerator ide = VContext.ControlValues.GetEnumerator();
            if (ide != null)
            {
                while (ide.MoveNext())
                {
                    key = ide.Key.ToString();
                    if (key.EndsWith(sName))
                    {
                        result = key;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Collects one int key per selected row from the first cell whose column Bind ends with
        /// m_COMPKEY. Rows without such a cell add nothing, and a value that is not numeric makes
        /// int.Parse throw.
        /// </summary>
        public ArrayList GetSelectedKeys(GridState Grid)
        {
            ArrayList arrKeys = new ArrayList(); ;

            if (Grid.SelectedRows.Count > 0)
            {
                foreach (GridState.GridRow row in Grid.SelectedRows)
                {
                    foreach (GridState.GridCell cell in row.Cells)
                    {
                        if (cell.Column.ID != null && cell.Column.Bind.EndsWith(m_COMPKEY))
                        {
                            arrKeys.Add(int.Parse(cell.Value.ToString()));
                            break;
                        }
                    }
                }
            }
            return arrKeys;
        }

        /// <summary>
        /// Opens another asset viewer as a child for an int key, with no close callback. Parameters
        /// of any other type do nothing and return Success.
        /// </summary>
        public Result OpenAssetInfoviewer(object param)
        {
            Result r = Result.Success;

            if (param is int)
            {
                r += CallChildApplet("Welririx.AssetManagement.AssetInfoViewerApplet", null, param, true);
            }

            return r;
        }

        /// <summary>
        /// Adds one item per UOM node found under the measure type's UNITSOFMEASURE element in the
        /// cached configuration, using the localized name as the text and the value attribute as
        /// the value. Nodes whose localized name is empty are skipped.
        /// </summary>
        protected Result LoadUOMDropDownBox(string ControlID, string MeasureType)
        {
            Result result = Result.Success;

            DropDownBox ddb = (DropDownBox)FindControl(ControlID);
            if (ddb != null && this.m_UOMConfig != null)
            {
                //Load UOM Config data
                XmlDocument docXML = new XmlDocument();
                // A null resolver stops the parser from fetching any external resources referenced
                // by the cached XML.
                docXML.XmlResolver = null;
                docXML.LoadXml(this.m_UOMConfig);
                // MeasureType goes straight into the XPath expression, so it must be a valid
                // element name. For example, "Length" selects //Length/UNITSOFMEASURE/UOM.
                string xPath = "//"+MeasureType+"/UNITSOFMEASURE/UOM";
                XmlNodeList matchedNodes = docXML.SelectNodes(xPath);
                foreach (XmlNode xNode in matchedNodes)
                {
                    // Every matched node must have name and value attributes; a missing one causes
                    // a null dereference.
                    string localizedUOMName = AssetUnitsOfMeasure.GetLocalizedUOMName(MeasureType, xNode.Attributes["name"].Value);

                    if (localizedUOMName != "")
                    {
                        string uomValue = xNode.Attributes["value"].Value;
                        ddb.Items.Add(new DropDownItem(localizedUOMName, uomValue, ""));
                    }
                }

                // A blank-text item with the value "None" is appended last and made the default,
                // so the box starts with no unit chosen.
                ddb.Items.Add(new DropDownItem("", "None", ""));
                ddb.DefaultValue = "None";
            }
            return result;
        }

        /// <summary>
        /// Reads the unit-of-measure configuration file under ServerApplication.Path and keeps its
        /// outer XML as a string in m_UOMConfig.
        /// </summary>
        private Result LoadUOMXMLDocument()
        {
            Result result = Result.Success;
            XmlDocument docXML = null;

            result = XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + CONFIGFILENAME, ref docXML);

            // docXML is read whatever the load returned, so this line relies on the load having
            // filled it.
            this.m_UOMConfig = docXML.OuterXml;

            return result;
        }

        public Result Rule_swpRiskManagement(params object[] keys)
        {
            Result result = Result.Success;
            // This control comes from the AssetManagementApplet folder rather than appletPath, and
            // no grid is set up or loaded here.
            result = FillTab(this.VContext.SourceID, (string)keys[0], this.PagePath + "/../AssetManagementApplet/InfoViewer_RiskManagement.ascx");
            return (result);
        }

        /// <summary>
        /// Unlike the other tab rules, this one applies the edit-rights lock even when FillTab
        /// fails, and it does not load any grid rows.
        /// </summary>
        public Result Rule_swpPerfIndicators(params object[] keys)
        {
            Result result = Result.Success;
            result = FillTab(this.VContext.SourceID, (string)keys[0], this.PagePath + appletPath + "InfoViewer_PerfInds.ascx");

            Welririx.UI.Web.Controls.Grid grid = (Welririx.UI.Web.Controls.Grid)this.FindControl("gPerfInds");
            if (grid != null)
            {
                if (m_HasEditRights == false)
                {
                    grid.CanAdd = false;
                    grid.CanEdit = false;
                    grid.CanDelete = false;
                }
            }
            return (result);
        }

        /// <summary>
        /// Opens the setup popup only when a current asset above 1 is loaded; closing it calls
        /// OnPerfIndsLoadGrid.
        /// </summary>
        public Result OnPerfIndsAdd()
        {
            Result result = Result.Success;

            if (m_AssetKey > 1)
            {
                result = CallChildApplet("Welririx.AssetManagement.AddPerfIndsSetupApplet", OnPerfIndsLoadGrid, m_AssetKey);
            }

            return (result);
        }

        /// <summary>
        /// The guard checks the current asset, but the popup receives the indicator's key
        /// PerfIndKey rather than the asset key.
        /// </summary>
        public Result OnPerfIndsUpd(int PerfIndKey)
        {
            Result result = Result.Success;

            if (m_AssetKey > 1)
            {
                result = CallChildApplet("Welririx.AssetManagement.UpdatePerfIndsSetupApplet", OnPerfIndsLoadGrid, PerfIndKey);
            }
            return (result);
        }
    } // AssetInfoViewerApplet
}
