using System;
using System.Web;
using System.Web.UI;
using Welririx.AssetManagement;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Common.Exceptions;
using Welririx.Core.Criteria;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core.Utility;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Applet that shows and maintains the contacts of an asset.
    /// </summary>
	public class AssetContactsApplet : ChildVisualApplet
	{
        protected int m_AssetKey = 1;
        protected bool m_HasEditRights = true;

        protected const string m_CNTCT = "AssetContacts";

        #region State Methods
        /// <summary>
        /// Retrieve the state settings for the current applet.
        /// </summary>
        /// <returns>Result object indicating success</returns>
        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();
            // The key is only in state when SaveStateSettings ran on an earlier request; the cast
            // throws if the value is absent or not an int.
            m_AssetKey = (int)GetStateValue("_AssetKey");
            return result;
        }

        /// <summary>
        /// Save the state settings for the current applet and all the child controls
        /// that are applets.
        /// </summary>
        /// <param name="final">Indicate if this is the last save state call.
        ///					   This is always true in an applet.
        /// </param>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
            SaveStateValue("_AssetKey", m_AssetKey);
        }

        /// <summary>
        /// Cleaup state settings and all the childcontrols that are Applets.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue("_AssetKey");
            // The edit rights flag is written straight to state in InitView rather than in
            // SaveStateSettings, so it is cleared here alongside the key.
            ClearStateValue("_HasEditRights");
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Set the default values of the controls that have no explicit settings in
        /// the file. Typically this means initializing the components, getting data 
        /// like access rights, etc. that will be used by the controls.
        /// </summary>
        /// <returns>Result object indicating success</returns>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;
            try
            {
                // Let the base applet set the default values for reserved controls.
                result = base.SetDefaultValues();
                if (CompList != null)
                {
                    // Clearing first keeps the list at a single contact collection under m_CNTCT,
                    // since SetDefaultValues may run again on the same applet.
                    CompList.Clear();
                }
                // Create the contact collection
                CompList.Add(NewComponent("Welririx.AssetManagement.AssetContactCollection",  Context.CurrentUser), m_CNTCT);
            }
            catch (Exception ex)
            {
                // On failure the error box is shown and the base result is still returned, so
                // callers may see success.
                OpenErrorBox(ex);
            }
            return result;
        }

        /// <summary>
        /// Stores the rights before delegating, because the one-argument InitView saves
        /// m_HasEditRights to state and otherwise keeps the field default of true.
        /// </summary>
        public Result InitView(Object AssetKey, bool HasEditRights)
        {
            m_HasEditRights = HasEditRights;
            return InitView(AssetKey);
        }
        /// <summary>
        /// Open the window for the given asset.
        /// </summary>
        /// <param name="AssetKey">Asset key</param>
        /// <returns>Result object indicating success</returns>
        public override Result InitView(Object AssetKey)
        {
            Result result = Result.Success;
            m_AssetKey = Converter.CastToInt(AssetKey);
            result = OpenWindow(PagePath + "/AssetContactsPage.aspx", 800, 586);
            // Saved after OpenWindow because InitialLoad of the opened page reads this flag from
            // state; without it the cast there fails.
            SaveStateValue("_HasEditRights", m_HasEditRights);
            return result;
        }

        /// <summary>
        /// Called to load the initial values in the web page. This is typically
        /// where you should load the data into components.
        /// </summary>
        /// <returns>Result object indicating success</returns>
        protected override Result InitialLoad()
        {
            Result result = base.InitialLoad();

            IAssetContactCollection aACol = (IAssetContactCollection)CompList.GetByID(m_CNTCT);
            if (aACol != null)
            {
                // The collection must know its asset before Load, otherwise it loads contacts for
                // the default key of 1.
                aACol.Asset = m_AssetKey;
                result += aACol.Load();
            }

            Grid gConta = (Grid)FindControl("gContact");
            // The grid stays fully editable unless the flag is false; when the grid is not found,
            // no restriction is applied.
            if (gConta != null && !(bool)GetStateValue("_HasEditRights"))
            {
                gConta.CanAdd = false;
                gConta.CanEdit = false;
                gConta.CanDelete = false;
            }
            return result;
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Calling the contact applet
        /// </summary>
        public Result OnContactAdd()
        {
            Result result = Result.Success;
            // Only the asset key is passed, so the child form starts a new contact;
            // OnContactLoadGrid runs when it closes.
            result = CallChildApplet("Welririx.AssetManagement.AssetContactApplet", new EventDelegate(OnContactLoadGrid), new object[] { m_AssetKey });
            return result;
        }

        public Result OnContactUpd(int CntctKey)
        {
            Result result = Result.Success;
            // Passing the contact key as a second argument opens that contact instead of a new
            // one.
            result = CallChildApplet("Welririx.AssetManagement.AssetContactApplet", new EventDelegate(OnContactLoadGrid), new object[] { m_AssetKey, CntctKey });
            return result;
        }

        /// <summary>
        /// The call back method for the contact applet
        /// </summary>
        public Result OnContactLoadGrid(params object[] val)
        {
            Result result = Result.Success;
            GridState gConta = (GridState)GetControlValueContaining("gContact");
            if (gConta != null)
	        {
                IAssetContactCollection aACol = (IAssetContactCollection)CompList.GetByID(m_CNTCT);
                if (aACol != null)
	            {
                    // The collection is reloaded before the grid refresh so the grid shows rows
                    // added or changed in the child form.
                    result = aACol.Load();
                    result += gConta.Refresh(true);
	            }
	        }
            return result;
        }

        #endregion
 
    }

}
