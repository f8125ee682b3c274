/*
 * Lists the detail links of one service type in a grid and lets the user add or edit them through
 * a child applet. The service type key arrives in InitViewEx, is kept across round-trips in the
 * ServiceTypeKey state value, and filters every load of the "DetailLinks" collection.
 * AddDetailPage and UpdateDetailPage open the child applet with AddDetailOnGrid as its callback,
 * which reloads the grid when the child reports back. GridRearrangeClosed saves the whole
 * collection inside one named transaction.
 */
using Welririx.UI.Web.Events;
using Welririx.Core.Business;
using Welririx.UI.Web.Lookup;
using Welririx.UI.Web.Controls;
using Welririx.Core.Lists;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.Core.Interfaces;


namespace Welririx.AssetManagement
{
    public class AssetServiceTypeDetailPageApplet : Welririx.UI.Web.BrowserDetailApplet
    {
        #region Constant Values
        /// <summary>
        /// component
        /// </summary>
        protected const string m_CL_SERVINSPTYPEDETAIL = "DetailLinks";

        /// <summary>
        /// Applet
        /// </summary>
        protected virtual string m_APP_CREATESERVDETAIL
        {
            // Name of the child applet opened by AddDetailPage and UpdateDetailPage; virtual so a
            // derived applet can supply it.
            get { return ""; }
        }

        /// <summary>
        /// applet path
        /// </summary>
        protected virtual string m_APPLETPATH
        {
            get { return @"/../AssetManagementApplet/"; }
        }

        #endregion

        #region Private Variables

        /// <summary>
        /// Defaults to 1 until InitViewEx or RetrieveStateSettings sets it; it is used as the
        /// InspTypeKey filter and passed on to the child applet.
        /// </summary>
        private int serviceTypeKey = 1;
        #endregion

        #region URLs
        protected override string PageUrl
        {
            get
            {
                return base.PagePath + m_APPLETPATH + "Inspections/AssetServiceTypeDetailPageList.ascx";
            }
        }
        #endregion

        #region Default

        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();

            return result;
        }

        #endregion

        #region State management

        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();

            // The unboxing cast expects the int that SaveStateSettings writes under the same name.
            this.serviceTypeKey = (int)this.GetStateValue("ServiceTypeKey");            

            return result;
        }

        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

            this.SaveStateValue("ServiceTypeKey", this.serviceTypeKey);
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            // Clears the same ServiceTypeKey entry that SaveStateSettings writes.
            this.ClearStateValue("ServiceTypeKey");
        }
        #endregion

        #region Key

        public override Result InitViewEx(object key, string id)
        {
            Result result = Result.Success;

            if (key != null)
            {
                // Same key handling as the inspection type detail applet: "7" and 7 both give 7,
                // int.Parse throws on non-numeric text, and any other type shows a message and
                // returns NoDataFound without reaching the base.
                if (key is string)
                    this.serviceTypeKey = int.Parse((string)key);
                else if (key is int)
                    this.serviceTypeKey = (int)key;
                else
                    {
                        OpenMessageBox("Check the key's type.");
                        result = Result.NoDataFound;
                        return result;
                    }
                    
                // A collection rather than a single component, so it is filtered by InspTypeKey
                // and loaded with Load instead of LoadByKey.
                IComponentCollection _componentLinks = (IComponentCollection)this.CompList.GetByID(m_CL_SERVINSPTYPEDETAIL);

                // clear out the components prior to loading
                result = _componentLinks.Clear();

                if (result.IsSuccess)
                {
                    _componentLinks.SetProperty("InspTypeKey", this.serviceTypeKey);
                    result = _componentLinks.Load();
                }

                // An empty collection counts as no data, so PrimaryKey falls back to 1 even though
                // serviceTypeKey keeps the parsed value.
                if (result.IsSuccess && !result.IsNoDataFound)
                {
                    this.PrimaryKey = this.serviceTypeKey;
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
        #endregion


        #region Validation
        public override Result OnValidate()
        {
            Result result = Result.Success;


            return result;
        }
        #endregion

        #region Add

            public Result AddDetailPage()
            {
                Result result = Result.Success;

                Welririx.UI.Web.Events.EventDelegate AddlType = this.AddDetailOnGrid;

                // Opens the child with 1 as its key and the current service type; AddDetailOnGrid
                // is called back to refresh the grid.
                result = this.CallChildApplet(m_APP_CREATESERVDETAIL , AddlType, 1, this.serviceTypeKey);

                return result;
            }
        #endregion

        #region Update

            public Result UpdateDetailPage(object key)
            {
                Result result = Result.Success;

                // Unlike InitViewEx, the key must already be a boxed int here; a string key throws
                // an InvalidCastException.
                int AdditionalTypekey = (int)key;

                Welririx.UI.Web.Events.EventDelegate AddlType = this.AddDetailOnGrid;

                result = this.CallChildApplet(m_APP_CREATESERVDETAIL , AddlType, AdditionalTypekey, this.serviceTypeKey);

                return result;
            }

        #endregion


            #region Server Side Events
            /// <summary>
            /// Server Side Event called to refresh the applet in both "Add" and "Update" cases
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public Result AddDetailOnGrid(params object[] obj)
            {

                Result result = Result.Success;

                // Reloads only when the child passes back at least one argument; with none, the
                // grid is left as it is and success is returned.
                if (obj.Length > 0)
                {
                    // Reload the grid
                    IComponentCollection _componentLinks = (IComponentCollection)this.CompList.GetByID(m_CL_SERVINSPTYPEDETAIL);

                    _componentLinks.SetProperty("InspTypeKey", this.serviceTypeKey);
                    result = _componentLinks.Load();

                    if (result.IsSuccess)
                    {
                        // Grid states are refreshed only after a successful reload.
                        this.UpdateGridStates();
                    }

                }

                return result;
            }
            #endregion

            #region Save Grid
            /// <summary>
            /// Save GridRearrange
            /// </summary>
            /// <returns></returns>
            public override Result GridRearrangeClosed(params object[] args)
            {
                Result result = Result.Success;

                // Save the Grid Rearrangement
                IComponentCollection _componentLinks = (IComponentCollection)this.CompList.GetByID(m_CL_SERVINSPTYPEDETAIL);
                // If the collection is not found, nothing is saved, but the base handler still
                // runs below.
                if (_componentLinks != null)
                {
                    // The BeginTransaction result is overwritten by UpdateAll, so only the update
                    // decides between commit and rollback.
                    result = _componentLinks.BeginTransaction("SaveLinks");

                    result = _componentLinks.UpdateAll(null);

                    if (result.IsSuccess)
                    {
                        // Results are combined with +=, so the commit or rollback outcome is added
                        // to the update's result rather than replacing it.
                        result += _componentLinks.CommitTransaction("SaveLinks");
                    }
                    else
                    {
                        result += _componentLinks.RollBackTransaction("SaveLinks");
                    }
                }

                // Let the base class do its stuff
                result += base.GridRearrangeClosed(args);

                return result;
            }

            #endregion
    }
}
