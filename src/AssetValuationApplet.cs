using Welririx.AssetManagement.AssetValuation;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.UiHint;
using System;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Applet class for the Asset Valuation applet.
    /// Is a ChildVisualApplet which is intended to be used as a child applet
    /// instead of being accessed directly from the desktop.  To accomplish this
    /// easily, the InitView method can be called directly rather than
    /// via CallChildApplet.  See InitView method for details.
    /// </summary>
    public class AssetValuationApplet : ChildVisualApplet
    {
        #region Members

        /// <summary>
        /// Both stay at 1 until InitView or RetrieveStateSettings sets the real values.
        /// </summary>
        protected int m_AssetKey = 1;
        protected int m_AssetType = 1;
        private const string m_ASSETKEY = "_AssetKey";
        private const string m_ASSETTYPE = "_AssetType";
        /// <summary>
        /// Hides the base constant; written in InitView and read in InitialLoad, but not saved with
        /// the other settings.
        /// </summary>
        private new const string m_HASEDITRIGHTS = "_HasEditRights";
        protected bool m_HasEditRights = true;

        protected const string m_VALUATION = "AssetValuations";

        #endregion

        #region State Management Methods

        /// <summary>
        /// Retrieves the settings stored in the state object.
        /// </summary>
        /// <returns></returns>
        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();
            // The unboxing casts need SaveStateSettings to have stored both values first.
            m_AssetKey = (int)GetStateValue(m_ASSETKEY);
            m_AssetType = (int)GetStateValue(m_ASSETTYPE);
            return result;
        }

        /// <summary>
        /// Saves the settings to the state object.
        /// </summary>
        /// <param name="final"></param>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
            SaveStateValue(m_ASSETKEY, m_AssetKey);
            SaveStateValue(m_ASSETTYPE, m_AssetType);
        }

        /// <summary>
        /// Clean up references
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue(m_ASSETKEY);
            ClearStateValue(m_ASSETTYPE);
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
                result = (base.SetDefaultValues());
                if (CompList != null)
                {
                    CompList.Clear();
                }
                CompList.Add(NewComponent("Welririx.AssetManagement.AssetValuation.AssetValuationCollection", Context.CurrentUser), m_VALUATION);
            }
            catch (Exception ex)
            {
                OpenErrorBox(ex);
            }

            return result;
        }

        /// <summary>
        /// Opens the applet in the local browser of the client.
        /// @SeeAlso: InitView(object AssetKey, object AssetType,bool HasEditRights)
        /// </summary>
        /// <param name="AssetKey">The AssetKey for the asset this will attach to.</param>
        /// <param name="AssetType">The type of the asset.</param>
        /// <returns></returns>
        public Result InitView(object AssetKey, object AssetType)
        {
            Result result = Result.Success;

            m_AssetKey = Converter.CastToInt(AssetKey);
            m_AssetType = Converter.CastToInt(AssetType);
            result = OpenWindow(PagePath + "/AssetValuationPage.aspx", 800, 586);
            SaveStateValue(m_HASEDITRIGHTS, m_HasEditRights);
            return result;
        }

        public Result InitView(object AssetKey, object AssetType, bool HasEditRights)
        {
            m_HasEditRights = HasEditRights;
            return InitView(AssetKey, AssetType);
        }

        /// <summary>
        /// Populate the collections from the database.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result result = base.InitialLoad();

            IAssetValuationCollection oAssetValuationComponent = (IAssetValuationCollection)CompList.GetByID(m_VALUATION);
            if (oAssetValuationComponent != null)
            {
                oAssetValuationComponent.Asset = m_AssetKey;
                // Unlike the usage area applet, this assignment replaces the base load result
                // instead of adding to it.
                result = oAssetValuationComponent.Load();
            }

            //Ensure the grid allows write operations if and only if the security requirements are met.
            Grid gAreaHist = (Grid)FindControl("gValuations");
            if (gAreaHist != null && !(bool)(GetStateValue(m_HASEDITRIGHTS)))
            {
                gAreaHist.CanAdd = false;
                gAreaHist.CanEdit = false;
                gAreaHist.CanDelete = false;
            }

            return result;
        }

        #endregion

        #region Event handlers

        /// <summary>
        ///  Event handler for when the user selects to add a valuation.
        /// </summary>
        /// <returns></returns>
        public Result OnValuationAdd()
        {
            Result result = Result.Success;
            // The child receives the asset type then the key, and on close the grid is reloaded so
            // new valuations show.
            result = CallChildApplet("Welririx.AssetManagement.AssetValuation.AssetValuationApplet",
                new EventDelegate(OnValuationsLoadGrid), new object[] { m_AssetType, m_AssetKey });
            return result;
        }

        /// <summary>
        /// Event handler for after the Add or Update child comes back to refresh 
        /// the grid's data with what child may have changed.
        /// </summary>
        /// <returns></returns>
        public Result OnValuationsLoadGrid(params object[] val)
        {
            Result result = Result.Success;
            // Matched by a partial name because the control's full ID has a prefix from its
            // containing control.
            GridState gsPage = (GridState)GetControlValueContaining("gValuations");
            if (gsPage != null)
            {
                IAssetValuationCollection oAssetValuationComponent = (IAssetValuationCollection)CompList.GetByID(m_VALUATION);
                if (oAssetValuationComponent != null)
                {
                    // The collection keeps the asset key set in InitialLoad, so reloading it picks
                    // up the child's changes for the same asset.
                    result = oAssetValuationComponent.Load();
                    result += gsPage.Refresh(true);
                }
            }
            return result;
        }

        #endregion
    }
}
