/*
 * Shows the detail of one service inspection type. InitViewEx turns the incoming key into an
 * integer, reloads the "InspType" component for it and sets the primary key before handing on to
 * the base applet. InitialLoad then links the "ebUnitOfWork" edit box to that same component's
 * moniker, so both steps work on the one component taken from CompList.
 */
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.Core.Business;
using Welririx.UI.Web.Lookup;
using Welririx.UI.Web.Controls;
using Welririx.Core.Lists;
using Welririx.Core;
using Welririx.Core.Interfaces;

namespace Welririx.AssetManagement
{
    public class AssetServInspTypeDetailApplet : BrowserDetailApplet
    {
        #region Constant Values
        /// <summary>
        /// component
        /// </summary>
        protected const string m_CL_SERVINSPTYPE = "InspType";
        /// <summary>
        /// Key parsed in InitViewEx and pushed into the component; this class does not write it to
        /// state values.
        /// </summary>
        private int inspTypeKey;

        /// <summary>
        /// applet path
        /// </summary>
        protected virtual string m_APPLETPATH
        {
            // Virtual so a derived applet can point PageUrl at a different folder.
            get { return @"/../AssetManagementApplet/"; }
        }

        #endregion



        #region URLs
        protected override string PageUrl
        {
            get
            {
                return base.PagePath + m_APPLETPATH + "Inspections/AssetServiceInspTypeDetail.ascx";
            }
        }
        #endregion

        #region State management

        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();

            return result;
        }

        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

        }
        #endregion

        #region Key

        public override Result InitViewEx(object key, string id)
        {
            Result result = Result.Success;

            if (key != null)
            {
                // A string key such as "42" becomes 42, and int.Parse throws on text that is not a
                // whole number; any other key type stops here with NoDataFound and never reaches
                // the base InitViewEx.
                if (key is string)
                    this.inspTypeKey = int.Parse((string)key);
                else if (key is int)
                    this.inspTypeKey = (int)key;
                else
                    {
                        OpenMessageBox("Check the key's type.");
                        result = Result.NoDataFound;
                        return result;
                    }
                    
                IComponent _componentLinks = (IComponent)this.CompList.GetByID(m_CL_SERVINSPTYPE);

                // clear out the components prior to loading
                result = _componentLinks.Clear();

                // The key is set and loaded only after a successful Clear, so a failed Clear skips
                // loading and falls through to the PrimaryKey of 1 below.
                if (result.IsSuccess)
                {
                    _componentLinks.SetProperty("InspectionTypeKey", this.inspTypeKey);
                    result = _componentLinks.LoadByKey();
                }

                // With key 42 and a row found, PrimaryKey becomes 42; a failed load or one with no
                // data sets it to 1.
                if (result.IsSuccess && !result.IsNoDataFound)
                {
                    this.PrimaryKey = this.inspTypeKey;
                }
                else
                {
                    this.PrimaryKey = 1;
                }
            }
            // Runs for null keys too, and its result replaces the load result, so the caller sees
            // only the base outcome.
            result = base.InitViewEx(key, id);

            return result;
        }

        protected override Result InitialLoad()
        {
            string _monitorName = "";
            IComponent _component = (IComponent)this.CompList.GetByID(m_CL_SERVINSPTYPE);
            if (_component != null)
            {
                _monitorName = _component.MonikerName;
            }
            // An empty moniker, from a missing component or one with no moniker set, leaves the
            // edit box untouched.
            if (_monitorName.Length > 0)
            {
                EditBox _uow = (EditBox)this.FindControl("ebUnitOfWork");
                if (_uow != null)
                {
                    _uow.Moniker = _monitorName;
                }
            }
          
            return base.InitialLoad();
        }
        #endregion


        #region Validation
        /// <summary>
        /// Applies no checks of its own and always reports success.
        /// </summary>
        public override Result OnValidate()
        {
            Result result = Result.Success;


            return result;
        }
        #endregion
    }
}
