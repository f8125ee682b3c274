/*
 * Edits a service inspection detail page in a modal window and links a new one to its service
 * type. InitView stores the detail and service type keys and opens the window. The state methods
 * carry both keys across requests, so InitialLoad can either load the existing detail or clear the
 * component for a new one. Popup handlers write the chosen class name and formula handler key onto
 * the detail component. SaveDetailPage either adds the detail plus a type-detail link record or
 * updates the existing detail, and closes the window on success.
 */
using System;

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
using Welririx.AssetManagement;


namespace Welririx.AssetManagement
{
    public class AssetCreateServiceTypeDetailApplet : ChildVisualApplet
    {
        #region Protected Member
        /// <summary>
        /// CompList ID of the detail component that every handler here reads and writes.
        /// </summary>
        protected const string m_CL_SERVINSPDETAIL = "ServiceInspDetail";
        /// <summary>
        /// Virtual so a subclass can supply the applet and moniker names used by GetPage,
        /// OnDetailConditionFormulaPopup and SaveDetailPage.
        /// </summary>
        protected virtual string m_APP_SERVDETAILPOP
        { get { return ""; } }
        protected virtual string m_MON_SERVINSPTYPEDETAIL
        { get { return ""; } }
        protected virtual string m_APPLETPATH
        { get { return "/../AssetManagementApplet/"; } }
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Both keys start at 1, the value that InitialLoad and SaveDetailPage treat as "no stored
        /// detail".
        /// </summary>
        private int serviceTypeKey = 1;
        private int detailPageKey = 1;
        #endregion

        #region Properties
        #region PageUrl

        protected override string PageUrl
        {
            get
            {
                return PagePath + m_APPLETPATH +"Inspections/AssetServiceTypeDetailPage.aspx";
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
            // Unboxing casts, so both keys must have been saved by SaveStateSettings in an earlier
            // request.
            serviceTypeKey = (int)GetStateValue("ServiceTypeKey");
            detailPageKey = (int)GetStateValue("DetailPageKey");

            return res;
        }
        #endregion

        #region SaveStateSettings
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

            //Save the current state settings.
            this.SaveStateValue("ServiceTypeKey", serviceTypeKey);
            this.SaveStateValue("DetailPageKey", detailPageKey);

        }
        #endregion

        #region CleanUp
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            this.ClearStateValue("ServiceTypeKey");
            this.ClearStateValue("DetailPageKey");
        }
        #endregion

        #region InitView
        public Result InitView(int detailKey, int sTypeKey)
        {
            Result res = Result.Success;

            // The keys are only stored here. The modal page loads in a later request, where
            // RetrieveStateSettings restores them for InitialLoad.
            this.detailPageKey = detailKey;
            this.serviceTypeKey = sTypeKey;

            res = base.OpenModalWindow(PagePath + m_APPLETPATH + "Inspections/AssetServiceTypeDetailPage.aspx",
                                       640, 396, "Define a Service Type Detail Page");

            return res;
        }

        #endregion

        #region InitialLoad

        protected override Result InitialLoad()
        {
            Result res = Result.Success;

            IComponent compTypeDet = this.CompList.GetByID(m_CL_SERVINSPDETAIL);

            // Only keys above 1 name an existing detail; 1 or less starts a blank detail that
            // SaveDetailPage will add.
            if (detailPageKey > 1)
            {
                compTypeDet.SetProperty("ServiceInspDetailKey", detailPageKey);
                res = compTypeDet.LoadByKey();
            }

            else
            {
                res = compTypeDet.Clear();
            }


            return res;
        }

        #endregion

        #region GetPage
        public Result GetPage()
        {
            Result res = Result.Success;
            // Passes the current detail and service type keys to the child applet; its answer
            // comes back through BackFromDetailPop.
            res = CallChildApplet(m_APP_SERVDETAILPOP, new EventDelegate(BackFromDetailPop), 
                                                   new object[] { detailPageKey, serviceTypeKey });
            return res;
        }

        #endregion

        #region BackFromDetailPop
        public Result BackFromDetailPop(params object[] obj)
        {
            Result res = Result.Success;

            // Expects obj[0] as the class name and obj[1] as the navigation value; with fewer than
            // two values nothing changes.
            if (obj.Length > 1)
            {
                IComponent compTypeDet = this.CompList.GetByID(m_CL_SERVINSPDETAIL);
                //return value obj[0] : selected condition index type.
                //obj[1]: navigation value
                int navValue = (int)obj[1];

                // A Delete navigation blanks ClassName instead of setting the returned one.
                if (navValue == (int)(ChildCreationPageNavigation.Delete))
                {
                    compTypeDet.SetProperty("ClassName", "");
                }
                else
                {
                    compTypeDet.SetProperty("ClassName", (string)obj[0]);

                }

            }

            return res;
        }

        #endregion

        #region Open Condition Formula
        public Result OnDetailConditionFormulaPopup()
        {
            Result res = Result.Success;
            // A new component of the type-detail moniker supplies the asset class name used to
            // name the formula context.
            IComponent comp = this.NewComponent(m_MON_SERVINSPTYPEDETAIL);
            if (comp != null)
            {
                IComponent compTypeDet = this.CompList.GetByID(m_CL_SERVINSPDETAIL);
                string assetClassName = comp.GetProperty<string>("InspTypeKey.ClassName");
                int conFormuKey = compTypeDet.GetProperty<int>("AddOnConditionFormula.HandlerKey");
                string AssetTypeClassName = assetClassName;

                // Keeps the text after the last dot and appends "DetailPage", so "A.B.Pump" gives
                // "PumpDetailPage". A name with no dot gives LastIndexOf -1, so the whole name is
                // kept.
                string ConExtClassName = assetClassName.Substring(assetClassName.LastIndexOf('.') + 1) + "DetailPage";

                EventDelegate entityRelProps_SelectionChanged = new EventDelegate(DetailConditionFormulaPopupClosed);

                // A handler key other than 1 is passed to the popup as the current formula; with 1
                // the call leaves that argument out.
                if (conFormuKey != 1)
                {
                    res = base.CallChildApplet("Welririx.EventMaintenance.FormulaPopupApplet", entityRelProps_SelectionChanged,
                                 true, AssetTypeClassName, ConExtClassName, conFormuKey, 0, "Select a formula", 0, 0, 0);
                }
                else
                {
                    //default logged in formula
                    res = base.CallChildApplet("Welririx.EventMaintenance.FormulaPopupApplet", entityRelProps_SelectionChanged,
                          true, AssetTypeClassName, ConExtClassName, 0, "Select a formula", 0, 0, 0);
                }
            }

            return res;
        }
        #endregion

        #region DetailConditionFormulaPopupClosed
        public Result DetailConditionFormulaPopupClosed(params object[] vals)
        {
            Result res = Result.Success;
            // Only a two-value result is applied; any other count leaves the handler key as it
            // was.
            if (vals.Length == 2)
            {
                IComponent compTypeDet = this.CompList.GetByID(m_CL_SERVINSPDETAIL);

                if (compTypeDet != null)
                {
                    int handKey = 1;
                    // If vals[0] does not parse, TryParse sets handKey to 0, replacing the initial
                    // 1.
                    int.TryParse(vals[0].ToString(), out handKey);

                    compTypeDet.SetProperty("AddOnConditionFormula.HandlerKey", handKey);

                }
            }
            return res;


        }
        #endregion

        #region SaveDetailPage
        public Result SaveDetailPage()
        {
            Result res = Result.Success;
            IComponent compTypeDet = this.CompList.GetByID(m_CL_SERVINSPDETAIL);

            //Save to the DetailApplet
            if(Converter.CastToInt(compTypeDet.GetProperty("ServiceInspDetailKey"))<=1)
            {
                // A key of 1 or less means the detail is new, so it is added; otherwise the else
                // branch updates it.
                res += compTypeDet.Add();
                if(res.IsSuccess)
                {
                    //Save to the InspTypeDetail
                    IComponent typeDet = this.NewComponent(m_MON_SERVINSPTYPEDETAIL, CurrentUser);
                    // The link record ties the new detail to serviceTypeKey. It is added only
                    // after the detail add succeeded, because the detail component itself is set
                    // as its ServiceInspDetailKey.
                    typeDet.SetProperty("InspTypeKey.InspectionTypeKey", serviceTypeKey);
                    typeDet.SetProperty("ServiceInspDetailKey", compTypeDet);

                    res += typeDet.Add();
                }
            }
            else
            {
                res += compTypeDet.Update();
            }

            // res accumulates with +=, so the window closes only when every add, or the update,
            // succeeded.
            if (res.IsSuccess)
            {
                this.CloseModalView(1);
            }

            return res;


        }
        #endregion


        #endregion


    }
}
