/*
 * Loads one inspection condition index record into a browser detail view. SetDefaultValues
 * registers the AssetInspectionIndex component in CompList under the ID that InitViewEx later
 * fetches, so that registration has to happen first. InitViewEx turns the incoming key into an int
 * and loads the component by that key. It then sets PrimaryKey from the outcome and hands over to
 * the base InitViewEx.
 */
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Rules;
using Welririx.UI.Web.Events;

using Welririx.Core;
using Welririx.Core.Security;
using Welririx.Core.Resources;
using Welririx.Core.Business;
using Welririx.Core.SearchRule;
using Welririx.Core.ServerApplication;
using Welririx.Core.Configuration;

namespace Welririx.AssetManagement
{
    public class AssetCondInspTypeIndexDetailApplet : BrowserDetailApplet
    {
        #region Protected Members
        int conIndexKey = 0;
        #endregion
        #region Properties
        #region PageUrl
        protected override string PageUrl
        {
            get
            {
                return PagePath + "/../AssetManagementApplet/Inspections/AssetCondInspTypeIndexDetail.ascx";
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

            // The second argument is the lookup ID. InitViewEx casts the component found under
            // "AssetInspectionIndex" to IAssetInspectionIndex, so both strings must stay in step.
            CompList.Add("Welririx.AssetManagement.AssetInspectionIndex", "AssetInspectionIndex");

            return res;
        }
        #endregion
        #region RetrieveStateSettings
        protected override Result RetrieveStateSettings()
        {

            Result res = base.RetrieveStateSettings();

            return res;
        }
        #endregion

        #region SaveStateSettings
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
        }
        #endregion
        #region CleanUp
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
        }
        #endregion

        public override Result InitViewEx(object key, string id)
        {
            Result res = Result.Success;

            // A null key skips the load entirely and goes straight to the base InitViewEx, leaving
            // PrimaryKey as the base class has it.
            if (key != null)
            {
                // Accepts a numeric string or a boxed int; for example "42" becomes 42, while a
                // non-numeric string makes int.Parse throw.
                if (key is string)
                    conIndexKey = int.Parse((string)key);
                else if (key is int)
                    conIndexKey = (int)key;
                else
                {
                    OpenMessageBox("Check the key's type.");
                    res = Result.NoDataFound;
                    // Returns before base.InitViewEx, so the view is not initialised for an
                    // unsupported key type.
                    return res;
                }

                IAssetInspectionIndex cond = (IAssetInspectionIndex)CompList.GetByID("AssetInspectionIndex");
                // Clear runs first so no value from an earlier record stays on the component
                // before the key is set and loaded.
                res = cond.Clear();
                if (res.IsSuccess)
                {
                    cond.InspectionIndexKey = conIndexKey;
                    res = cond.LoadByKey();
                }
                // A lookup that succeeds but finds nothing counts as a failure here: key 42 with
                // no matching record gives PrimaryKey 1, the fallback value.
                if (res.IsSuccess && !res.IsNoDataFound)
                    PrimaryKey = conIndexKey;
                else
                    PrimaryKey = 1;
            }

            res = base.InitViewEx(key, id);
            return res;
        }

        #region OnValidate
        public override Result OnValidate()
        {
            Result res = Result.Success;
            return res;
        }

        #endregion
        #endregion

    }
}
