/*
 * Loads one observation definition of a service inspection type into a browser detail view.
 * InitViewEx converts the incoming key to an int and loads the InspTypeObs component by
 * ObservationDefinitionKey. It then sets PrimaryKey from the outcome and runs the base InitViewEx.
 * The state and validation overrides add nothing beyond the base behaviour.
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
    public class AssetServiceInspTypeObsDetailApplet : BrowserDetailApplet
    {
        /// <summary>
        /// CompList ID of the observation component that InitViewEx loads.
        /// </summary>
        protected const string m_CL_SERVINSPTYPEOBS = "InspTypeObs";
        /// <summary>
        /// Virtual so a subclass can change the folder under which PageUrl resolves the control.
        /// </summary>
        protected virtual string m_APPLETPATH
        { get { return "/../AssetManagementApplet/"; } }

        #region Private Member Variables
        private int observationKey = 0;
        #endregion

        #region Properties
        #region PageUrl
        protected override string PageUrl
        {
            get
            {
                return PagePath + m_APPLETPATH + "Inspections/AssetServiceInspTypeObsDetail.ascx";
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

            if (key != null)
            {
                // "12" becomes 12 and a boxed int is used as is. A non-numeric string makes
                // int.Parse throw, and any other type shows a message and returns NoDataFound
                // before the base call.
                if (key is string)
                    observationKey = int.Parse((string)key);
                else if (key is int)
                    observationKey = (int)key;
                else
                {
                    OpenMessageBox("Check the key's type.");
                    res = Result.NoDataFound;
                    return res;
                }

                IComponent comp = this.CompList.GetByID(m_CL_SERVINSPTYPEOBS);
                // Clear removes the values of any earlier observation before the new key is set.
                res = comp.Clear();
                if (res.IsSuccess)
                {
                    comp.SetProperty("ObservationDefinitionKey", observationKey);
                    res = comp.LoadByKey();
                }
                // Only IsSuccess is checked, so a successful load that finds no record still sets
                // PrimaryKey to observationKey. A failed Clear or load falls back to 1.
                if (res.IsSuccess)
                    PrimaryKey = observationKey;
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
