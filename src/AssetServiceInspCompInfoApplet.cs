/*
 * Shows the component types of one inspection type in a grid on a browser detail view. InitViewEx
 * converts the key, loads the inspection type component and sets PrimaryKey from the outcome.
 * InitialLoad then points every grid column at the component type moniker before the base load
 * runs. When m_IsSystemAssetType is false, the type column opens a component type popup, and the
 * chosen value is written back into the grid's editor row.
 */
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

using Welririx.Core;
using Welririx.Core.Configuration;
using Welririx.Core.Business;
using Welririx.Core.ServerApplication;
using Welririx.Core.Resources;
using Welririx.Core.SearchRule;
using Welririx.Core.Security;

using System.Web.UI.WebControls;
using System.Web.UI;

namespace Welririx.AssetManagement
{
    public class AssetServiceInspCompInfoApplet: BrowserDetailApplet
    {
        #region Protected Member
        /// <summary>
        /// Defaults to true, which keeps the type column's popup switched off; a subclass returns
        /// false to turn it on.
        /// </summary>
        protected virtual bool m_IsSystemAssetType
        { get { return true; } }

        protected virtual string m_APPLETPATH
        { get { return "/../AssetManagementApplet/"; } }

        protected const string m_CL_SERVINSPTYPE = "InspType";
        protected virtual string m_MON_SERVTYPES
        { get { return ""; } }
        #endregion

        #region Private Member
        /// <summary>
        /// Kept across requests by the state methods, so later handlers still know which inspection
        /// type is shown.
        /// </summary>
        int inspTypeKey = 0;
        #endregion

        #region Properties
        #region PageUrl
        protected override string PageUrl
        {
            get
            {
                return PagePath + m_APPLETPATH + "Inspections/AssetServiceInspCompInfo.ascx";
            }
        }
        #endregion
        #endregion

        #region Applet Methods
        #region SetDefaultValues
        /// <summary>This method initializes some of the applet's variables.</summary>
        /// <returns>A Result object containing the result of this method.</returns>
        protected override Result SetDefaultValues()
        {
            Result res = base.SetDefaultValues();

            return res;
        }
        #endregion
        #region RetrieveStateSettings
        protected override Result RetrieveStateSettings()
        {

            Result res = base.RetrieveStateSettings();

            //Get state settings
            inspTypeKey = (int)GetStateValue("inspTypeKey");

            return res;
        }
        #endregion

        #region SaveStateSettings
        protected override void SaveStateSettings(bool final)
        {
            //Save the current state settings.
            this.SaveStateValue("inspTypeKey", inspTypeKey);
            base.SaveStateSettings(final);
        }
        #endregion
        #region CleanUp
        protected override void CleanUpStateSettings()
        {
            this.ClearStateValue("inspTypeKey");
            base.CleanUpStateSettings();
        }
        #endregion

        public override Result InitViewEx(object key, string id)
        {
            Result res = Result.Success;

            if (key != null)
            {
                // Accepts a numeric string or a boxed int, so "7" becomes 7. A non-numeric string
                // makes int.Parse throw, and any other type shows a message and returns
                // NoDataFound without running the base InitViewEx.
                if (key is string)
                    inspTypeKey = int.Parse((string)key);
                else if (key is int)
                    inspTypeKey = (int)key;
                else
                {
                    OpenMessageBox("Check the key's type.");
                    res = Result.NoDataFound;
                    return res;
                }

                IComponent comp = this.CompList.GetByID(m_CL_SERVINSPTYPE);
                res = comp.Clear();
                if (res.IsSuccess)
                {
                    comp.SetProperty("InspectionTypeKey", inspTypeKey);
                    res = comp.LoadByKey();
                }
                // A success that finds no data falls back to PrimaryKey 1, the same as a failed
                // load.
                if (res.IsSuccess && !res.IsNoDataFound)
                    PrimaryKey = inspTypeKey;
                else
                    PrimaryKey = 1;
            }

            res = base.InitViewEx(key, id);
            return res;
        }

        protected override Result InitialLoad()
        {
            Result res = Result.Success;

            // The column settings are applied before base.InitialLoad, so they are already set
            // when the base load runs.
            Grid assetGrid = this.FindControl("InspCompTypeGrid") as Grid;
            if (assetGrid != null)
            {
                foreach (GridColumn col in assetGrid.Columns)
                {
                    col.Moniker = m_MON_SERVTYPES;

                    // Only the gridConType column gets the popup rule, and only when
                    // m_IsSystemAssetType is false.
                    if (col.ID == "gridConType" && !m_IsSystemAssetType)
                    {
                        col.PopupRule = "OpenComponentTypePopup";
                    }
                }
            }

            res = base.InitialLoad();

            return res;
        }

        #region OnValidate
        public override Result OnValidate()
        {

            Result res = Result.Success;

            return res;
        }

        #endregion

        #region OpenComponentTypePopup
        public Result OpenComponentTypePopup()
        {
            Result res = Result.Success;

            // The ID of the control that raised the event is forwarded to the popup together with
            // the asset type.
            string StID = (string)base.GetControlValue(VContext.SourceID);

            IComponent compInspType = this.CompList.GetByID(m_CL_SERVINSPTYPE);
            // The asset type comes from the inspection type loaded in InitViewEx, and its
            // AssetType value is passed as the popup's first argument.
            IAssetType assetType = (IAssetType)compInspType.GetProperty("AssetType");

            //open the service type selection dialog
            res = base.CallChildApplet("Welririx.AssetManagement.AgencyDefined.AgencyComponentTypePopupApplet",
                                       new EventDelegate(OnComponentTypePopupClosed), assetType.AssetType, StID);

            return res;
        }

        #endregion

        #region OnComponentTypePopupClosed
        /// <summary>
        /// Handles the cancel and done events from the component type popup.
        /// </summary>
        /// <param name="val">An unknown number of parameters.</param>
        public Result OnComponentTypePopupClosed(params object[] val)
        {
            Result res = Result.Success;

            // A null or empty result leaves the grid unchanged. Otherwise val[0] goes into the
            // gridConType cell of the "_EDITOR_RECORD_" row.
            if (val != null && val.Length > 0)
            {
                string gridName = this.GetDecoratedName("InspCompTypeGrid");
                GridState gGrid = (GridState)GetControlValue(gridName);

                //add the new added type to grid
                gGrid.SetCellValue("_EDITOR_RECORD_", gGrid.Columns["gridConType"], val[0].ToString());
            }

            return res;
        }

        #endregion

        #endregion
    }
}
