using System;
using System.Web.UI.WebControls;
using System.Web;

using Welririx.Web;
using Welririx.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Rule;
using Welririx.API;
using Welririx.Util;
using Welririx.BatchProcessing;
using Welririx.AssetManagement;
using Welririx.AddressApplet;
using Welririx.Search;

namespace Welririx.AssetManagement
{
    public class AssetConditionIndexInfoApplet : SearchApplet
    {
        /// <summary>
        /// Virtual Applet. DO NOT CHANGE.
        /// </summary>
        protected override string PageUrl
        {
            get
            {
                return PagePath + "/../AssetManagementApplet/Inspections/AssetConditionIndexLookup.ascx"; // ascx server page
            }
        }

        /// <summary>
        /// Allow inherited class to load customized "property" from saved _info file.
        /// </summary>
        /// <returns></returns>
        protected override Result RetrieveStateSettings()
        {
            Result _myResult = base.RetrieveStateSettings(); //perform load default property
            return _myResult;
        }

        /// <summary>
        /// Save customized variables in the _info file.
        /// </summary>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final); //perform save default property
        }

        /// <summary>
        /// Clean up  customized variables in the _info file.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            // Both keys are set only through the InitView overloads and must be cleared here, or
            // the next lookup would inherit the last asset type and selection mode.
            ClearStateValue("ASSETTYPE"); 
            ClearStateValue("MULTISELECT");
        }

        /// <summary>
        /// This InitView function overloads the one in the base class so we can set the 
        /// setRestriction to Asset Type.
        /// </summary>
        /// <param name="iAssetType"></param>
        public Result InitView(int iAssetType)
        {
            // The asset type is kept in state because PerformSearch runs on a later postback and
            // reads it from there.
            SaveStateValue("ASSETTYPE", iAssetType);
            // The single-argument overload leaves MULTISELECT unset, so the grid keeps its default
            // selection mode.
            return InitView(true, true, PageUrl);           
        }

        public Result InitView(int iAssetType, bool multiSelect)
        {
            SaveStateValue("ASSETTYPE", iAssetType);
            SaveStateValue("MULTISELECT", multiSelect);
            return InitView(true, true, PageUrl);
        }

        protected override Result InitialLoad()
        {
            Result _myResult = base.InitialLoad();
            
            // The check for null keeps the cast from failing when the applet was opened without a
            // multi-select choice.
            if (GetStateValue("MULTISELECT") != null)
            {
                bool multiSelect = (bool)GetStateValue("MULTISELECT");
                String gridName = GetGridName();
                // Selection mode is applied after base.InitialLoad, which comes first so the grid
                // control can be found.
                Grid assetGrid = (Grid)this.FindControl(gridName);
                if (assetGrid != null)
                {
                    assetGrid.MultiSelect = multiSelect;
                }
            }
            
            return _myResult;
        }
        

        /// <summary>
        /// This function is called when Search button is pressed.
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="substitute"></param>
        /// <returns>A Welririx.Core.Result object. If Result.Success, then searching is accepted and full range search is performed.
        ///			 If Result.Fail, then searching is aborted.
        /// </returns>
        protected override Result PerformSearch(DBOperativeCollection wheres, bool substitute)
        {
            Result _result = Result.Success;

            // The cast throws if ASSETTYPE was never saved, so the applet must be opened through
            // one of the InitView(int ...) overloads.
            int _assetType = (int)GetStateValue("ASSETTYPE");

            if (wheres == null)
            {
                // A new collection is created when the caller gives none, so the asset type
                // restriction is always applied.
                wheres = new DBOperativeCollection();
            }

            // Set default search criteria : Asset Type
            wheres.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionIndex.AssetType.AssetType", _assetType));

            _result = base.PerformSearch(wheres, substitute);

            return _result;
        }
    }
}
