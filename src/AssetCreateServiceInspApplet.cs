/*
 * Drives a multi-page wizard that creates a service inspection for an asset. The user picks an
 * inspection type, either from a tree or, when started from a service request, from a grid of
 * types used before for that request type; then enters inspection details, adds observations in
 * modal pages, saves, and sees the calculated indexes. The InitView overloads seed the shared
 * components in CompList and push the first token onto pageName. pageName is a stack of page
 * tokens such as "InspType" or "Insp_<key>" that is kept in applet state between requests. On each
 * page load InitialLoad reads the top token and calls the matching Setup method, while button
 * handlers push or pop tokens before switching the view page. Component monikers and child applet
 * names come from virtual properties that a derived applet supplies for its asset type.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;
using Welririx.Core.Data.Paging;
using Welririx.Core.ConfigurationNew.Derived.Welririx8;
using Welririx.Core.ServerApplication;
using Welririx.Core.ServerApplication.Reflection;
using Welririx.CRM;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using HControls = Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Child applet whose pages are all driven from one instance. The components it works on live
    /// in CompList under the m_CL_* keys, so every page and handler sees the same inspection,
    /// inspection type and working observation.
    /// </summary>
    public class AssetCreateServiceInspApplet : ChildVisualApplet
    {
        #region Constructors

        public AssetCreateServiceInspApplet()
        {
        }

        #endregion

        #region Members

        /// <summary>
        /// Both measure fields are only saved to and restored from applet state in the shown code,
        /// starting at 1.0 on a fresh instance.
        /// </summary>
        private double lastMeasure1 = 1.0;
        private double lastMeasure2 = 1.0;

        /// <summary>
        /// State keys for values that outlive a single request. The service request number is
        /// present only when the wizard was opened from a request. The lookup-with-hint flag
        /// selects which navigation button is kept and which page Pre1Button returns to. The modal
        /// flag decides how CloseRule closes the view.
        /// </summary>
        private const string m_STATE_ServiceRequestNumber = "ServiceRequestNumber";
        private const string m_STATE_InspectionTypeLookupWithHint = "InspectionTypeLookupWithHint";
        private const string m_STATE_IsModal = "IsModal";
        private const string m_InspectionType_Search_Grid_ID = "gdInspectionTypeSearchGrid";
        private const string m_NavBar_ID = "NavigationBar1";

        /// <summary>
        /// State key for the add-or-update flag of the observation modal: NewItemOnGrid stores
        /// true, UpdateItemOnGrid stores false, and SaveServiceInspObs and SetupObservationPage
        /// read it back with a bool cast, so one of those two must run before them.
        /// </summary>
        public const string m_ISOBSADD = "_IsObsAdd";
        /// <summary>
        /// Appended to ServerApplication.Path to find the XML file whose LENGTH/UNITSOFMEASURE/UOM
        /// nodes fill the unit-of-measure drop-downs.
        /// </summary>
        protected const string CONFIGFILENAME = "/AssetManagement.config";

        /// <summary>
        /// Size passed to every OpenWindow and OpenModalWindow call that opens the wizard itself;
        /// the observation modals use their own 600 by 586 size.
        /// </summary>
        private const int WindowWidth = 1000;
        private const int WindowHeight = 650;

        /// <summary>
        /// Ids under which the shared components are looked up in CompList. Only the common asset
        /// inspection is registered in this class (SetDefaultValues); the inspection type is
        /// re-registered in the service-request InitView, and the others must already be in
        /// CompList.
        /// </summary>
        protected const string m_CL_SERVINSP = "ServiceInsp";
        protected const string m_CL_NDXHISTCOL = "IndexHistories";
        protected const string m_CL_COMMONASSETINSP = "AssetInspection";
        protected const string m_CL_SERVINSPTYPE = "ServiceInspType";
        protected const string m_CL_SERVINSPOBSCOL = "ServiceInspObservations";
        protected const string m_CL_SERVINSPOBS = "ServiceInspObservation";

        /// <summary>
        /// Navigation stack of page tokens. The part before the first '_' names the page kind and
        /// the part after it carries a key, for example "Insp_45" for inspection type 45 or
        /// "InspObs_123" for inspection number 123. Every InitView overload replaces it with a new
        /// stack.
        /// </summary>
        public System.Collections.Stack pageName;

        /// <summary>
        /// Static, so the counter is shared by every instance of this applet in the process.
        /// SaveServiceInspObs pre-increments it before use, so the first added observation gets key
        /// 2, the next 3, and so on; these keys let UpdateItemOnGrid and RemoveByKey find unsaved
        /// observations.
        /// </summary>
        private static int TempObsKey = 1;

        /// <summary>
        /// Indicates whether the selected inspection type has a detail page.
        /// </summary>
        private bool m_HasDetailPage;

        /// <summary>
        /// Holds the state key, not the flag itself. SetDefaultValues stores false under it, and
        /// the observation pages read it with a bool cast to decide on roadway feature controls and
        /// pages.
        /// </summary>
        private string isRoadwayInsp = "isRoadwayInsp";

        #endregion

        #region Protected Abstracts

        /// <summary>
        /// Relative folder of the applet pages, combined with base.PagePath to build the page URLs;
        /// a derived applet can override it.
        /// </summary>
        protected virtual string m_APPLETPATH
        {
            get { return "/../AssetManagementApplet/"; }
        }

        /// <summary>
        /// Asset type code used by ExpandNode: only codes above 1 that are not system types filter
        /// the inspection type tree and replace the access group path.
        /// </summary>
        protected virtual int m_ASSETTYPECODE
        {
            get { return 1; }
        }

        /// <summary>
        /// Page URL of the inspection detail step. It is shown after a type is chosen, after the
        /// copy InitView and after Pre2Button, and it is also the page name passed to
        /// AddPageExtensionCollection. The base returns an empty string, so a derived applet has to
        /// supply it.
        /// </summary>
        protected virtual string m_PAGE_CREATESERVINSP
        {
            get { return ""; }
        }

        protected virtual string m_PAGE_CREATESERVINSPNAME
        {
            get { return ""; }
        }

        protected virtual string m_ASSETNAME
        {
            get { return ""; }
        }

        protected virtual string m_ASSETTYPE
        {
            get { return "*"; }
        }

        /// <summary>
        /// Access right prefix used by ExpandNode; each tree node is shown only if the user has the
        /// right prefix + type name + "/Add".
        /// </summary>
        protected virtual string m_InspTypeAccessGroupPath
        {
            get { return ""; }
        }

        /// <summary>
        /// Monikers of the inspection-related components for the concrete asset type. Several are
        /// combined with "Collection" to build a collection moniker, and all default to empty
        /// strings here.
        /// </summary>
        protected virtual string m_MON_SERVINSPTYPE
        {
            get { return ""; }
        }

        protected virtual string m_MON_SERVINSPTYPEDETAIL
        {
            get { return ""; }
        }

        protected virtual string m_MON_SERVINSP
        {
            get { return ""; }
        }

        protected virtual string m_MON_INDXHIST
        {
            get { return ""; }
        }

        protected virtual string m_MON_SERVINSPTYPEINDX
        {
            get { return ""; }
        }

        protected virtual string m_MON_SERVINSPTYPEOBS
        {
            get { return ""; }
        }

        protected virtual string m_MON_SERVINSPTYPESEV
        {
            get { return ""; }
        }

        protected virtual string m_MON_SERVINSPOBSPOS
        {
            get { return ""; }
        }

        protected virtual string m_MON_SERVINSPOBS
        {
            get { return ""; }
        }

        protected virtual string m_MON_SAMPLEUNIT
        {
            get { return ""; }
        }

        /// <summary>
        /// Names of child applets opened for the info viewer, the information button and the
        /// observation, severity, component type and position searches.
        /// </summary>
        protected virtual string m_APP_INFOVIEWER
        {
            get { return ""; }
        }

        protected virtual string m_APP_INFOBUTTON
        {
            get { return ""; }
        }

        protected virtual string m_APP_SEVERSEARCH
        {
            get { return ""; }
        }

        protected virtual string m_APP_OBSSEARCH
        {
            get { return ""; }
        }

        protected virtual string m_APP_COMPTYPESEARCH
        {
            get { return ""; }
        }

        protected virtual string m_APP_INSPOBSPOSSEARCH
        {
            get { return ""; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Inspection type selection page, the first page of the wizard when no service request
        /// intake page is shown.
        /// </summary>
        protected override string PageUrl
        {
            get
            {
                return base.PagePath + this.m_APPLETPATH + "Inspections/AssetServiceInspTypeSelect.aspx";
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Runs when the applet's defaults are set. It clears the roadway flag and registers the
        /// common asset inspection component so later lookups by m_CL_COMMONASSETINSP find it.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();
            this.SaveStateValue(isRoadwayInsp, false);

            this.CompList.Add("Welririx.AssetManagement.AssetInspection", m_CL_COMMONASSETINSP);

            return result;
        }

        /// <summary>
        /// Restores the wizard fields saved by SaveStateSettings on the previous request. The casts
        /// to double and bool assume those values were stored, so SaveStateSettings must have run
        /// before this on an earlier request.
        /// </summary>
        protected override Result RetrieveStateSettings()
        {
            Result res = base.RetrieveStateSettings();

            this.pageName = (System.Collections.Stack)this.GetStateValue("pageName");
            this.lastMeasure1 = (double)this.GetStateValue("lastMeasure1");
            this.lastMeasure2 = (double)this.GetStateValue("lastMeasure2");
            this.m_HasDetailPage = (bool)this.GetStateValue("HasDetailPage");

            return res;
        }

        /// <summary>
        /// Stores the navigation stack, both measures and the detail page flag so the next request
        /// can rebuild the same wizard position.
        /// </summary>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
            this.SaveStateValue("pageName", this.pageName);
            this.SaveStateValue("lastMeasure1", this.lastMeasure1);
            this.SaveStateValue("lastMeasure2", this.lastMeasure2);
            this.SaveStateValue("HasDetailPage", this.m_HasDetailPage);
        }

        /// <summary>
        /// Removes every state value this applet writes, including the service-request, hint,
        /// modal, roadway and observation-add keys that SaveStateSettings does not handle itself.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            this.ClearStateValue("pageName");
            this.ClearStateValue("lastMeasure1");
            this.ClearStateValue("lastMeasure2");
            this.ClearStateValue(isRoadwayInsp);
            this.ClearStateValue(m_ISOBSADD);
            this.ClearStateValue("HasDetailPage");
            this.ClearStateValue(m_STATE_ServiceRequestNumber);
            this.ClearStateValue(m_STATE_InspectionTypeLookupWithHint);
            this.ClearStateValue(m_STATE_IsModal);
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Starts the wizard on the type selection page in the current view, with an empty
        /// inspection type and a stack holding only "InspType".
        /// </summary>
        public override Result InitView()
        {
            // Clearing the type component drops any type chosen earlier, so InitialLoad does not
            // pre-select a tree node for it.
            IComponent oInspType = this.CompList.GetByID(m_CL_SERVINSPTYPE);
            oInspType.Clear();

            this.pageName = new System.Collections.Stack();
            this.pageName.Push("InspType");

            return this.SetViewPage(this.PageUrl);
        }

        /// <summary>
        /// Same start as InitView(), but for a given asset key and in a new window. The cast to int
        /// requires the key to be a boxed int.
        /// </summary>
        public override Result InitView(object AssetKey)
        {
            IComponent oInspType = this.CompList.GetByID(m_CL_SERVINSPTYPE);
            IComponent oInsp = this.CompList.GetByID(m_CL_SERVINSP);

            // If either component is missing, the type is not cleared and no asset key is set, but
            // the window still opens.
            if (oInspType != null && oInsp != null)
            {
                oInspType.Clear();
                oInsp.SetProperty("Asset.AssetKey", (int)AssetKey);
            }

            this.pageName = new System.Collections.Stack();
            this.pageName.Push("InspType");

            return OpenWindow(PageUrl, WindowWidth, WindowHeight);
        }

        /// <summary>
        /// This method pre-populates ServiceInsp and IAssetInspection objects (from Copy button)
        /// before showing applet.  It then calls InspType, then Insp Applet.
        /// This is for backwards compatibility.
        /// </summary>
        /// <param name="ServInsp">A populated Service Inspection component.</param>
        /// <param name="AssetInsp">A populated Asset Inspection component.</param>
        /// <param name="NewWindow">A value indicating whether display the new page on a new window or menu page.</param>
        public virtual Result InitView(IComponent ServInsp, IAssetInspection AssetInsp, bool NewWindow)
        {
            return InitView(ServInsp, AssetInsp, NewWindow, true);
        }

        /// <summary>
        /// This method pre-populates ServiceInsp and IAssetInspection objects (from Copy button)
        /// before showing applet.  It then calls InspType, then Insp Applet.
        /// </summary>
        /// <param name="ServInsp">A populated Service Inspection component.</param>
        /// <param name="AssetInsp">A populated Asset Inspection component.</param>
        /// <param name="NewWindow">A value indicating whether display the new page on a new window or menu page.</param>
        /// <param name="CopyObservations">A value indicating whether to copy observations.</param>
        public virtual Result InitView(IComponent ServInsp, IAssetInspection AssetInsp, bool NewWindow, bool CopyObservations)
        {
            // Copy path used by RestartWithSameInfo and RestartWithSameInfoAndObs. It skips the
            // type selection page and opens straight on the inspection page with the copied data.
            Result res = Result.Success;

            IComponent oInspType = this.CompList.GetById<IComponent>(m_CL_SERVINSPTYPE);
            IAssetInspection oAssetInsp = this.CompList.GetById<IAssetInspection>(m_CL_COMMONASSETINSP);
            IComponent oServInsp = this.CompList.GetById<IComponent>(m_CL_SERVINSP);

            // Copies the caller's components into the ones owned by this applet. Later edits
            // therefore work on the applet's copies and leave the passed-in components as they
            // were.
            oServInsp.CopyFrom(ServInsp);
            oAssetInsp.CopyFrom(AssetInsp);

            // Re-points the local type variable to the type held by the copied inspection. Its
            // primary key builds the "Insp_<key>" token below.
            oInspType = oServInsp.GetProperty<IComponent>("InspectionType");

            // Resets the cancel flag on both copies so a copied inspection does not carry over a
            // cancelled state.
            oServInsp.SetProperty("CancelInspection", "false");
            oAssetInsp.SetProperty("CancelInspection", "false");

            // Each observation is cloned into a new component built from m_MON_SERVINSPOBS before
            // being added, rather than adding the source objects to the new collection.
            if (CopyObservations)
            {
                IComponentCollection oObsCol = (IComponentCollection)ServInsp.GetProperty("Observations");
                foreach (IComponent oObs in oObsCol)
                {
                    IComponent newObs = this.NewComponent(this.m_MON_SERVINSPOBS);
                    newObs.CopyFrom(oObs);

                    oServInsp.GetProperty<IComponentCollection>("Observations").Add(newObs);
                }
            }

            // Sample units are copied only when both the source and the target expose a
            // SampleUnits collection. Each one becomes a new child of the target collection, so
            // the two collections do not share items.
            IComponentCollection oSUCol = (IComponentCollection)ServInsp.GetProperty("SampleUnits");
            if (oSUCol != null)
            {
                IComponentCollection newSUCol = (IComponentCollection)oServInsp.GetProperty("SampleUnits");
                if (newSUCol != null)
                {
                    foreach (IComponent oSU in oSUCol)
                    {
                        // NewChild creates the item inside newSUCol; CopyFrom then fills it using
                        // the flag combination the component library defines for this call.
                        IComponent newSU = newSUCol.NewChild();
                        newSU.CopyFrom(oSU, false, false, true);
                    }
                }
            }

            // Pushes two tokens so that Pre1Button, which pops the top one, lands back on the type
            // selection level. For a type with primary key 45 the stack is "InspType" with
            // "Insp_45" on top.
            this.pageName = new System.Collections.Stack();
            this.pageName.Push("InspType");
            this.pageName.Push("Insp_" + oInspType.PrimaryKey);

            // NewWindow chooses between a separate window of WindowWidth by WindowHeight and
            // replacing the current view with the inspection page.
            if (NewWindow)
            {
                res = this.OpenWindow(this.m_PAGE_CREATESERVINSP, WindowWidth, WindowHeight);
            }
            else
            {
                res = SetViewPage(this.m_PAGE_CREATESERVINSP);
            }

            return res;
        }

        /// <summary>
        /// Convenience overloads for starting from a service request: the first is non-modal, and
        /// both show the intake page.
        /// </summary>
        public virtual Result InitView(IServiceRequest p_serviceRequest)
        {
            return InitView(p_serviceRequest, false);
        }

        public virtual Result InitView(IServiceRequest p_serviceRequest, bool p_isModal)
        {
            return InitView(p_serviceRequest, p_isModal, true);
        }

        /// <summary>
        /// Starts the wizard from a service request. It fills the asset inspection from the
        /// request, then opens either the intake page (showSRIntake) or the type selection page,
        /// modal or not. The request number and modal flag stay in state so later pages and
        /// CloseRule can use them.
        /// </summary>
        public virtual Result InitView(IServiceRequest p_serviceRequest, bool p_isModal, bool showSRIntake)
        {
            Result res = Result.Success;

            this.pageName = new System.Collections.Stack();

            // Localised caption used only as the title of the modal window.
            string localStr = String.Empty;
            localStr = base.LoadLocalString("CreateAssetInspection", base.GetType().BaseType);

            // A null request stores no number. The CopyFrom call below still receives the null,
            // and its error path dereferences the request number, so callers are expected to pass
            // a request.
            if (p_serviceRequest != null)
            {
                this.SaveStateValue(m_STATE_ServiceRequestNumber, p_serviceRequest.ServiceRequestNumber);
            }

            IComponent oServInsp = this.CompList.GetByID(m_CL_SERVINSP);
            IAssetInspection oAssetInsp = this.CompList.GetByID(m_CL_COMMONASSETINSP) as IAssetInspection;

            // Both components are needed: the asset inspection keeps a link to the service
            // inspection, and the inspection type is read through that link below. Without them
            // the method returns error code 100 and opens nothing.
            if (oServInsp == null || oAssetInsp == null)
            {
                return new Result(
                    100,
                    ResultSeverity.Error,
                    LoadLocalString("MissingServInspFromCompList", typeof(AssetCreateServiceInspApplet)));
            }
            // The link must be set before CopyFrom, so the copy from the request can reach the
            // service inspection through the asset inspection.
            oAssetInsp.ServInspForAssetType = oServInsp;

            // If CopyFrom fails, its result is rebuilt with the same code, severity and exception.
            // The description is wrapped in localised header and footer text that names the
            // request number, and nothing is opened.
            res = oAssetInsp.CopyFrom(p_serviceRequest);

            if (!res.IsSuccess)
            {
                res = new Result(
                    res.Code,
                    res.Severity,
                    LoadLocalString("SRAssocTxNotCreatedHeader", typeof(AssetCreateServiceInspApplet), p_serviceRequest.ServiceRequestNumber.ToString()) +
                        System.Environment.NewLine + System.Environment.NewLine +
                        res.Description + System.Environment.NewLine + System.Environment.NewLine +
                        LoadLocalString("SRAssocTxNotCreatedFooter", typeof(AssetCreateServiceInspApplet)),
                    res.Exception);
                return res;
            }

            // Registers the type object held by the service inspection under m_CL_SERVINSPTYPE.
            // Pages that change that type component then change the inspection's own type.
            this.CompList.Add((IComponent)oAssetInsp.ServInspForAssetType.GetProperty("InspectionType"), m_CL_SERVINSPTYPE);

            // The intake path pushes the page file name itself as the token, which InitialLoad
            // matches literally. It does not clear the inspection type, so a type already set from
            // the request survives.
            if (showSRIntake)
            {
                this.pageName.Push("CreateServiceInspectionExtra.aspx");

                if (p_isModal)
                {
                    res += this.OpenModalWindow(base.PagePath + this.m_APPLETPATH + "CreateServiceInspectionExtra.aspx",
                        WindowWidth, WindowHeight, localStr);
                }
                else
                {
                    res += this.OpenWindow(base.PagePath + this.m_APPLETPATH + "CreateServiceInspectionExtra.aspx",
                        WindowWidth, WindowHeight);
                }

                // Marks the session as a lookup with hint. InitialLoad then removes the
                // next0Button and keeps btnSelect, and Pre1Button returns to the intake page
                // rather than the tree.
                this.SaveStateValue(m_STATE_InspectionTypeLookupWithHint, true);
            }
            else
            {
                // Without the intake page the wizard starts on the tree with a cleared type, like
                // InitView().
                IComponent oInspType = this.CompList.GetByID(m_CL_SERVINSPTYPE);
                oInspType.Clear();

                this.pageName.Push("InspType");

                if (p_isModal)
                {
                    res = this.OpenModalWindow(this.PageUrl,
                        WindowWidth, WindowHeight, localStr);
                }
                else
                {
                    res = this.OpenWindow(this.PageUrl, WindowWidth, WindowHeight);
                }
            }

            // Saved on both paths so CloseRule knows whether to close a modal view or a normal
            // one.
            this.SaveStateValue(m_STATE_IsModal, p_isModal);

            return res;
        }

        #endregion

        #region Page Methods
        /// <summary>
        /// Builds the page for the current wizard step on each load. It sets the tab title, reads
        /// the top token of pageName and, by its kind, calls the matching setup code. Results of
        /// the setup steps are mostly added together into the returned result.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result res = Result.Success;

            string localStr = "";
            // The tab title text is looked up through a freshly created Asset component.
            Strings.LoadLocalString(ref localStr,
                this.NewComponent("Welririx.AssetManagement.Asset", CurrentUser), "CreateServiceInspApplet_TabTitle");
            this.SetViewTabTitle(localStr);

            // Work out what page we should be on.
            string zPages = (string)this.pageName.Pop();
            this.pageName.Push(zPages);

            // The token read just above is popped and pushed straight back, which leaves the stack
            // unchanged. Splitting it on '_' gives the page kind in cPages[0] and its key in
            // cPages[1]; "InspType" and the intake page name contain no '_', so they give one
            // element.
            string[] cPages = zPages.Split('_');

            if (cPages[0].Equals("InspType"))
            {
                res = ExpandNode("Root");
                IComponent oInspType = this.CompList.GetByID(m_CL_SERVINSPTYPE);

                // If the inspection type has been pre-selected, select this node immediately.
                int? inspectionTypeKey = oInspType.GetProperty("InspectionTypeKey") as int?;
                // Only keys above 1 count as a real pre-selected type, and a non-int value yields
                // no selection. For key 45 the page is told to select node "45" in ServiceTree,
                // which was just filled by ExpandNode("Root").
                if (inspectionTypeKey.HasValue && inspectionTypeKey.Value > 1)
                {
                    res += Page.AddCommand(new CmdTreeSelectNode("ServiceTree", inspectionTypeKey.ToString()));
                }

                // Remove the Button Depending on the stuation.
                NavigationBar oNavBar = this.FindControl(m_NavBar_ID) as NavigationBar;
                // Only one of the two forward buttons stays on the navigation bar. In the hint
                // (lookup) mode next0Button is removed and btnSelect kept; otherwise btnSelect is
                // removed and next0Button kept.
                if (oNavBar != null)
                {
                    // The "as bool?" read means a missing state value counts as false.
                    bool? isSRRelatedInspType = this.GetStateValue(m_STATE_InspectionTypeLookupWithHint) as bool?;
                    if (isSRRelatedInspType.HasValue && isSRRelatedInspType.Value)
                    {
                        IWebControlBase oControl = (IWebControlBase)this.FindControl("next0Button");
                        if (oControl != null)
                        {
                            oNavBar.Items.Remove(oControl as Button);
                        }
                    }
                    else
                    {
                        IWebControlBase oControl = (IWebControlBase)this.FindControl("btnSelect");
                        if (oControl != null)
                        {
                            oNavBar.Items.Remove(oControl as Button);
                        }
                    }
                }
            }
            else if (cPages[0].Equals("Insp"))
            {
                // Set the EBServiceRequest Value
                if (GetDecoratedName("ebServiceRequest") != null && GetStateValue(m_STATE_ServiceRequestNumber) != null)
                {
                    // On the inspection page the service request box shows the stored request
                    // number, or is hidden when there is no request. The number must be stored as
                    // an int for the cast.
                    res += SetControlValue(GetDecoratedName("ebServiceRequest"), (int)GetStateValue(m_STATE_ServiceRequestNumber));
                }
                else if (GetDecoratedName("ebServiceRequest") != null && GetStateValue(m_STATE_ServiceRequestNumber) == null)
                {
                    res += SetControlAttribute(GetDecoratedName("ebServiceRequest"), "Visible", false);
                }

                // The inspection type key comes from cPages[1], so an "Insp" token without a key
                // part cannot be set up.
                res += SetupInspectionPage(cPages);
            }
            else if (cPages[0].Equals("InspIndex"))
            {
                // For "InspIndex_<n>" the key part is the inspection number whose index history is
                // loaded.
                res += SetupInspIndexPage(cPages);
            }
            else if (cPages[0].Equals("InspObs"))
            {
                // Observation pages get both the field layout for the type's observation setting
                // and the observation's own detail page extension.
                res += SetupObservationPage();
                res += SetupObsDetailPage();
            }
            else if (cPages[0].Equals("CreateServiceInspectionExtra.aspx"))
            {
                // The intake page is filled from the stored request only when one exists; the grid
                // of inspection types is searched in every case.
                if (this.GetStateValue(m_STATE_ServiceRequestNumber) != null)
                {
                    IServiceRequest oServiceRequest = (IServiceRequest)NewComponent("Welririx.CRM.ServiceRequest", CurrentUser);

                    if (oServiceRequest != null)
                    {
                        IComponent serviceInsp = CompList.GetByID(m_CL_SERVINSP);

                        // Reloads the request by number, since state holds only the number and not
                        // the request object.
                        oServiceRequest.ServiceRequestNumber = (int)GetStateValue(m_STATE_ServiceRequestNumber);
                        res += oServiceRequest.Load();
                        if (res.IsSuccess)
                        {
                            // The asset and comments are copied into the inspection only when the
                            // request has them (asset key above 1, comment text longer than one
                            // character) and its request type allows each copy.
                            if (oServiceRequest.Asset.AssetKey > 1 && oServiceRequest.RequestType.InclAssetInInsp)
                            {
                                serviceInsp.SetProperty("Asset", oServiceRequest.Asset);
                            }

                            if (oServiceRequest.Comments.Length > 1 && oServiceRequest.RequestType.InclCommentsInInsp)
                            {
                                serviceInsp.SetProperty("Comments", oServiceRequest.Comments);
                            }
                        }

                        // The request type decides whether asset inspections may be created from
                        // it. Only then are the request box and the type default set up.
                        if (res.IsSuccess && !res.IsNoDataFound && oServiceRequest.RequestType.AllowAssetInsp)
                        {
                            if (this.GetStateValue(m_STATE_ServiceRequestNumber) != null)
                            {
                                res += SetControlValue(GetDecoratedName("ebServiceRequest"), (int)GetStateValue(m_STATE_ServiceRequestNumber));
                            }
                            else
                            {
                                res += SetControlAttribute(GetDecoratedName("ebServiceRequest"), "Visible", false);
                            }

                            IComponent servInspType =
                                CompList.GetByID(m_CL_SERVINSPTYPE);

                            // Loads the request type's default inspection type into the shared
                            // type component. LoadByKey replaces res here, so results added above
                            // are not carried further.
                            servInspType.Clear();
                            servInspType.SetProperty(
                                "InspectionTypeKey",
                                oServiceRequest.RequestType.AssetInspType);
                            // The loaded type is attached to the inspection and shown in
                            // EBInspectionType only if it loaded and its key is not 1.
                            res = servInspType.LoadByKey();
                            if (res.IsSuccess &&
                                !res.IsNoDataFound &&
                                oServiceRequest.RequestType.AssetInspType != 1)
                            {
                                serviceInsp.SetProperty(
                                    "InspectionType", servInspType);
                                SetControlValue("EBInspectionType", servInspType);
                            }
                        }
                    }
                }

                // Runs for every intake page load, so the grid is refilled from the database each
                // time.
                res += PerformInspectionTypeSearch();
            }

            return res;
        }

        /// <summary>
        /// Fills the inspection type grid with the types used by earlier asset inspections linked
        /// to requests of the same request type, as percentages. A missing request number becomes
        /// 0, and the rest runs only if that request loads with data.
        /// </summary>
        private Result PerformInspectionTypeSearch()
        {
            Result res = Result.Success;

            DataTablePager pgrInspectionTypes = null;
            // Reading the state value twice costs nothing extra and avoids unboxing null: 0 is
            // used when no request is stored.
            int srNumber = (this.GetStateValue(m_STATE_ServiceRequestNumber) == null) ? 0 : (int)this.GetStateValue(m_STATE_ServiceRequestNumber);
            IServiceRequest oServiceRequest =
                (IServiceRequest)NewComponent("Welririx.CRM.ServiceRequest", CurrentUser);

            if (oServiceRequest != null)
            {
                oServiceRequest.ServiceRequestNumber = srNumber;
                res = oServiceRequest.LoadByKey();

                if (res.IsSuccess && !res.IsNoDataFound)
                {
                    #region Load Collection
                    IAssetInspectionServiceRequestCollection oSRAssetInspTypes =
                        (IAssetInspectionServiceRequestCollection)NewComponent(
                            "Welririx.AssetManagement.AssetInspectionServiceRequestCollection", CurrentUser);

                    // The filter keeps links whose request has the same request type as the
                    // current request, not only links to this request.
                    DBOperativeCollection compFilter = new DBOperativeCollection();
                    compFilter.Add(
                        new IDOperativeByCommonID(
                            "AssetManagement",
                            "AssetInspectionServiceRequest.ServiceRequest.RequestType.RequestType",
                            ComparisonOperator.Equal,
                            oServiceRequest.RequestType.RequestType));

                    // Caps the number of rows loaded without paging at the configured
                    // MaxUnPagedRecordLoad of the "Welririx8" configuration.
                    Welririx8Config config = (Welririx8Config)ConfigContext.GetConfig("Welririx8");
                    oSRAssetInspTypes.MaxRecords = config.Config.MaxRecords.MaxUnPagedRecordLoad;
                    // Sorts the links by service request in descending order.
                    DBOperativeCollection compOrder = new DBOperativeCollection();
                    compOrder.Add(
                        new IDOperativeByCommonID(
                            "AssetManagement",
                            "AssetInspectionServiceRequest.ServiceRequest",
                            OrderByDirection.Descending));

                    // Results are added here and below, so a failed load stops the grid from being
                    // filled.
                    res += oSRAssetInspTypes.Load(null, compFilter, compOrder, true, true);
                    #endregion

                    // EnhanceInspectionTypeDataTable builds the pager, and LoadDataToGrid runs
                    // only if a pager came back.
                    if (res.IsSuccess && oSRAssetInspTypes != null)
                    {
                        // Set the Grid up.
                        res += EnhanceInspectionTypeDataTable(oSRAssetInspTypes, out pgrInspectionTypes);
                    }

                    if (res.IsSuccess && pgrInspectionTypes != null)
                    {
                        res += LoadDataToGrid(pgrInspectionTypes, m_InspectionType_Search_Grid_ID);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Given an AssetServiceRequest Collection, works out for each inspection type of the
        /// matching asset type the percentage of the collection it makes up.
        /// It returns this back as a DataTable so it can be loaded into the grid.
        /// </summary>
        private Result EnhanceInspectionTypeDataTable(IAssetInspectionServiceRequestCollection oSRAssetInspTypes, out DataTablePager dtpNew)
        {
            // Counts, per inspection type and asset type description, the links whose asset type
            // equals the asset type of the current case. It then turns each count into a rounded
            // percentage of the whole loaded collection. The result is four string columns: type,
            // description, a numeric percent for sorting and the same percent with a "%" sign.
            Result res = Result.Success;

            Hashtable htInspType = new Hashtable();
            string dummy = "";
            // Delimiter used both to join the key parts and to end every key, so each key splits
            // into at least three parts.
            string compIdentifer = "|";
            double holder;

            IAssetInspection oAssetInsp = this.CompList.GetByID(m_CL_COMMONASSETINSP) as IAssetInspection;
            IServiceRequest oServiceRequest =
                (IServiceRequest)NewComponent("Welririx.CRM.ServiceRequest", CurrentUser);
            oServiceRequest.ServiceRequestNumber = (int)GetStateValue(m_STATE_ServiceRequestNumber);
            res += oServiceRequest.LoadByKey();

            // The asset type to match is the request's asset type when the request has an asset
            // (key above 1), else the asset type of the shared asset inspection. If the request
            // fails to load it stays 0 and no rows are counted.
            int assetType = 0;
            if (res.IsSuccess)
            {
                if (oServiceRequest.Asset.AssetKey > 1)
                {
                    assetType = oServiceRequest.Asset.AssetType.AssetType;
                }
                else
                {
                    assetType = oAssetInsp.AssetType.AssetType;
                }
            }
            // AutoPage is turned off so the foreach walks the loaded records without paging.
            if (oAssetInsp != null && res.IsSuccess)
            {
                oSRAssetInspTypes.AutoPage = false;

                foreach (IAssetInspectionServiceRequest oLine in oSRAssetInspTypes)
                {
                    // If it doesn't match.. don't add.
                    if (oLine.AssetInspection.Asset.AssetType.AssetType == assetType)
                    {
                        // Encode the inspection type and the asset type description.
                        dummy = oLine.AssetInspection.InspectionType.ToString() +
                            "|" +
                            oLine.AssetInspection.Asset.AssetType.Description.ToString() +
                            compIdentifer;

                        // Hashtable counter: the first hit stores 1, each repeat adds 1 to the
                        // boxed int.
                        if (htInspType.Contains(dummy))
                            htInspType[dummy] = (int)htInspType[dummy] + 1;
                        else
                            htInspType.Add(dummy, 1);
                    }
                }
            }
            // All four columns are strings, including the percentage, so the grid receives text
            // values.
            DataTable dtbNew = new DataTable();
            DataColumn dtc1 = new DataColumn("INSPTYPE");
            DataColumn dtc2 = new DataColumn("TYPEDESC");
            DataColumn dtc3 = new DataColumn("gcMatchHidden");
            DataColumn dtc4 = new DataColumn("gcMatch");

            dtc1.DataType = Type.GetType("System.String");
            dtc2.DataType = Type.GetType("System.String");
            dtc3.DataType = Type.GetType("System.String");
            dtc4.DataType = Type.GetType("System.String");

            dtbNew.Columns.Add(dtc1);
            dtbNew.Columns.Add(dtc2);
            dtbNew.Columns.Add(dtc3);
            dtbNew.Columns.Add(dtc4);

            DataRow row;
            String[] array;

            System.Collections.IDictionaryEnumerator e = htInspType.GetEnumerator();
            while (e.MoveNext())
            {
                row = dtbNew.NewRow();

                // The divisor is the whole collection count, not just the matching lines.
                // Percentages therefore need not add up to 100. For example, 1 match out of 8
                // loaded links gives 12.5.
                holder = Convert.ToDouble((int)e.Value * 100) /
                    Convert.ToDouble(oSRAssetInspTypes.Count);

                // Math.Round uses round-half-to-even, so 12.5 becomes 12 and 37.5 becomes 38;
                // gcMatch then shows "12%".
                row[dtc3] = Convert.ToInt16(Math.Round(holder));
                row[dtc4] = row[dtc3].ToString() + "%";

                // A key "T1|Desc|" splits into "T1", "Desc" and an empty last part. The first two
                // fill INSPTYPE and TYPEDESC, and fewer than three parts leave both empty.
                array = e.Key.ToString().Split(compIdentifer.ToCharArray());

                if (array.Length >= 3)
                {
                    row[dtc1] = array[0];
                    row[dtc2] = array[1];
                }
                else
                {
                    row[dtc1] = "";
                    row[dtc2] = "";
                }
                dtbNew.Rows.Add(row);
            }

            // Wraps the finished table in a pager, which is what LoadDataToGrid accepts.
            dtpNew = new DataTablePager(dtbNew);

            return res;
        }

        /// <summary>
        /// Puts a pager's rows into a grid by id. It uses the grid's state value if the page holds
        /// one, else the Grid control itself. A missing grid or a null table returns error 32004
        /// with a localised message.
        /// </summary>
        private Result LoadDataToGrid(DataTablePager table, string sGridName)
        {
            Result res = Result.Success;

            if (table != null)
            {
                // The control value is used first; the control itself is looked up only when no
                // GridState value is available.
                GridState grdState = GetControlValue(sGridName) as GridState;
                if (grdState != null)
                {
                    res = grdState.AddData(table);
                }
                else
                {
                    // The boolean argument to AddData is the grid library's own option for this
                    // call.
                    Grid grd = (Grid)this.FindControl(sGridName);
                    if (grd != null)
                    {
                        res = grd.AddData(table, false);
                    }
                    else
                    {
                        // The default English text is overwritten by the localised string when one
                        // exists, but the result of the lookup is discarded and replaced by the
                        // error result.
                        string strMsg = "Invalid Results";
                        res = LoadLocalString(ref strMsg, "InvalidResults");
                        res = new Result(32004, ResultSeverity.Error,
                            strMsg);
                    }
                }
            }
            else
            {
                string strMsg = "Invalid Data Table";
                res = LoadLocalString(ref strMsg, "InvalidDataTable");
                res = new Result(32004, ResultSeverity.Error,
                    strMsg);
            }

            return res;
        }

        /// <summary>
        /// Opens the asset-type-specific create-inspection child applet for the stored service
        /// request, passing the request and the flag "S". The request's own asset type is
        /// preferred, then the request type's asset type (key above 1). With neither, a message
        /// tells the user the asset is missing.
        /// </summary>
        public Result OnInspectionTypePopup()
        {
            Result res = Result.Success;

            IServiceRequest oServiceRequest =
                (IServiceRequest)NewComponent("Welririx.CRM.ServiceRequest", CurrentUser);
            if ((GetStateValue(m_STATE_ServiceRequestNumber) != null) && oServiceRequest != null)
            {
                oServiceRequest.ServiceRequestNumber = (int)GetStateValue(m_STATE_ServiceRequestNumber);
                res += oServiceRequest.LoadByKey();

                if (res.IsSuccess && !res.IsNoDataFound)
                {
                    // Asset key and asset type code above 1 are treated as set, matching the
                    // checks used elsewhere in this class.
                    if (oServiceRequest.Asset.AssetKey > 1)
                    {
                        res += CallChildApplet(
                            BaseClassUtil.GetAssetCreateInspectionAppletMoniker(
                            oServiceRequest.Asset.AssetType.AssetType,
                            "S"),
                            null,
                            oServiceRequest,
                            true,
                            false);
                    }
                    else if (oServiceRequest.RequestType.AssetType.AssetType > 1)
                    {
                        res += CallChildApplet(
                            BaseClassUtil.GetAssetCreateInspectionAppletMoniker(
                            oServiceRequest.RequestType.AssetType.AssetType,
                            "S"),
                            null,
                            oServiceRequest,
                            true,
                            false);
                    }
                    else
                    {
                        res += OpenMessageBox(LoadLocalString("AssetMissingAtAddAssetInsp"));
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Callback from a type lookup: each int argument is loaded into the shared type component,
        /// so when several ints arrive the last one is the type kept. If the last load succeeds
        /// with data, the grid selection is cleared and the type is set on the inspection and in
        /// EBInspectionType.
        /// </summary>
        public Result ReloadInspectionTypeCollection(params object[] obj)
        {
            Result res = Result.Success;
            IAssetInspectionServiceRequest oSRInspType;
            oSRInspType =
                (IAssetInspectionServiceRequest)NewComponent(
                "Welririx.AssetManagement.AssetInspectionServiceRequest", CurrentUser);

            if (obj.Length > 0)
            {
                IComponent serviceInsp = this.CompList.GetByID(m_CL_SERVINSP);
                IComponent servInspType =
                    CompList.GetByID(m_CL_SERVINSPTYPE);

                // Non-int arguments are ignored. If none are int, res stays Success and the
                // current contents of the type component are applied.
                foreach (Object iKey in obj)
                {
                    if (iKey is Int32)
                    {
                        servInspType.Clear();
                        servInspType.SetProperty("InspectionTypeKey", Int32.Parse(iKey.ToString()));
                        res = servInspType.LoadByKey();
                    }
                }

                // The grid selection is cleared so OnNextProcessToCreateServiceInspection, which
                // prefers exactly one selected row, uses the edit box value just set.
                if (res.IsSuccess && !res.IsNoDataFound)
                {
                    GridState gsTypes = (GridState)GetControlValue(m_InspectionType_Search_Grid_ID);
                    gsTypes.SelectedRows.Clear();

                    serviceInsp.SetProperty("InspectionType", servInspType);
                    res += SetControlValue("EBInspectionType", servInspType);
                }
            }
            return res;
        }

        /// <summary>
        /// Closes the wizard, modal or not according to the stored flag. The asset inspection and a
        /// request object with the stored number are passed back only when a request number is
        /// stored and the asset inspection is loaded; otherwise the view closes without values.
        /// </summary>
        public Result CloseRule()
        {
            Result res = Result.Success;

            bool? isModal = this.GetStateValue(m_STATE_IsModal) as bool?;

            // The "as int?" read yields no value when no request number is stored or it is not an
            // int.
            int? srNumber = this.GetStateValue(m_STATE_ServiceRequestNumber) as int?;
            if (srNumber.HasValue)
            {
                IAssetInspection oAssetInsp = this.CompList.GetByID(m_CL_COMMONASSETINSP) as IAssetInspection;
                // IsLoaded means the inspection was saved or loaded. Only then are the saved
                // inspection and request handed to the caller.
                if (oAssetInsp != null && oAssetInsp.IsLoaded)
                {
                    IServiceRequest oServiceRequest =
                        (IServiceRequest)NewComponent("Welririx.CRM.ServiceRequest", CurrentUser);
                    oServiceRequest.ServiceRequestNumber = srNumber.Value;

                    if (isModal.HasValue && isModal.Value)
                    {
                        res = this.CloseModalView(true, oAssetInsp, oServiceRequest);
                    }
                    else
                    {
                        res = this.CloseView(true, oAssetInsp, oServiceRequest);
                    }
                }
                else
                {
                    if (isModal.HasValue && isModal.Value)
                    {
                        res = this.CloseModalView();
                    }
                    else
                    {
                        res = this.CloseView();
                    }
                }
            }
            else
            {
                if (isModal.HasValue && isModal.Value)
                {
                    res = this.CloseModalView();
                }
                else
                {
                    res = this.CloseView();
                }
            }

            return res;
        }

        /// <summary>
        /// Prepares the inspection detail page for the type key in cPages[1]. It loads the type,
        /// sets the info button and keeps only one of Next or Finish. It then fills the unit
        /// drop-downs, adds detail page extensions, hides the sample unit grid when unused, and
        /// copies asset length or depth into the inspection.
        /// </summary>
        private Result SetupInspectionPage(string[] cPages)
        {
            Result res = Result.Success;

            IComponent serviceInsp = this.CompList.GetByID(m_CL_SERVINSP);
            IComponent servInspType =
                CompList.GetByID(m_CL_SERVINSPTYPE);

            // Int32.Parse throws if the token's key part is not a number, so "Insp" tokens must
            // carry a numeric key.
            servInspType.Clear();
            servInspType.SetProperty("InspectionTypeKey", Int32.Parse(cPages[1]));
            res = servInspType.LoadByKey();

            if (res.IsSuccess && !res.IsNoDataFound)
            {
                serviceInsp.SetProperty("InspectionType", servInspType);
            }

            // Added to the load result so a failure to queue the button command is reported too.
            res += SetInfoButton();

            // Set the Buttons
            NavigationBar oNavCtrl = (NavigationBar)this.FindControl(m_NavBar_ID);
            // An observation setting of "None" means no observation step follows: Next is removed
            // and Finish kept. Any other setting removes Finish and keeps Next.
            if (oNavCtrl != null)
            {
                if (servInspType.GetProperty("ObservationSetting").ToString() == "None")
                {
                    IWebControlBase oControl = (IWebControlBase)this.FindControl("NextButton");
                    if (oControl != null)
                    {
                        oNavCtrl.Items.Remove(oControl as Button);
                    }
                }
                else
                {
                    IWebControlBase oControl = (IWebControlBase)this.FindControl("FinishButton");
                    if (oControl != null)
                    {
                        oNavCtrl.Items.Remove(oControl as Button);
                    }
                }
            }

            if (res.IsSuccess)
            {
                // Each later stage assigns res rather than adding to it, and each runs only if the
                // result just before it succeeded.
                XmlDocument doc = null;
                res = XmlUtils.LoadXMLDomFromFile(
                    ServerApplication.Path + CONFIGFILENAME, ref doc);

                DropDownBox ddLengthUOM, ddWidthUOM,
                    ddsldbHeightUOM, ddsldbDiameterUOM, ddsldbDepthUOM;

                ddLengthUOM = FindControl("ddbLengthUOM") as DropDownBox;
                ddWidthUOM = FindControl("ddbWidthUOM") as DropDownBox;
                ddsldbDiameterUOM = FindControl("ddbSurveyedDiameterUOM") as DropDownBox;
                ddsldbHeightUOM = FindControl("ddbSurveyedHeightUOM") as DropDownBox;
                ddsldbDepthUOM = FindControl("ddbSurveyedDepthUOM") as DropDownBox;

                // Each UOM node supplies a stored value attribute and a name that is localised;
                // nodes whose localised name is empty are skipped.
                XmlNodeList list = doc.SelectNodes("//LENGTH/UNITSOFMEASURE/UOM");

                foreach (XmlNode node in list)
                {
                    string value = node.Attributes["value"].Value;
                    string lclName = AssetUnitsOfMeasure.GetLocalizedUOMName("LENGTH", node.Attributes["name"].Value);
                    // The same option is added to each of the five drop-downs present on the page,
                    // so their lists stay identical.
                    if (lclName != "")
                    {
                        if (ddLengthUOM != null)
                            ddLengthUOM.Items.Add(new DropDownItem(lclName, value));
                        if (ddWidthUOM != null)
                            ddWidthUOM.Items.Add(new DropDownItem(lclName, value));
                        if (ddsldbDiameterUOM != null)
                            ddsldbDiameterUOM.Items.Add(new DropDownItem(lclName, value));
                        if (ddsldbDepthUOM != null)
                            ddsldbDepthUOM.Items.Add(new DropDownItem(lclName, value));
                        if (ddsldbHeightUOM != null)
                            ddsldbHeightUOM.Items.Add(new DropDownItem(lclName, value));
                    }
                }

                // A blank-text option with value "None" is appended last and made the default, so
                // an unset unit shows as blank.
                if (ddLengthUOM != null)
                {
                    ddLengthUOM.Items.Add(new DropDownItem("", "None"));
                    ddLengthUOM.DefaultValue = "None";
                }

                if (ddWidthUOM != null)
                {
                    ddWidthUOM.Items.Add(new DropDownItem("", "None"));
                    ddWidthUOM.DefaultValue = "None";
                }

                if (ddsldbDiameterUOM != null)
                {
                    ddsldbDiameterUOM.Items.Add(new DropDownItem("", "None"));
                    ddsldbDiameterUOM.DefaultValue = "None";
                }

                if (ddsldbHeightUOM != null)
                {
                    ddsldbHeightUOM.Items.Add(new DropDownItem("", "None"));
                    ddsldbHeightUOM.DefaultValue = "None";
                }

                if (ddsldbDepthUOM != null)
                {
                    ddsldbDepthUOM.Items.Add(new DropDownItem("", "None"));
                    ddsldbDepthUOM.DefaultValue = "None";
                }
                // Adds the detail page extensions configured for the chosen type, evaluated
                // against the service inspection.
                res = CheckForDetailPages(serviceInsp);
            }

            if (res.IsSuccess)
            {
                // Dont show the SampleUnit grid if it isn't required
                Grid grd = (Grid)this.FindControl("gdSampleUnit");
                // The sample unit grid is removed from its parent control unless the type's
                // observation setting is SampleUnits, compared by enum name.
                if (grd != null && servInspType.GetProperty("ObservationSetting").ToString() != InspectionObservation.SampleUnits.ToString())
                {
                    grd.Parent.Controls.Remove(grd);
                }
            }

            if (res.IsSuccess)
            {
                // Passes the inspection's asset key as an int. OnUnitIdChanged treats an int
                // argument as an asset key and copies length or depth from the typed asset.
                int assetType = Converter.CastToInt(serviceInsp.GetProperty("Asset.AssetKey"));
                res = OnUnitIdChanged(assetType);
            }

            return res;
        }

        /// <summary>
        /// Prepares the index results page shown after finishing. It binds the asset control to the
        /// service inspection moniker and its asset type, shows the inspection number, hides the
        /// observation restart template when the setting is None, and loads the index history for
        /// the inspection.
        /// </summary>
        private Result SetupInspIndexPage(string[] cPages)
        {
            Result res = Result.Success;

            IComponent oServiceInsp = this.CompList.GetByID(m_CL_SERVINSP);

            if (oServiceInsp != null)
            {
                // Sets Unit Info Control's balues.
                AssetControl oAssetID = this.FindControl("ACAsset") as AssetControl;
                if (oAssetID != null)
                {
                    // Limits the asset control to the single asset type of the inspection
                    // ("DirectlySpecified" plus that type code).
                    oAssetID.Bind_Moniker = m_MON_SERVINSP;

                    IAssetType assetType = (IAssetType)oServiceInsp.GetProperty("Asset.AssetType");
                    if (assetType != null)
                    {
                        oAssetID.LabelText = assetType.Description;
                        oAssetID.AssetListID = "DirectlySpecified";
                        oAssetID.AssetTypeList = assetType.AssetType.ToString();
                    }

                }

                // Inspection Number
                Label lbNumber = this.FindControl<Label>("lbInspectionNo");
                if (lbNumber != null)
                {
                    lbNumber.Text = oServiceInsp.GetProperty("InspectionNumber").ToString();
                }

                // Observation Settings
                if ((InspectionObservation)oServiceInsp.GetProperty("ObservationSetting") == InspectionObservation.None)
                {
                    TextTemplate ttHidden = this.FindControl<TextTemplate>("ttSameInfoAndObs");
                    if (ttHidden != null)
                    {
                        ttHidden.Visible = false;
                    }
                }

                // The index history collection is filtered by inspection number from cPages[1] and
                // category "service" before Load.
                IComponentCollection htIndexes = (IComponentCollection)CompList.GetByID(m_CL_NDXHISTCOL);
                htIndexes.SetProperty("Inspection", Int32.Parse(cPages[1]));
                htIndexes.SetProperty("InspectionCategory", "service");

                res = htIndexes.Load();
            }

            return res;
        }

        /// <summary>
        /// Method to open up an InfoViewer
        /// </summary>
        public Result OpenInfoviewer()
        {
            // Opens the info viewer applet with the inspection number. The cast requires
            // InspectionNumber to hold an int.
            IComponent oServInsp = this.CompList.GetByID(m_CL_SERVINSP);
            int insptype = (int)oServInsp.GetProperty("InspectionNumber");

            return OpenApplet(m_APP_INFOVIEWER, insptype);
        }

        /// <summary>
        /// Finds detail page extensions for the inspection's type and adds them to the page form
        /// under m_PAGE_CREATESERVINSPNAME. A detail is used only if its class name is not blank,
        /// it is inside its effective and expiry dates, and its optional condition handler does not
        /// return false.
        /// </summary>
        public Result CheckForDetailPages(IComponent serviceInsp)
        {
            Result result = Result.Success;

            // The family and component names parsed from the detail moniker build the filter and
            // sort ids.
            string abbrev = Moniker.GetFamilyName(m_MON_SERVINSPTYPEDETAIL);
            string rootname = Moniker.GetCompName(m_MON_SERVINSPTYPEDETAIL);

            IComponentCollection oDetailPageColl =
                (IComponentCollection)NewComponent(m_MON_SERVINSPTYPEDETAIL + "Collection", CurrentUser);

            // Filters by the inspection type key of the service inspection and sorts by the
            // detail's DisplayOrder ascending, so extensions appear in that order.
            DBOperativeCollection filter1 = new DBOperativeCollection();
            filter1.Add(new IDOperativeByCommonID(abbrev, rootname));

            DBOperativeCollection sort1 = new DBOperativeCollection();
            sort1.Add(new IDOperativeByCommonID(abbrev, rootname + ".ServiceInspDetailKey.DisplayOrder", OrderByDirection.Ascending));

            DBOperativeCollection filter2 = new DBOperativeCollection();
            // A missing type key casts to whatever Converter.CastToInt returns for it, which then
            // filters the details.
            filter2.Add(new IDOperativeByCommonID(
                abbrev,
                rootname + ".InspTypeKey",
                Converter.CastToInt(
                serviceInsp.GetProperty("InspectionType.InspectionTypeKey"))));

            // Child collections are reloaded so the ServiceInspDetailKey data used below is
            // present on each detail.
            result = oDetailPageColl.Load(filter1, filter2, sort1, false, true, new MappingScope(MappingScope.MappingScopeEnum.ReloadChildCollections));

            if (result.IsSuccess)
            {
                // The array list is not used further in the shown method.
                ArrayList localArray = new ArrayList();

                AgencyPageExtension apePageExtInfo = null;
                AgencyPageExtensionColl apcPageExtCollection;

                // try to load detail pages associated with
                // the inspection type
                string className;
                DateTime effDate;
                DateTime expDate;
                bool displayDetailPage;
                int conditionMetaKey;
                object condition = false;
                string sqlTitle;

                apcPageExtCollection = new AgencyPageExtensionColl();

                foreach (IComponent detailComp in oDetailPageColl)
                {
                    // Details with a blank class name are skipped because GetPageExtension needs a
                    // class name.
                    className = detailComp.GetProperty("ServiceInspDetailKey.ClassName").ToString();

                    if (className.Trim() != "")
                    {
                        // An unset date equals NullDefault.DateTimeDefault and counts as open. For
                        // today = the 10th, a detail effective from the 1st with no expiry is
                        // shown, and one expiring on the 9th is not.
                        effDate = DateTime.Parse(detailComp.GetProperty("ServiceInspDetailKey.EffectiveDate").ToString());
                        expDate = DateTime.Parse(detailComp.GetProperty("ServiceInspDetailKey.ExpireDate").ToString());

                        // check eff date to include this when display it
                        if (effDate == NullDefault.DateTimeDefault ||
                            effDate <= ServerApplication.GetDateToday())
                        {
                            // check exp date to include this when display it
                            if (expDate == NullDefault.DateTimeDefault ||
                                expDate >= ServerApplication.GetDateToday())
                            {
                                // The default is to show the page. conditionMetaKey starts at 1,
                                // and TryParse sets it to 0 when the handler key is not a number.
                                displayDetailPage = true;
                                conditionMetaKey = 1;

                                // Only handler keys above 1 trigger a condition check, so 0 and 1
                                // both mean no condition.
                                int.TryParse(detailComp.GetProperty("ServiceInspDetailKey.AddOnConditionFormula.HandlerKey").ToString(), out conditionMetaKey);
                                condition = false;

                                // there is a specific event, so invoke it before build the observation
                                // specific group.  This event is need to be on a function that will return
                                // true or false based on condition
                                if (conditionMetaKey > 1)
                                {
                                    // The handler is invoked with the service inspection. Its out
                                    // value decides visibility only when the call succeeded and
                                    // returned a real bool, so any other value keeps the page
                                    // shown.
                                    result += ServerApplication.InvokeSpecificEvent(
                                        conditionMetaKey,
                                        CurrentUser,
                                        out condition,
                                        serviceInsp);

                                    // The check against typeof(bool) ignores nulls and other
                                    // types, so only a returned false hides a page.
                                    if (result.IsSuccess && condition != null
                                        && condition.GetType() == typeof(bool))
                                    {
                                        displayDetailPage = (bool)condition;
                                    }
                                }

                                // GetPageExtension fills apePageExtInfo by reference. A configured
                                // Title replaces the extension's own title, and ParentComponent
                                // binds the extension to the inspection.
                                if (displayDetailPage)
                                {
                                    // This assignment replaces the result of the condition check,
                                    // so a failed condition call does not stop other extensions.
                                    result = ServerApplication.GetPageExtension(className, ref apePageExtInfo);
                                    if (result.IsSuccess && apePageExtInfo != null)
                                    {
                                        sqlTitle = detailComp.GetProperty<string>("ServiceInspDetailKey.Title");
                                        if (!String.IsNullOrEmpty(sqlTitle))
                                        {
                                            apePageExtInfo.Title = sqlTitle;
                                        }

                                        apePageExtInfo.ParentComponent = serviceInsp;
                                        apcPageExtCollection.Add(apePageExtInfo);
                                    }
                                }
                            }
                        }
                    }
                }

                // The collection is added even when empty; the null check can only pass here,
                // since it was created above.
                if (apcPageExtCollection != null &&
                    result.IsSuccess)
                {
                    result = ServerControlUtils.AddPageExtensionCollection(
                        apcPageExtCollection, m_PAGE_CREATESERVINSPNAME, Page.Form);
                }
            }

            return result;
        }

        /// <summary>
        /// Shapes the observation modal for the type's observation setting. Measured removes the
        /// sample unit group and fills the four distance units; FreeForm removes both groups and
        /// moves the attachments control; SampleUnits removes the measured group. Types without
        /// components lose the component type box, and for roadway inspections the feature controls
        /// are removed or filled.
        /// </summary>
        private Result SetupObservationPage()
        {
            Result res = Result.Success;

            // Only these three observation pages are adjusted; other views reaching the "InspObs"
            // branch are left unchanged.
            if (this.Page.ViewPage == "AssetServiceInspObsInfoWithPos.aspx" ||
                this.Page.ViewPage == "AssetFeatureInspObsInfo.aspx" ||
                this.Page.ViewPage == "AssetServiceInspObsInfo.aspx")
            {
                IComponent oTypeComp = this.CompList.GetByID(m_CL_SERVINSPTYPE);
                if (oTypeComp != null)
                {
                    // An update (the flag is false) starts with the save button disabled. The bool
                    // cast needs NewItemOnGrid or UpdateItemOnGrid to have stored the flag.
                    bool isAdd = (bool)this.GetStateValue(m_ISOBSADD);
                    if (!isAdd)
                    {
                        res = this.Page.AddCommand(new CmdSetInternalButtonDisabled("savebutton", true));
                    }

                    // Both values are read from the shared type component, so they reflect the
                    // type chosen for the inspection.
                    bool bUseCompT = (bool)oTypeComp.GetProperty("UsesComponents");
                    InspectionObservation iObsType = (InspectionObservation)oTypeComp.GetProperty("ObservationSetting");

                    /*
                     * since asset inspection transaction UI all components
                     * have same children, so just need to get it one by one
                     * to see if it exist on this UI, as well as will be part
                     * the basic purpose for serveral UI
                     */
                    GroupBox gbSampleUnit;
                    EditBox ebCompT;
                    DropDownBox ddbFeature;
                    EditBox ebFeatureType, ebFeatureValue;
                    // The three branches repeat the same component-type and roadway-feature
                    // removal; only the group boxes and units differ.
                    if (iObsType == InspectionObservation.Measured)
                    {
                        gbSampleUnit = (GroupBox)this.FindControl("gbSampleUnit");
                        if (gbSampleUnit != null)
                        {
                            gbSampleUnit.Parent.Controls.Remove(gbSampleUnit);
                        }

                        if (!bUseCompT)
                        {
                            ebCompT = (EditBox)this.FindControl("EbComponentType");
                            if (ebCompT != null)
                            {
                                ebCompT.Parent.Controls.Remove(ebCompT);
                            }

                            if ((bool)this.GetStateValue(isRoadwayInsp))
                            {
                                ddbFeature = (DropDownBox)this.FindControl("ddbFeature");
                                if (ddbFeature != null)
                                {
                                    ddbFeature.Parent.Controls.Remove(ddbFeature);
                                }

                                ebFeatureType = (EditBox)this.FindControl("ebFeatureType");
                                if (ebFeatureType != null)
                                {
                                    ebFeatureType.Parent.Controls.Remove(ebFeatureType);
                                }

                                ebFeatureValue = (EditBox)this.FindControl("ebFeatureValue");
                                if (ebFeatureValue != null)
                                {
                                    ebFeatureValue.Parent.Controls.Remove(ebFeatureValue);
                                }
                            }
                        }

                        // init units of measures
                        XmlDocument doc = null;
                        // The XML file is loaded again on every observation page load to fill the
                        // distance units.
                        res = XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + CONFIGFILENAME, ref doc);

                        HControls.DropDownBox ddbFromUOM = this.FindControl("ddbFromUOM") as DropDownBox;
                        HControls.DropDownBox ddbToUOM = this.FindControl("ddbToUOM") as DropDownBox;
                        HControls.DropDownBox ddbWidthUOM = this.FindControl("ddbWidthUOM") as DropDownBox;
                        HControls.DropDownBox ddbOffsetUOM = this.FindControl("ddbOffsetUOM") as DropDownBox;

                        // Same rule as the inspection page: the option value comes from the UOM
                        // node, and nodes whose localised name is empty are skipped. The four
                        // drop-downs are used without null checks, so Measured pages must contain
                        // all of them.
                        XmlNodeList list = doc.SelectNodes("//LENGTH/UNITSOFMEASURE/UOM");
                        foreach (XmlNode node in list)
                        {
                            string value = node.Attributes["value"].Value;
                            string lclName = AssetUnitsOfMeasure.GetLocalizedUOMName("LENGTH", node.Attributes["name"].Value);
                            if (lclName != "")
                            {
                                ddbFromUOM.Items.Add(new DropDownItem(lclName, value));
                                ddbToUOM.Items.Add(new DropDownItem(lclName, value));
                                ddbWidthUOM.Items.Add(new DropDownItem(lclName, value));
                                ddbOffsetUOM.Items.Add(new DropDownItem(lclName, value));
                            }
                        }
                        // Each list ends with the blank "None" option as its default.
                        ddbFromUOM.Items.Add(new DropDownItem("", "None"));
                        ddbFromUOM.DefaultValue = "None";

                        ddbToUOM.Items.Add(new DropDownItem("", "None"));
                        ddbToUOM.DefaultValue = "None";

                        ddbWidthUOM.Items.Add(new DropDownItem("", "None"));
                        ddbWidthUOM.DefaultValue = "None";

                        ddbOffsetUOM.Items.Add(new DropDownItem("", "None"));
                        ddbOffsetUOM.DefaultValue = "None";
                    }
                    else if (iObsType == InspectionObservation.FreeForm)
                    {
                        // Free-form observations use neither sample units nor measured distances,
                        // so both groups are removed.
                        gbSampleUnit = (GroupBox)this.FindControl("gbSampleUnit");
                        if (gbSampleUnit != null)
                        {
                            gbSampleUnit.Parent.Controls.Remove(gbSampleUnit);
                        }

                        GroupBox gbMeasured = (GroupBox)this.FindControl("gbMeasured");
                        if (gbMeasured != null)
                        {
                            gbMeasured.Parent.Controls.Remove(gbMeasured);
                        }

                        // The attachments control's TOP style is set to GroupBox1's height minus 1
                        // pixel. For a height of 200 it becomes "199px", which moves it up into
                        // the space of the removed groups. GroupBox1 must exist whenever the
                        // attachments control does.
                        AttachmentsCtl attachCtl = (AttachmentsCtl)this.FindControl("AttachmentsCtl1");
                        GroupBox gb = (GroupBox)this.FindControl("GroupBox1");
                        if (attachCtl != null)
                        {
                            attachCtl.Style["TOP"] = ((double)(gb.Height.Value - 1)).ToString() + "px";
                        }

                        if (!bUseCompT)
                        {
                            ebCompT = (EditBox)this.FindControl("EbComponentType");
                            if (ebCompT != null)
                            {
                                ebCompT.Parent.Controls.Remove(ebCompT);
                            }

                            if ((bool)this.GetStateValue(isRoadwayInsp))
                            {
                                ddbFeature = (DropDownBox)this.FindControl("ddbFeature");
                                if (ddbFeature != null)
                                {
                                    ddbFeature.Parent.Controls.Remove(ddbFeature);
                                }

                                ebFeatureType = (EditBox)this.FindControl("ebFeatureType");
                                if (ebFeatureType != null)
                                {
                                    ebFeatureType.Parent.Controls.Remove(ebFeatureType);
                                }

                                ebFeatureValue = (EditBox)this.FindControl("ebFeatureValue");
                                if (ebFeatureValue != null)
                                {
                                    ebFeatureValue.Parent.Controls.Remove(ebFeatureValue);
                                }

                            }
                        }
                    }
                    else if (iObsType == InspectionObservation.SampleUnits)
                    {
                        // Sample unit observations keep the sample unit group and bind the sample
                        // unit edit box to the observation moniker.
                        GroupBox gbMeasured = (GroupBox)this.FindControl("gbMeasured");
                        if (gbMeasured != null)
                        {
                            gbMeasured.Parent.Controls.Remove(gbMeasured);
                        }

                        EditBox ebSampleUnit = (EditBox)this.FindControl("ebSampleUnit");
                        if (ebSampleUnit != null)
                        {
                            ebSampleUnit.Moniker = m_MON_SERVINSPOBS;
                        }

                        if (!bUseCompT)
                        {
                            ebCompT = (EditBox)this.FindControl("EbComponentType");
                            if (ebCompT != null)
                            {
                                ebCompT.Parent.Controls.Remove(ebCompT);
                            }

                            if ((bool)this.GetStateValue(isRoadwayInsp))
                            {

                                ddbFeature = (DropDownBox)this.FindControl("ddbFeature");
                                if (ddbFeature != null)
                                {
                                    ddbFeature.Parent.Controls.Remove(ddbFeature);
                                }

                                ebFeatureType = (EditBox)this.FindControl("ebFeatureType");
                                if (ebFeatureType != null)
                                {
                                    ebFeatureType.Parent.Controls.Remove(ebFeatureType);
                                }

                                ebFeatureValue = (EditBox)this.FindControl("ebFeatureValue");
                                if (ebFeatureValue != null)
                                {
                                    ebFeatureValue.Parent.Controls.Remove(ebFeatureValue);
                                }
                            }
                        }
                    }

                    // if the asset is component feature(ie road, pavement, bridge)
                    // set the appropriate fields
                    if ((bool)this.GetStateValue(isRoadwayInsp))
                    {
                        // Roadway inspections whose type uses components show the observation's
                        // roadway attribute: the attribute type selects the feature drop-down,
                        // with "Element" when none is set. The attribute key then loads the
                        // Element, Lane or Marking to show its definition code and value.
                        if (bUseCompT)
                        {
                            Roadway.IRWServiceInspectionObservation
                                oObs =
                                (Roadway.IRWServiceInspectionObservation)
                                this.CompList.GetByID(m_CL_SERVINSPOBS);

                            // The cast to the roadway observation interface requires the working
                            // observation to be of that roadway kind.
                            string compType = oObs.RoadwayAttributeType;
                            int compKey = oObs.RoadwayAttribute;

                            DropDownBox ddbCompType;
                            ddbCompType = (DropDownBox)this.FindControl("ddbFeature");
                            if (ddbCompType != null)
                            {
                                if (compType.Length > 0)
                                    ddbCompType.SelectedValue = compType;
                                else
                                    ddbCompType.SelectedValue = "Element";
                            }

                            // Keys of 1 or below mean no attribute is set, so the feature boxes
                            // are left as they are.
                            if (compKey > 1)
                            {
                                // Attribute type strings other than the three handled cases leave
                                // the feature boxes unchanged.
                                switch (compType)
                                {
                                    case "Element":
                                        Roadway.IElement oElement =
                                            (Roadway.IElement)this.NewComponent("Welririx.AssetManagement.Roadway.Element");
                                        if (oElement != null)
                                        {
                                            oElement.ElementKey = compKey;
                                            res = oElement.LoadByKey();
                                            if (res.IsSuccess)
                                            {
                                                EditBox featureType;
                                                featureType = (EditBox)this.FindControl("ebFeatureType");
                                                if (featureType != null)
                                                    featureType.Text = oElement.ElementDefinition.Code;

                                                EditBox featureValue;
                                                featureValue = (EditBox)this.FindControl("ebFeatureValue");
                                                if (featureValue != null)
                                                    featureValue.Text = oElement.CharacterFieldValue;
                                            }
                                        }
                                        break;
                                    case "Lane":
                                        Roadway.ILane oLane =
                                            (Roadway.ILane)this.NewComponent("Welririx.AssetManagement.Roadway.Lane");
                                        if (oLane != null)
                                        {
                                            oLane.RoadwayLaneKey = compKey;
                                            res = oLane.LoadByKey();
                                            if (res.IsSuccess)
                                            {
                                                EditBox featureType;
                                                featureType = (EditBox)this.FindControl("ebFeatureType");
                                                if (featureType != null)
                                                    featureType.Text = oLane.LaneDefinition.Code;

                                                EditBox featureValue;
                                                featureValue = (EditBox)this.FindControl("ebFeatureValue");
                                                if (featureValue != null)
                                                    featureValue.Text = oLane.CharacterFieldValue;
                                            }
                                        }
                                        break;
                                    case "Marking":
                                        Roadway.IMarking oMarking =
                                            (Roadway.IMarking)this.NewComponent(
                                            "Welririx.AssetManagement.Roadway.Marking");
                                        if (oMarking != null)
                                        {
                                            oMarking.RoadwayMarkingKey = compKey;
                                            res = oMarking.LoadByKey();
                                            if (res.IsSuccess)
                                            {
                                                EditBox featureType;
                                                featureType = (EditBox)this.FindControl("ebFeatureType");
                                                if (featureType != null)
                                                    featureType.Text = oMarking.MarkingDefinition.Code;

                                                EditBox featureValue;
                                                featureValue = (EditBox)this.FindControl("ebFeatureValue");
                                                if (featureValue != null)
                                                    featureValue.Text = oMarking.CharacterFieldValue;
                                            }
                                        }
                                        break;

                                }
                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Adds the detail page extension named by the observation's definition to the observation
        /// page, and sets m_HasDetailPage so SwapObsDetailPage knows a detail page is in use. It
        /// also ticks the grouted box when the observation has an IsGrouted column whose value is
        /// true.
        /// </summary>
        private Result SetupObsDetailPage()
        {
            Result res = Result.Success;

            AgencyPageExtension pageExt = null;
            AgencyPageExtensionColl pageExtColl = new AgencyPageExtensionColl();

            IComponent obsComp = this.CompList.GetByID(m_CL_SERVINSPOBS);

            if (obsComp != null)
            {
                // The schema check comes first so observation kinds without an IsGrouted column
                // are skipped; the bool cast then requires a bool value.
                if (obsComp.GetTheSchemaTable().Columns.GetByCommonId("IsGrouted") != null
                    && (bool)obsComp.GetProperty("IsGrouted"))
                {
                    CheckBox chkGrouted = (CheckBox)FindControl(GetDecoratedName("chkGrouted"));

                    if (chkGrouted != null)
                    {
                        chkGrouted.Checked = true;
                    }
                }

                // A blank name means the definition has no detail page and nothing is added.
                string obsDetailPageName = obsComp.GetProperty("ObservationDefinition.ObsDetailPageName").ToString();
                if (obsDetailPageName.Trim().Length > 0)
                {
                    // The result of GetPageExtension is not checked; a null extension alone means
                    // nothing is added.
                    ServerApplication.GetPageExtension(obsDetailPageName, ref pageExt);
                    if (pageExt != null)
                    {
                        pageExt.ParentComponent = obsComp;
                        pageExtColl.Add(pageExt);

                        res += ServerControlUtils.AddPageExtensionCollection(
                            pageExtColl, "AssetServiceInspObsInfo.aspx", Page.Form);
                        // m_HasDetailPage is saved in state, so it stays true on later requests
                        // until state is cleared.
                        m_HasDetailPage = true;
                    }
                }
            }

            return res;
        }


        /// <summary>
        /// Enables the information button only when the inspection's type has non-blank standard
        /// operating procedure text; otherwise it is disabled.
        /// </summary>
        private Result SetInfoButton()
        {
            Result res = Result.Success;

            IComponent oInspComp = this.CompList.GetByID(m_CL_SERVINSP);

            if (oInspComp != null)
            {
                bool isDisable = true;

                string procdef = oInspComp.GetProperty("InspectionType.StandardOperatingProcedure").ToString();

                if (procdef != null && procdef.Trim() != "")
                {
                    isDisable = false;
                }

                // The enable state is sent as a page command, so it is applied on the client after
                // the page builds.
                res = this.Page.AddCommand(new CmdSetInternalButtonDisabled("btnInformation", isDisable));
            }

            return res;
        }
        #endregion

        #region Expand Node

        /// <summary>
        /// Fills the inspection type tree. Only the "Root" node is expanded, with one leaf per
        /// available type the user may add, sorted by name. When no types are found the tree is
        /// told the root has no more nodes.
        /// </summary>
        public Result ExpandNode(string nodeId)
        {
            Result res = Result.Success;

            // Starts with the configured access path. It is replaced by the asset type's own
            // inspection access path when the tree is filtered to a non-system asset type.
            string strAccessGroup = m_InspTypeAccessGroupPath;

            if (nodeId == "Root")
            {
                Hashtable inspTypesHt = new Hashtable();
                IComponentCollection insptypecol =
                    (IComponentCollection)NewComponent(m_MON_SERVINSPTYPE + "Collection", CurrentUser);

                if (insptypecol != null)
                {
                    // The tree is filtered to m_ASSETTYPECODE only when the code is above 1 and
                    // not a system type; otherwise all types are listed.
                    if (m_ASSETTYPECODE > 1)
                    {
                        IAssetType assetType =
                            base.NewComponent<IAssetType>();
                        assetType.AssetType = m_ASSETTYPECODE;
                        if (!assetType.IsSystemType())
                        {
                            insptypecol.SetProperty("AssetType", m_ASSETTYPECODE);
                            strAccessGroup = assetType.GetInspectionAccessPath();
                        }
                    }

                    // find a method to get all service inspection types available
                    Type type = insptypecol.GetType();
                    // The collection's GetServiceInspTypes method is found by reflection: the
                    // first public method of that name whose second parameter type name contains
                    // "Hashtable". It is called with true and the hashtable.
                    MethodInfo[] methods = type.GetMethods();
                    object[] args = new object[2] { true, inspTypesHt };
                    foreach (MethodInfo method in methods)
                    {
                        if (method.Name == "GetServiceInspTypes" &&
                            method.GetParameters().Length > 0 &&
                            method.GetParameters()[1].ParameterType.FullName.IndexOf("Hashtable") != -1)
                        {
                            res = (Result)method.Invoke(insptypecol, args);
                            // args[1] is read back after the call because a by-reference parameter
                            // can replace the hashtable instance in the argument array.
                            inspTypesHt = (Hashtable)args[1];
                            break;
                        }
                    }
                }

                if (res.IsSuccess)
                {
                    // The hashtable maps type ids to display names; an empty one reports that the
                    // root has no children.
                    if (inspTypesHt.Count > 0)
                    {
                        IEnumerable<DictionaryEntry> keys = null;
                        // SortStringList orders the entries by name for display.
                        res = this.SortStringList(inspTypesHt, out keys);

                        if (keys != null && res.IsSuccess)
                        {
                            foreach (System.Collections.DictionaryEntry entry in keys)
                            {
                                string id = entry.Key.ToString();
                                string name = (string)entry.Value;

                                // Each leaf is an id and name with a page icon and no children. It
                                // is added only if the user has the right, for example "<path>" +
                                // "Pipe" + "/Add" for a type named Pipe.
                                if (this.CurrentUser.HaveAccRight(strAccessGroup + name + "/Add"))
                                {
                                    TreeNodeWeb nodedefinition = new TreeNodeWeb(id, name);
                                    nodedefinition.IconUrl = "page";
                                    nodedefinition.MightHaveChildren = false;

                                    Page.AddCommand(new CmdAddTreeNode("ServiceTree", nodeId, nodedefinition));
                                }
                            }
                        }
                    }
                    else
                    {
                        Page.AddCommand(new CmdNoMoreTreeNodes("ServiceTree", nodeId));
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Turns the hashtable into entries ordered by value. The entries are copied into a
        /// SortedDictionary keyed by the original keys, then a LINQ query orders them by value. The
        /// query runs when the caller enumerates it, so only the copy step is inside the try.
        /// </summary>
        private Result SortStringList(Hashtable ht, out IEnumerable<DictionaryEntry> keys)
        {
            Result res = Result.Success;

            keys = null;

            try
            {
                SortedDictionary<object, object> sd = new SortedDictionary<object, object>();
                IDictionaryEnumerator enu = ht.GetEnumerator();

                while (enu.MoveNext())
                {
                    sd.Add(enu.Key, enu.Value);
                }

                // orderby is a stable sort, so entries with equal names keep the key order of the
                // SortedDictionary.
                keys = from item in sd
                       orderby item.Value
                       select new DictionaryEntry(item.Key, item.Value);
            }
            catch (Exception ex)
            {
                // Any exception while copying becomes an error result with code -1, and keys stays
                // null, which ExpandNode checks.
                res = new Result(-1, ResultSeverity.Error, ex);
            }

            return res;
        }
        #endregion

        #region Inspection Type Events
        /// <summary>
        /// Handles a click on a tree node by loading the clicked type into the shared type
        /// component, or leaving it cleared for the root.
        /// </summary>
        public Result ClickNode()
        {
            Result res = Result.Success;

            TreeSelectionState tss = GetControlValue("ServiceTree") as TreeSelectionState;
            // Assumes the tree control value is a TreeSelectionState; the ActionNodeId is the id
            // given to the node in ExpandNode.
            string actionId = tss.ActionNodeId;

            IComponent servInspType =
                CompList.GetByID(m_CL_SERVINSPTYPE);
            // The type is cleared first so clicking the root leaves no type selected.
            servInspType.Clear();

            if (actionId != null &&
                actionId != "Root")
            {
                servInspType.SetProperty("InspectionTypeKey", Int32.Parse(actionId));
                res = servInspType.LoadByKey();
            }

            return res;
        }

        /// <summary>
        /// Moves from the intake page to the inspection page. The type code comes from the single
        /// selected grid row, or else from the EBInspectionType box. Without either, a message asks
        /// for a selection; otherwise the type is loaded by code and "Insp_&lt;primary key&gt;" is
        /// pushed.
        /// </summary>
        public Result OnNextProcessToCreateServiceInspection()
        {
            Result res = Result.Success;
            if (ValidatePageControls())
            {
                // get selected inspection type from grid
                GridState gsTypes =
                    (GridState)GetControlValue(m_InspectionType_Search_Grid_ID);

                ArrayList keyValueAL = new ArrayList();
                String insptype = "";

                // Exactly one selected row is required to use the grid; zero or several rows fall
                // back to the edit box.
                if (gsTypes != null &&
                    gsTypes.SelectedRows.Count == 1)
                {
                    insptype = (string)gsTypes.SelectedRows[0].Cells["INSPTYPE"].Value;
                    keyValueAL.Add(insptype);
                }
                else
                {
                    // The cast requires the edit box value to be a string or null.
                    insptype = (string)GetControlValue("EBInspectionType");
                }

                // No selected row and an empty or null edit box value shows the select message.
                if (String.IsNullOrEmpty(insptype))
                {
                    string strMsg = "Select Before Processing";
                    res = LoadLocalString(ref strMsg, "SelectBeforeProcessing");
                    res = OpenMessageBox(strMsg);
                }
                else if (res.IsSuccess)
                {
                    // The type is loaded by its code (LoadByID), and its numeric primary key goes
                    // into the token so InitialLoad can reload it by key.
                    IComponent servInspType =
                        CompList.GetByID(m_CL_SERVINSPTYPE);

                    res += servInspType.SetProperty("InspectionType", insptype);
                    res += servInspType.LoadByID();
                    this.pageName.Push("Insp_" + servInspType.PrimaryKey);

                    res += SetViewPage(this.m_PAGE_CREATESERVINSP);
                }
            }

            return res;
        }

        /// <summary>
        /// Used for an Inspection Type Lookup to Select the Inspection Type and CloseView.
        /// </summary>
        public Result OnSelectInspectionType()
        {
            Result res = Result.Success;

            // Lookup mode: closes the view and returns the selected node's key as an int to the
            // caller. The root or an empty selection shows a message instead.
            TreeSelectionState tss = GetControlValue("ServiceTree") as TreeSelectionState;
            string actionId = tss.ActionNodeId;

            // Open for Add.
            if (actionId != null &&
                actionId != "Root" &&
                actionId != "")
            {
                res += this.CloseView(Int32.Parse(actionId));
            }
            else
            {
                // The message text is not localised and the result of OpenMessageBox is not kept.
                this.OpenMessageBox("Select an inspection type.");
            }

            return res;
        }

        /// <summary>
        /// Moves from the tree to the inspection page for the selected type. Observations and
        /// sample units left in the inspection are cleared first, so a new type starts without
        /// them.
        /// </summary>
        public Result Next0Button()
        {
            // used instead of nextbutton when adding a service request asset observation
            Result res = Result.Success;

            TreeSelectionState tss = GetControlValue("ServiceTree") as TreeSelectionState;
            string actionId = tss.ActionNodeId;

            // Open for Add.
            if (actionId != null &&
                actionId != "Root" &&
                actionId != "")
            {
                // The node id becomes the key in "Insp_<id>" and is parsed by SetupInspectionPage,
                // so node ids must be numeric.
                this.pageName.Push("Insp_" + actionId);
                IComponent serviceInsp = this.CompList.GetByID(m_CL_SERVINSP);

                IComponentCollection oObs = (IComponentCollection)serviceInsp.GetProperty("Observations");
                if (oObs != null)
                {
                    res += oObs.Clear();
                }

                IComponentCollection oSU = (IComponentCollection)serviceInsp.GetProperty("SampleUnits");
                if (oSU != null)
                {
                    res += oSU.Clear();
                }

                // This assignment replaces the results of the two Clear calls, so only the page
                // switch result is returned.
                res = SetViewPage(this.m_PAGE_CREATESERVINSP);
            }
            else
            {
                this.OpenMessageBox("Select an inspection type.");
            }

            return res;
        }
        #endregion

        #region Insp Events

        /// <summary>
        /// Moves from the inspection page to the observation list. It runs only after page
        /// validation and child applet validation both pass, then pushes "InspObs_&lt;inspection
        /// number&gt;" and chooses the list page.
        /// </summary>
        public Result Next1Button()
        {
            Result res = Result.Success;

            if (ValidatePageControls())
            {
                IComponent serviceInsp = this.CompList.GetByID(m_CL_SERVINSP);

                // Success alone is not enough: the child validation result must also have
                // Information severity to continue.
                res = ValidateChildApplets();
                if (res.IsSuccess && res.Severity == ResultSeverity.Information)
                {
                    bool bUseCompT = (bool)serviceInsp.GetProperty("InspectionType.UsesComponents");

                    // The inspection number in the token is what Pre2Button carries back to the
                    // inspection page.
                    this.pageName.Push("InspObs_" + serviceInsp.GetProperty("InspectionNumber"));

                    // Roadway inspections use the feature observation page, with a fixed path
                    // rather than m_APPLETPATH. SampleUnits types use the sample unit list in both
                    // cases.
                    if ((bool)GetStateValue(isRoadwayInsp))
                    {
                        if ((InspectionObservation)serviceInsp.GetProperty("InspectionType.ObservationSetting") == InspectionObservation.SampleUnits)
                            res = SetViewPage(this.PagePath + "/../AssetManagementApplet/Inspections/AssetCreateServiceObservationSampleUnit.aspx");
                        else
                            res = SetViewPage(this.PagePath + "/../AssetManagementApplet/Inspections/AssetCreateFeatureObservation.aspx");
                    }
                    else
                    {
                        if ((InspectionObservation)serviceInsp.GetProperty("InspectionType.ObservationSetting") == InspectionObservation.SampleUnits)
                            res = SetViewPage(this.PagePath + m_APPLETPATH + "Inspections/AssetCreateServiceObservationSampleUnit.aspx");
                        else
                            res = SetViewPage(this.PagePath + m_APPLETPATH + "Inspections/AssetCreateServiceObservation.aspx");
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Opens the service request info viewer for the stored number. Numbers of 1 or below,
        /// including the 0 used when none is stored, do nothing.
        /// </summary>
        public Result OnOpenSRInfoViewer()
        {
            Result res = Result.Success;

            // Get the ServiceRequestNumber
            int srNumber = (GetStateValue(m_STATE_ServiceRequestNumber) == null) ?
                0 : (int)GetStateValue(m_STATE_ServiceRequestNumber);

            if (srNumber > 1)
            {
                res += OpenApplet("Welririx.CRM.SRInfoViewerChildApplet", srNumber);
            }

            return res;
        }

        /// <summary>
        /// Saves the inspection after validation. Observations are detached and copied, sample unit
        /// lengths are converted, and the asset inspection is added with the request. The
        /// observations are then added against the new inspection number, indexes are calculated
        /// when there are observations, and the index page is opened.
        /// </summary>
        public Result OnFinishButton()
        {
            Result res = Result.Success;

            if (ValidatePageControls())
            {
                IComponent oServInsp = this.CompList.GetByID(m_CL_SERVINSP);

                res = ValidateChildApplets();
                if (res.IsSuccess && res.Severity == ResultSeverity.Information)
                {
                    #region Copy Asset
                    // Each observation is copied into a new collection with its sample unit number
                    // and attachments. The copies are flagged to process child collections, so
                    // attachments are saved with them.
                    IComponentCollection tempSUCol = (IComponentCollection)oServInsp.GetProperty("Observations");
                    IComponentCollection newSUCol = (IComponentCollection)this.NewComponent(m_MON_SERVINSPOBS + "Collection");

                    // Generate a copy of each observation.
                    foreach (IComponent comp in tempSUCol)
                    {
                        IComponent obsComp = this.NewComponent(m_MON_SERVINSPOBS);
                        obsComp.CopyFrom(comp, true, false);
                        obsComp.SetProperty("SampleUnit.SampleUnitNumber", comp.GetProperty("SampleUnit.SampleUnitNumber"));
                        IComponentCollection oldAtt = (IComponentCollection)comp.GetProperty("InspectionAttachments");
                        IComponentCollection newAtt = (IComponentCollection)obsComp.GetProperty("InspectionAttachments");
                        newAtt.CopyFrom(oldAtt);
                        obsComp.ProcessCollectionsRecursively = true;
                        newSUCol.Add(obsComp);
                    }

                    // Can't just clear, otherwise the UpdateChildren will remove the records.
                    tempSUCol.Clear();
                    #endregion

                    // Sample unit lengths, widths and areas are converted to feet and meters
                    // before the inspection is saved.
                    ConvertSampleUnits(oServInsp);

                    // The asset inspection saves through its link to the service inspection, so
                    // the link is set again here.
                    IAssetInspection oAssetInsp = this.CompList.GetByID(m_CL_COMMONASSETINSP) as IAssetInspection;
                    oAssetInsp.ServInspForAssetType = oServInsp;

                    IServiceRequest oServiceRequest =
                        NewComponent("Welririx.CRM.ServiceRequest", CurrentUser) as IServiceRequest;

                    // With no stored number the request object keeps its default number and is
                    // still passed to Add.
                    int? sr = this.GetStateValue(m_STATE_ServiceRequestNumber) as int?;
                    if (sr.HasValue)
                    {
                        oServiceRequest.ServiceRequestNumber = sr.Value;
                    }
                    // The false argument is the option of the asset inspection's Add for this
                    // call.
                    res += oAssetInsp.Add(oServiceRequest, false);

                    // Observations are added only after the inspection was saved, because
                    // AddObservations copies the saved inspection number into each one.
                    if (res.IsSuccess)
                    {
                        res += AddObservations(oServInsp, newSUCol);
                    }

                    // Indexes are calculated only when observations exist, using a fresh asset
                    // inspection loaded by inspection number, asset type and the SampleUnit
                    // source.
                    if (newSUCol.Count > 0)
                    {
                        IAssetInspection oAssetIndexInsp = (IAssetInspection)ServerApplication.NewComponent(
                            "Welririx.AssetManagement.AssetInspection", CurrentUser);
                        if (oAssetIndexInsp != null && res.IsSuccess)
                        {
                            int intAssetTypeID = (int)oServInsp.GetProperty("Asset.AssetType.AssetType");
                            int intInspNo = (int)oServInsp.GetProperty("InspectionNumber");

                            oAssetIndexInsp.InspectionNumber = intInspNo;
                            oAssetIndexInsp.AssetType.AssetType = intAssetTypeID;
                            oAssetIndexInsp.Source = AssetInspectionSource.SampleUnit;

                            res += oAssetIndexInsp.LoadByID();

                            // When the lookup finds no data, CalculateInspectionIndexes is skipped
                            // but the wizard still moves to the index page if the result is a
                            // success.
                            if (!res.IsNoDataFound)
                            {
                                res += oAssetIndexInsp.CalculateInspectionIndexes(oServInsp);
                            }
                        }
                    }

                    // go to index
                    if (res.IsSuccess)
                    {
                        // The index page reads the inspection number from this token to load the
                        // index history.
                        this.pageName.Push("InspIndex_" + oServInsp.GetProperty("InspectionNumber"));
                        res += SetViewPage(PagePath + m_APPLETPATH + "Inspections/AssetCreateServiceIndex.aspx");
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Saves each observation against the given inspection. The inspection number is copied
        /// into every observation, and an observation with a sample unit number is linked to the
        /// inspection's sample unit whose SampleUnitNumber has the same text. Add is called on each
        /// observation and the results are added together.
        /// </summary>
        private Result AddObservations(IComponent insp, IComponentCollection oObs)
        {
            Result res = Result.Success;
            int inspection = Converter.CastToInt(insp.GetProperty("InspectionNumber"));

            IComponentCollection sampleUnits = (IComponentCollection)insp.GetProperty("SampleUnits");

            foreach (IComponent comp in oObs)
            {
                comp.SetProperty("InspectionKey.InspectionNumber", inspection);
                // The comparison is exact and case-sensitive; when nothing matches, the
                // observation keeps its own sample unit values.
                string sample = comp.GetProperty("SampleUnit.SampleUnitNumber").ToString();
                if (sample.Length > 0)
                {
                    foreach (IComponent compSample in sampleUnits)
                    {
                        if (compSample.GetProperty("SampleUnitNumber").ToString() == sample)
                        {
                            comp.SetProperty("SampleUnit", compSample);
                            break;
                        }
                    }
                }

                res += comp.Add();
            }

            return res;
        }
        #endregion

        #region Misc Events
        /// <summary>
        /// Goes back from the observation list to the inspection page. It pops "InspObs_&lt;n&gt;",
        /// pops the inspection token below it and pushes that token with "_&lt;n&gt;" appended. For
        /// "Insp_45" under "InspObs_123" it pushes "Insp_45_123", and InitialLoad still reads type
        /// key 45 from index 1.
        /// </summary>
        public Result Pre2Button()
        {
            Result res = Result.Success;

            // Needs at least two tokens on the stack, and the top one must contain a '_' so
            // cPages[1] exists.
            string currentPage = (string)this.pageName.Pop();
            string[] cPages = currentPage.Split('_');

            // Get the Page we were on.
            currentPage = (string)this.pageName.Pop();
            currentPage = currentPage + "_" + cPages[1];

            this.pageName.Push(currentPage);
            res = SetViewPage(this.m_PAGE_CREATESERVINSP);

            return res;
        }

        /// <summary>
        /// Goes back from the inspection page to the first page: the intake page in
        /// lookup-with-hint mode, otherwise the type tree.
        /// </summary>
        public Result Pre1Button()
        {
            Result res = Result.Success;

            //Pop of "Insp".
            this.pageName.Pop();

            // The page is chosen by the same state flag that decided which forward button the
            // first page showed.
            bool? isSRRelatedInspType = this.GetStateValue(m_STATE_InspectionTypeLookupWithHint) as bool?;

            if (isSRRelatedInspType.HasValue && isSRRelatedInspType.Value)
            {
                res = SetViewPage(this.PagePath + this.m_APPLETPATH + "CreateServiceInspectionExtra.aspx");
            }
            else
            {
                res = SetViewPage(this.PagePath + this.m_APPLETPATH + "Inspections/AssetServiceInspTypeSelect.aspx");
            }

            return res;
        }

        /// <summary>
        /// Opens the inspection type information child applet for the shared type, passing its key
        /// and "Service". It does nothing when the key is 1 or below.
        /// </summary>
        public Result ClickInfoButton()
        {
            Result res = Result.Success;

            IComponent svraType =
                CompList.GetByID(m_CL_SERVINSPTYPE);

            if (Converter.CastToInt(svraType.GetProperty("InspectionTypeKey")) > 1)
            {
                res = CallChildApplet(
                    m_APP_INFOBUTTON,
                    null,
                    Converter.CastToInt(svraType.GetProperty("InspectionTypeKey")),
                    "Service");
            }
            return res;
        }

        /// <summary>
        /// Called after an observation code changes. A non-empty code loads the definition for that
        /// code within the inspection's type, then switches to the detail page when a detail page
        /// is in use or the definition names one. An empty code clears the definition and switches
        /// only if a detail page is already in use.
        /// </summary>
        public Result SwapObsDetailPage()
        {
            Result res = Result.Success;

            IComponent inspection = CompList.GetByID(m_CL_SERVINSP);
            int m_iAssetTypeID = 0;

            if (inspection != null)
            {
                m_iAssetTypeID = (int)inspection.GetProperty("Asset.AssetType.AssetType");
            }

            // The edit box value is converted through object to string, so a null value would not
            // convert.
            string obsCode = ((object)GetControlValue("ebObservation")).ToString();
            IComponent serviceObs = CompList.GetByID(m_CL_SERVINSPOBS);

            if (serviceObs != null && inspection != null)
            {
                IComponent obsDef = (IComponent)serviceObs.GetProperty("ObservationDefinition");
                // The inspection type key is set on the definition before loading by code, so the
                // same code can exist under different types.
                if (obsCode.Trim().Length > 0)
                {
                    serviceObs.SetProperty("ObservationDefinition.InspectionType.InspectionTypeKey", inspection.GetProperty("InspectionType.InspectionTypeKey"));
                    obsDef.SetProperty("ObservationCode", obsCode);
                    res = obsDef.LoadByID();
                    if (res.IsSuccess && !res.IsNoDataFound)
                    {
                        string pageName = obsDef.GetProperty("ObsDetailPageName").ToString();

                        // The page chosen depends on IsPositionType: the listed asset type codes
                        // get the page with position fields.
                        if (m_HasDetailPage || pageName.Length > 0)
                        {
                            if (IsPositionType(m_iAssetTypeID))
                            {
                                SetViewPage(this.PagePath + this.m_APPLETPATH + "Inspections/AssetServiceInspObsInfoWithPos.aspx");
                            }
                            else
                            {
                                SetViewPage(this.PagePath + this.m_APPLETPATH + "Inspections/AssetServiceInspObsInfo.aspx");
                            }
                        }
                    }
                }
                else
                {
                    // With the code removed the definition is cleared; a page already showing a
                    // detail extension is reloaded without a definition.
                    res += obsDef.Clear();

                    if (m_HasDetailPage)
                    {
                        if (IsPositionType(m_iAssetTypeID))
                        {
                            SetViewPage(this.PagePath + "/../AssetManagementApplet/Inspections/AssetServiceInspObsInfoWithPos.aspx");
                        }
                        else
                        {
                            SetViewPage(this.PagePath + "/../AssetManagementApplet/Inspections/AssetServiceInspObsInfo.aspx");
                        }
                    }
                }
            }

            return res;
        }
        #endregion

        #region Generic modifications
        /// <summary>
        /// Recomputes feet, meters and area for every sample unit of an inspection. One multiplier,
        /// taken from the first unit's Units, is applied to all units. For example, with a
        /// multiplier of 1.0, LengthFeet 10 and WidthFeet 4 give 10 and 4 feet, 3.048 and 1.2192
        /// meters, 40 square feet and 3.716122 square meters.
        /// </summary>
        private static void ConvertSampleUnits(IComponent insp)
        {
            // First, we need to re-convert the units for the sample unit lengths...
            // because we have changed base measurement!!!.
            IComponentCollection oSampleUnits = insp.GetProperty("SampleUnits") as IComponentCollection;
            // An inspection without a SampleUnits collection is left unchanged.
            if (oSampleUnits != null)
            {
                // frBool makes the lookup run once: after the first unit the multiplier is fixed,
                // even if later units name another unit.
                bool frBool = true;
                string frUnit = "Feet";
                double rChange = 0.0;

                foreach (IComponent Comp in oSampleUnits)
                {
                    if (frBool)
                    {
                        frBool = false;
                        frUnit = Comp.GetProperty("Units").ToString();

                        Welririx.Core.Configuration.LinearUnit oLU = ServerApplication.UnitsOfMeasureConfig.GetLinearUnit(frUnit);
                        rChange = oLU.FootMultiplier;
                    }

                    #region Set the Surveyed Length
                    // The stored LengthFeet value is scaled by the unit's foot multiplier, then
                    // converted with 0.3048 meters per foot.
                    double lenFeet = Converter.CastToDouble(Comp.GetProperty("LengthFeet")) * rChange;
                    double lenMeter = lenFeet * 0.3048;
                    lenFeet = Math.Round(lenFeet, 6);
                    lenMeter = Math.Round(lenMeter, 6);
                    Comp.SetProperty("LengthFeet", lenFeet);
                    Comp.SetProperty("LengthMeters", lenMeter);
                    #endregion

                    #region Set the Surveyed Width
                    double widFeet = Converter.CastToDouble(Comp.GetProperty("WidthFeet")) * rChange;
                    double widMeter = widFeet * 0.3048;
                    widFeet = Math.Round(widFeet, 6);
                    widMeter = Math.Round(widMeter, 6);
                    Comp.SetProperty("WidthFeet", widFeet);
                    Comp.SetProperty("WidthMeters", widMeter);
                    #endregion

                    // Calculate the Surveyed Area.
                    Comp.SetProperty("AreaFeet", Math.Round((lenFeet * widFeet), 6));
                    // Areas are computed from the unrounded-to-6 lengths and widths after rounding
                    // them, then rounded to six places again.
                    Comp.SetProperty("AreaMeters", Math.Round((lenMeter * widMeter), 6));
                }
            }
        }

        /// <summary>
        /// Prepares a new observation and opens the observation page for it.
        /// </summary>
        public virtual Result NewItemOnGrid()
        {
            Result res = Result.Success;

            // Reads the top token without changing the stack; the split result is not used.
            string currentPage = (string)this.pageName.Pop();

            this.pageName.Push(currentPage);
            currentPage.Split('_');

            // Marks the modal as an add, so SaveServiceInspObs appends the observation with a new
            // temporary key and the save button stays enabled.
            this.SaveStateValue(m_ISOBSADD, true);

            IComponent oInspComp = this.CompList.GetByID(m_CL_SERVINSP);
            IComponent oComp = this.CompList.GetByID(m_CL_SERVINSPOBS);

            if (oComp != null && oInspComp != null)
            {
                // The working observation is cleared and given the inspection's type, so the
                // observation searches are limited to that type.
                oComp.Clear();
                oComp.SetProperty("InspectionKey.InspectionType.InspectionType",
                    oInspComp.GetProperty("InspectionType.InspectionType"));

                int assetTypeID = (int)oInspComp.GetProperty("Asset.AssetType.AssetType");

                string currUrl = "";

                // Asset types listed in IsPositionType use the observation page with position
                // fields.
                if (IsPositionType(assetTypeID))
                {
                    currUrl = PagePath + m_APPLETPATH + "Inspections/AssetServiceInspObsInfoWithPos.aspx";
                }
                else
                {
                    currUrl = PagePath + m_APPLETPATH + "Inspections/AssetServiceInspObsInfo.aspx";
                }

                res = OpenModalWindow(
                    currUrl,
                    600,
                    586,
                "Add Inspection Observation Information");
            }

            return res;
        }
        #region Regular Grid Cmds
        /// <summary>
        /// Opens the observation modal for an existing observation. The observation with the
        /// matching ObservationKey is copied into the working observation, with its sample unit
        /// number, definition, severity, optional positions and attachments. The add flag is set to
        /// false and the modal opens only if the copy succeeded.
        /// </summary>
        public virtual Result UpdateItemOnGrid(Object key)
        {
            Result res = Result.Success;

            // The key must be a boxed int; it is compared with each observation's ObservationKey,
            // which also covers temporary keys from SaveServiceInspObs.
            int primaryKey = (int)key;
            IComponent oComp = this.CompList.GetByID(m_CL_SERVINSPOBS);
            if (oComp != null)
            {
                // Set before copying so the working observation also handles its attachment
                // collection.
                oComp.ProcessCollectionsRecursively = true;

                IComponent oInspComp = this.CompList.GetByID(m_CL_SERVINSP);
                if (oInspComp != null)
                {
                    IComponentCollection oObsComp = oInspComp.GetProperty("Observations") as IComponentCollection;
                    if (oObsComp != null)
                    {
                        foreach (IComponent localComp in oObsComp)
                        {
                            if ((int)localComp.GetProperty("ObservationKey") == primaryKey)
                            {
                                // Start copying the information across.
                                res = oComp.CopyFrom(localComp, true, false);
                                oComp.SetProperty("SampleUnit.SampleUnitNumber",
                                    localComp.GetProperty("SampleUnit.SampleUnitNumber"));

                                // Add these Bits to it.
                                oComp.SetProperty("ObservationDefinition", localComp.GetProperty("ObservationDefinition"));
                                // Definition and severity are set as whole objects after CopyFrom,
                                // so the modal shows the same definition and severity components.
                                oComp.SetProperty("ObservationSeverity", localComp.GetProperty("ObservationSeverity"));

                                #region Optional Fields
                                // For Position Type.
                                if (ComponentHasProperty(localComp, "PositionFrom"))
                                {
                                    // Positions are copied only when the observation reports a
                                    // non-null value, using ComponentHasProperty.
                                    oComp.SetProperty("PositionFrom", localComp.GetProperty("PositionFrom"));
                                }

                                if (ComponentHasProperty(localComp, "PositionTo"))
                                {
                                    oComp.SetProperty("PositionTo", localComp.GetProperty("PositionTo"));
                                }
                                #endregion

                                // Get to the Attachment Area.
                                IComponentCollection oldAtt = (IComponentCollection)localComp.GetProperty("InspectionAttachments");
                                // Attachments are copied collection to collection, so the working
                                // observation holds its own attachment items.
                                IComponentCollection newAtt = (IComponentCollection)oComp.GetProperty("InspectionAttachments");
                                newAtt.CopyFrom(oldAtt);
                                break;
                            }
                        }
                    }  // Got to make sure that it has comps in it.
                }
                // Uses oInspComp outside its null check, so the inspection must be in CompList
                // whenever the observation is.
                int intAssetTypeID = (int)oInspComp.GetProperty("Asset.AssetType.AssetType");
                {
                    string currUrl = "";
                    if (res.IsSuccess)
                    {
                        // Marks the modal as an update, which disables save on load until allowed,
                        // and makes SaveServiceInspObs replace the observation by key.
                        this.SaveStateValue(m_ISOBSADD, false);
                        if (IsPositionType(intAssetTypeID))
                        {
                            currUrl = PagePath + m_APPLETPATH + "Inspections/AssetServiceInspObsInfoWithPos.aspx";
                        }
                        else
                        {
                            currUrl = PagePath + m_APPLETPATH + "Inspections/AssetServiceInspObsInfo.aspx";
                        }

                        OpenModalWindow(
                            currUrl,
                            600,
                            586,
                        "Update Inspection Observation Information");
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Reports whether a component has a non-null value for a property. A blank name, a null
        /// value or any exception from GetProperty all give false, so an existing property holding
        /// null counts as absent.
        /// </summary>
        private bool ComponentHasProperty(IComponent comp, string property)
        {
            if (String.IsNullOrEmpty(property))
            {
                return false;
            }

            bool hasProp = true;

            try
            {
                hasProp = (comp.GetProperty(property) == null) ? false : true;
            }
            catch
            {
                hasProp = false;
            }

            return hasProp;
        }
        /// <summary>
        /// True for the fixed list of asset type codes that use observation pages with position
        /// fields; every other code gives false. OnUnitIdChanged uses the same codes to copy length
        /// or depth.
        /// </summary>
        public bool IsPositionType(int iType)
        {
            switch (iType)
            {
                case 21:
                case 26:
                case 31:
                case 33:
                case 81:
                case 85:
                case 22:
                case 30:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Saves the working observation, then closes the modal and asks the parent to run
        /// ReloadObsGrid, but only when a save took place and succeeded.
        /// </summary>
        public Result OnSaveServiceInspObsAndClose()
        {
            bool dolookup = false;
            Result res = this.SaveServiceInspObs(out dolookup);

            if (dolookup && res.IsSuccess)
            {
                this.CloseModalView("ReloadObsGrid");
            }

            return res;
        }

        /// <summary>
        /// Saves and keeps the modal open, showing a localised "ObsAdded" page message after a
        /// successful save.
        /// </summary>
        public Result OnSaveServiceInspObs()
        {
            bool dolookup = false;
            Result res = this.SaveServiceInspObs(out dolookup);

            if (dolookup && res.IsSuccess)
            {
                this.Page.AddCommand(new CmdSetPageLevelMsg("", this.LoadLocalString("ObsAdded", GetType().BaseType), true));
            }

            return res;
        }

        /// <summary>
        /// Validates the working observation and stores a copy of it in the inspection's
        /// Observations collection: appended with a new temporary key for an add, or replacing the
        /// item with the same key for an update. Saved is true only when the copy is made without
        /// error. Validation failures set a field message and leave Saved false.
        /// </summary>
        public Result SaveServiceInspObs(out bool Saved)
        {
            Result res = Result.Success;
            // The add flag must be stored by NewItemOnGrid or UpdateItemOnGrid before this runs.
            bool isAdd = (bool)this.GetStateValue(m_ISOBSADD);
            Saved = false;

            IComponent oComp = this.CompList.GetByID(m_CL_SERVINSPOBS);
            IComponent oIns = this.CompList.GetByID(m_CL_SERVINSP);

            if (oComp != null && oIns != null)
            {
                IAssetType asstType = (IAssetType)oIns.GetProperty("Asset.AssetType");
                // For non-system asset types the observation's type path is given the asset type,
                // so definitions resolve for that asset type.
                if (!asstType.IsSystemType())
                {
                    oComp.SetProperty("InspectionKey.InspectionType.AssetType.AssetType",
                       asstType.AssetType);
                }

                // A non-empty observation code loads the definition within the inspection's type.
                // Its load result is not kept, unlike the severity load below.
                if (GetControlValueContaining("ebObservation").ToString().Length > 0)
                {
                    oComp.SetProperty("ObservationDefinition.InspectionType.InspectionTypeKey", oIns.GetProperty("InspectionType.InspectionTypeKey"));
                    IComponent obsDef = (IComponent)oComp.GetProperty("ObservationDefinition");
                    obsDef.LoadByID();
                }

                if (GetControlValueContaining("ebSeverity").ToString().Length > 0)
                {
                    IComponent obsSev = (IComponent)oComp.GetProperty("ObservationSeverity");
                    obsSev.SetProperty("ObservationSeverity", GetControlValue("ebSeverity").ToString());
                    res = obsSev.LoadByID();
                }

                // The severity is linked to the chosen definition so they stay paired.
                if (GetControlValueContaining("ebObservation").ToString().Length > 0)
                {
                    oComp.SetProperty("ObservationSeverity.ObservationDefinitionKey", oComp.GetProperty("ObservationDefinition"));
                }

                // Grouted is stored as "Y" or "N" from the checkbox's string value, and only when
                // the page has that checkbox.
                if (GetControlValueContaining("chkGrouted") != null)
                {
                    if (GetControlValueContaining("chkGrouted").ToString() == "True")
                    {
                        oComp.SetProperty("IsGrouted", "Y");
                    }
                    else
                    {
                        oComp.SetProperty("IsGrouted", "N");
                    }
                }

                //setting service sample unit to null (using text instead of sample unit)
                // but maintain the sample num and desc in case it is not changed
                string sampleUnitNumber = "";
                string sampleUnitDesc = "";

                // The sample unit text is matched case-insensitively against the inspection's
                // sample units. On a match the description is kept, and the working observation's
                // sample unit number is blanked; the copy made below gets the typed number and the
                // description again.
                if (GetControlValueContaining("ebSampleUnit") != null)
                {
                    sampleUnitNumber = GetControlValueContaining("ebSampleUnit").ToString();

                    if (sampleUnitNumber.Length > 0)
                    {
                        bool findSampleUnit = false;
                        IComponentCollection oSUCol = (IComponentCollection)oIns.GetProperty("SampleUnits");

                        foreach (IComponent oSU in oSUCol)
                        {
                            if (oSU.GetProperty("SampleUnitNumber").ToString().ToUpper() == sampleUnitNumber.ToUpper())
                            {
                                findSampleUnit = true;
                                sampleUnitDesc = oSU.GetProperty("SampleDescription").ToString();
                                break;
                            }
                        }

                        if (findSampleUnit)
                        {
                            oComp.SetProperty("SampleUnit.SampleUnitNumber", "");
                        }
                    }
                }

                #region Validation
                // These casts require AssetLength and both relative distances to hold doubles.
                double assetLength = (double)oIns.GetProperty("AssetLength");
                double relFrom = (double)oComp.GetProperty("RelativeDistanceFrom");
                double relTo = (double)oComp.GetProperty("RelativeDistanceTo");

                string msg = "";
                // Check the dist values.
                if (relFrom > relTo)
                {
                    msg = "";
                    Strings.LoadStringFromResourceFile(ref msg,
                        "AssetCreateServiceInspApplet_DistFromGreaterThanDistTo", "Welririx.AssetManagement");

                    // Distances are checked in order: from above to gives the first message.
                    // Otherwise a to-distance beyond a positive asset length gives the second; for
                    // example, length 100 with 10 to 120 fails, and length 0 skips the length
                    // check.
                    this.SetValidationMessage("relativeDisFromEditBox", msg);
                }
                else if (relTo > assetLength && assetLength > 0)
                {
                    msg = "";
                    Strings.LoadStringFromResourceFile(ref msg,
                        "AssetCreateServiceInspApplet_ObsOutsideSurvLength", "Welririx.AssetManagement");

                    this.SetValidationMessage("relativeDisToEditBox", msg);
                }
                else if (this.ValidatePageControls())
                {
                    // A fresh copy is stored, not the working observation itself, so the next add
                    // can reuse the working observation without changing saved items.
                    IComponent tempComp = this.NewComponent(m_MON_SERVINSPOBS);
                    tempComp.ProcessCollectionsRecursively = true;

                    if (tempComp != null)
                    {
                        res = tempComp.CopyFrom(oComp, true, false);

                        // Get to the Attachment Area.
                        IComponentCollection oldAtt = (IComponentCollection)oComp.GetProperty("InspectionAttachments");
                        IComponentCollection newAtt = (IComponentCollection)tempComp.GetProperty("InspectionAttachments");
                        newAtt.CopyFrom(oldAtt);
                    }

                    // Restores the sample unit number and description on the copy, including a
                    // typed number with no matching unit, which keeps an empty description.
                    if (sampleUnitNumber.Length > 0)
                    {
                        tempComp.SetProperty("SampleUnit.SampleUnitNumber", sampleUnitNumber);
                        tempComp.SetProperty("SampleUnit.SampleDescription", sampleUnitDesc);
                    }

                    // If no errors occurred, add it to the collection
                    if (res.IsSuccess)
                    {
                        Saved = true;

                        // An add takes the next static temporary key, so each observation added in
                        // the process gets a distinct key.
                        if (isAdd)
                        {
                            IComponentCollection oServiceObs = oIns.GetProperty("Observations") as IComponentCollection;
                            if (oServiceObs != null)
                            {
                                tempComp.SetProperty("ObservationKey", (++TempObsKey));
                                res += oServiceObs.Add(tempComp);
                            }
                        }
                        else
                        {
                            IComponentCollection oServiceObs = oIns.GetProperty("Observations") as IComponentCollection;
                            if (oServiceObs != null)
                            {
                                // The update re-adds the copy only if the old item was removed and
                                // found; otherwise the collection is left as it was.
                                res += oServiceObs.RemoveByKey(tempComp.GetProperty("ObservationKey"));
                                if (res.IsSuccess && !res.IsNoDataFound)
                                {
                                    res += oServiceObs.Add(tempComp);
                                }
                            }
                        }
                    }
                }
                #endregion
            }

            return res;
        }

        /// <summary>
        /// Refreshes the page's grid states; the modal close calls pass this method's name so the
        /// observation grid is reloaded.
        /// </summary>
        public void ReloadObsGrid()
        {
            this.UpdateGridStates();
        }
        #endregion
        #endregion

        #region Child Applet Moniker Access Functions
        /// <summary>
        /// Opens the observation search child applet for the inspection type key and the current
        /// observation code. BackFromObsSearch receives the selection.
        /// </summary>
        public Result GetObsCode()
        {
            Result res = Result.Success;

            IComponent serviceObs = CompList.GetByID(m_CL_SERVINSPOBS);
            IComponent svInspType = CompList.GetByID(m_CL_SERVINSPTYPE);

            // A missing key converts with Converter.CastToInt before being passed to the search.
            int inspTypeKey = Converter.CastToInt(svInspType.GetProperty("InspectionTypeKey"));
            string currSelObs = serviceObs.GetProperty(
                "ObservationDefinition.ObservationCode").ToString();

            EventDelegate dlgtCB =
                new EventDelegate(BackFromObsSearch);
            res = CallChildApplet(
                m_APP_OBSSEARCH, dlgtCB, inspTypeKey, currSelObs);

            return res;
        }

        /// <summary>
        /// Opens the position search for the observation's inspection type; the From and To
        /// variants differ only in the callback that receives the chosen code.
        /// </summary>
        public Result GetObsPosition()
        {
            Result res = Result.Success;

            IComponent serviceObs = CompList.GetByID(m_CL_SERVINSPOBS);
            string inspType = serviceObs.GetProperty(
                "InspectionKey.InspectionType.InspectionType").ToString();

            EventDelegate dlgtCB =
                new EventDelegate(BackFromObsPositionSearch);
            res = CallChildApplet(
                m_APP_INSPOBSPOSSEARCH, dlgtCB, inspType);

            return res;
        }

        public Result GetObsPositionTo()
        {
            Result res = Result.Success;

            IComponent serviceObs = CompList.GetByID(m_CL_SERVINSPOBS);
            string inspType = serviceObs.GetProperty(
                "InspectionKey.InspectionType.InspectionType").ToString();

            EventDelegate dlgtCB =
                new EventDelegate(BackFromObsPositionToSearch);
            res = CallChildApplet(
                m_APP_INSPOBSPOSSEARCH, dlgtCB, inspType);

            return res;
        }

        /// <summary>
        /// Opens the severity search for the typed observation code and the observation's
        /// inspection type. Without a code it shows a validation message on the observation box
        /// instead.
        /// </summary>
        public Result GetObsSeverity()
        {
            Result res = Result.Success;

            string selectObs = (string)GetControlValue("ebObservation");
            if (selectObs != null && selectObs.Trim().Length > 0)
            {
                IComponent serviceObs = CompList.GetByID(m_CL_SERVINSPOBS);
                string inspType =
                    serviceObs.GetProperty(
                    "InspectionKey.InspectionType.InspectionType").ToString();

                EventDelegate dlgtCB =
                    new EventDelegate(BackFromObsSeveritySearch);
                res = CallChildApplet(
                    m_APP_SEVERSEARCH, dlgtCB,
                    inspType, selectObs);
            }
            else
            {
                this.SetValidationMessage("ebObservation", "Select an Observation.");
            }

            return res;
        }

        /// <summary>
        /// Opens the component type search for the inspection's type key and asset key;
        /// BackFromCompSearch stores the chosen code.
        /// </summary>
        public Result GetCompCode()
        {
            Result res = Result.Success;

            IComponent serviceInsp = CompList.GetByID(m_CL_SERVINSP);
            if (serviceInsp != null)
            {
                int inspTypeKey = Converter.CastToInt(
                    serviceInsp.GetProperty("InspectionType.InspectionTypeKey"));
                int assetKey = Converter.CastToInt(
                    serviceInsp.GetProperty("Asset.AssetKey"));

                EventDelegate dlgtCB =
                    new EventDelegate(BackFromCompSearch);
                res = CallChildApplet(
                    m_APP_COMPTYPESEARCH, dlgtCB,
                    inspTypeKey, assetKey);
            }
            return res;
        }

        /// <summary>
        /// Receives the observation search result: obj[0] must be the grid state whose selected key
        /// is an int definition key. The definition is loaded and set on the working observation,
        /// the severity is cleared, the code is shown, and the detail page may be swapped.
        /// </summary>
        public Result BackFromObsSearch(params object[] obj)
        {
            Result res = Result.Success;
            if (obj.Length > 0)
            {
                GridState grdObs = (GridState)obj[0];

                IComponent obsDef = NewComponent(m_MON_SERVINSPTYPEOBS, CurrentUser);
                obsDef.SetProperty("ObservationDefinitionKey", (int)grdObs.SelectedKey);
                res = obsDef.LoadByKey();

                if (res.IsSuccess)
                {
                    IComponent serviceObs = CompList.GetByID(m_CL_SERVINSPOBS);
                    serviceObs.SetProperty("ObservationDefinition", obsDef);
                    // A severity chosen before belongs to the previous definition, which is why it
                    // is cleared when the definition changes.
                    serviceObs.SetProperty("ObservationSeverity", null);

                    SetControlValueContaining("ebObservation",
                        obsDef.GetProperty("ObservationCode").ToString());

                    // Runs after the code box is updated, since SwapObsDetailPage reads the code
                    // from that box.
                    SwapObsDetailPage();
                }
            }

            return res;
        }

        /// <summary>
        /// Receives the position search result and puts the chosen code into the From position box
        /// once a position with that code loads.
        /// </summary>
        public Result BackFromObsPositionSearch(params object[] obj)
        {
            Result res = Result.Success;
            if (obj.Length > 0)
            {
                GridState grdPos = (GridState)obj[0];

                IComponent obsPos = NewComponent(m_MON_SERVINSPOBSPOS, CurrentUser);
                // Positions are loaded by code through Load with the Code property set, rather
                // than by key.
                obsPos.SetProperty("Code", grdPos.SelectedKey.ToString());
                res = obsPos.Load();

                if (res.IsSuccess)
                {
                    SetControlValueContaining("ebPositionFrom",
                        obsPos.GetProperty("Code").ToString());
                }
            }
            return res;
        }

        public Result BackFromObsPositionToSearch(params object[] obj)
        {
            Result res = Result.Success;
            if (obj.Length > 0)
            {
                GridState grdPos = (GridState)obj[0];

                IComponent obsPos = NewComponent(m_MON_SERVINSPOBSPOS, CurrentUser);
                obsPos.SetProperty("Code", grdPos.SelectedKey.ToString());
                res = obsPos.Load();

                if (res.IsSuccess)
                {
                    SetControlValueContaining("ebPositionTo",
                        obsPos.GetProperty("Code").ToString());
                }
            }
            return res;
        }

        /// <summary>
        /// Receives the severity search result: the severity is loaded by its int key and set on
        /// the working observation, and the observation's definition is set from the severity's
        /// ObservationDefinitionKey so the two stay paired.
        /// </summary>
        public Result BackFromObsSeveritySearch(params object[] obj)
        {
            Result res = Result.Success;

            if (obj.Length > 0)
            {
                GridState grdSev = (GridState)obj[0];

                // Sample Unit Result.
                IComponent obsSev = NewComponent(m_MON_SERVINSPTYPESEV, CurrentUser);
                obsSev.SetProperty("ObservationSeverityKey", (int)grdSev.SelectedKey);
                res = obsSev.LoadByKey();

                if (res.IsSuccess)
                {
                    IComponent serviceObs = CompList.GetByID(m_CL_SERVINSPOBS);
                    serviceObs.SetProperty("ObservationSeverity", obsSev);
                    serviceObs.SetProperty("ObservationDefinition",
                        obsSev.GetProperty("ObservationDefinitionKey"));
                }
            }
            return res;
        }

        /// <summary>
        /// Stores the chosen component type code on the working observation. res is always Success
        /// at the inner check.
        /// </summary>
        public Result BackFromCompSearch(params object[] obj)
        {
            Result res = Result.Success;

            if (obj.Length > 0)
            {
                GridState grdComp = (GridState)obj[0];
                if (res.IsSuccess)
                {
                    IComponent serviceObs = CompList.GetByID(m_CL_SERVINSPOBS);

                    serviceObs.SetProperty("ComponentType.Code",
                        grdComp.SelectedKey.ToString());

                }
            }

            return res;
        }

        /// <summary>
        /// Opens the sample unit search with the inspection's own sample unit collection;
        /// BackFromSample receives the chosen unit.
        /// </summary>
        public Result GetSampleUnits()
        {
            Result res = Result.Success;

            IComponent serviceInsp = CompList.GetByID(m_CL_SERVINSP);

            EventDelegate dlgtCB =
                new EventDelegate(BackFromSample);
            IComponentCollection oSUCol = (IComponentCollection)serviceInsp.GetProperty("SampleUnits");
            res = CallChildApplet("Welririx.AssetManagement.AssetSampleUnitSearchApplet", dlgtCB, oSUCol);

            return res;
        }

        /// <summary>
        /// Loads the sample unit by the selected key, then sets it on the working observation and
        /// shows its number in the sample unit box.
        /// </summary>
        public Result BackFromSample(params object[] obj)
        {
            Result res = Result.Success;

            if (obj.Length > 0)
            {
                GridState grdComp = (GridState)obj[0];
                if (res.IsSuccess)
                {
                    // Sample Unit Result.
                    IComponent sampleUnit = NewComponent(m_MON_SAMPLEUNIT, CurrentUser);
                    sampleUnit.SetProperty("SampleUnitNumber", grdComp.SelectedKey.ToString());
                    res = sampleUnit.LoadByKey();

                    if (res.IsSuccess)
                    {
                        IComponent serviceObs = CompList.GetByID(m_CL_SERVINSPOBS);
                        serviceObs.SetProperty("SampleUnit", sampleUnit);

                        SetControlValueContaining("ebSampleUnit",
                            grdComp.SelectedKey.ToString());
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Closes the observation modal and asks the parent to reload its observation grid.
        /// </summary>
        public void CloseWin()
        {
            this.CloseModalView("ReloadObsGrid");
        }
        #endregion

        #region Unit ID Changed
        /// <summary>
        /// Copies size data from the typed asset into the service inspection when the asset
        /// changes. info[0] may be a grid state from an asset lookup or an int asset key. Keys of 1
        /// or below, or any other argument type, do nothing.
        /// </summary>
        public Result OnUnitIdChanged(params object[] info)
        {
            Result res = Result.Success;

            // The generic Asset component is loaded first only to read the asset type, which
            // selects the moniker of the typed asset that holds the size fields.
            IComponent assetComp = NewComponent("Welririx.AssetManagement.Asset", CurrentUser.UserInfo);

            if (info != null && info.Length > 0 && assetComp != null)
            {
                // 1 means no asset chosen; only keys above it are loaded.
                int assetKey = 1;

                // if it's a gridState Value, them we're looking up an asset, otherwise the info is passed by other events
                if (info[0] is GridState)
                {
                    GridState gsComps = (GridState)info[0];
                    assetKey = Converter.CastToInt(gsComps.SelectedKey);
                }
                else if (info[0] is int)
                {
                    assetKey = Converter.CastToInt(info[0]);
                }

                if (assetKey > 1)
                {
                    // When changing an asset - reload its Characteristics and Component EBs - (1:1 cardinality with some flavours of inspections)
                    res = assetComp.SetProperty("AssetKey", assetKey);
                    res += assetComp.LoadByKey();

                    if (res.IsSuccess && !res.IsNoDataFound)
                    {
                        int assetTypeID = (int)assetComp.GetProperty("AssetType.AssetType");
                        // The moniker for the type code comes from BaseClassUtil, and the typed
                        // asset is loaded with the same key.
                        string moniker = BaseClassUtil.GetAssetMonikerFromTypeCode(assetTypeID);

                        IComponent realAsset = NewComponent(moniker, CurrentUser.UserInfo);

                        if (realAsset != null)
                        {
                            realAsset.SetProperty("AssetKey", assetKey);
                            res += realAsset.LoadByKey();

                            if (res.IsSuccess && !res.IsNoDataFound)
                            {
                                IComponent serviceInsp = this.CompList.GetByID(m_CL_SERVINSP);

                                // The type code groups choose which fields are copied. Three codes
                                // copy pipe length as AssetLength, two copy depth as
                                // SurveyedDepth, two copy Length as AssetLength. Other codes copy
                                // Length only for roadway-class asset types. Each cast requires
                                // the property to hold the matching type.
                                switch (assetTypeID)
                                {
                                    case 21:
                                    case 31:
                                    case 81:

                                        serviceInsp.SetProperty("AssetLength", (double)realAsset.GetProperty("PipeLength"));
                                        serviceInsp.SetProperty("AssetLengthUOM", (string)realAsset.GetProperty("PipeLengthUOM"));
                                        break;

                                    case 22:
                                    case 30:

                                        serviceInsp.SetProperty("SurveyedDepth", (double)realAsset.GetProperty("Depth"));
                                        serviceInsp.SetProperty("SurveyedDepthUOM", (string)realAsset.GetProperty("DepthUOM"));
                                        break;

                                    case 26:
                                    case 33:

                                        serviceInsp.SetProperty("AssetLength", (double)realAsset.GetProperty("Length"));
                                        serviceInsp.SetProperty("AssetLengthUOM", (string)realAsset.GetProperty("LengthUOM"));
                                        break;

                                    default:
                                        if (((IAsset)assetComp).AssetType.Class == AssetTypeClass.Roadway)
                                        {
                                            serviceInsp.SetProperty("AssetLength", (double)realAsset.GetProperty("Length"));
                                            serviceInsp.SetProperty("AssetLengthUOM", (string)realAsset.GetProperty("LengthUOM"));
                                        }
                                        break;
                                }

                            }
                        }
                    }
                }
            }

            return res;
        }
        #endregion

        /// <summary>
        /// Starts a new wizard copy of the current inspection through the asset type's create
        /// applet, without observations. The trailing false, false match NewWindow and
        /// CopyObservations in the copy InitView overload of this class.
        /// </summary>
        public Result RestartWithSameInfo()
        {
            Result res = Result.Success;

            IAssetInspection oAssetInsp = this.CompList.GetById<IAssetInspection>(m_CL_COMMONASSETINSP);
            IComponent oInspection = this.CompList.GetById<IComponent>(m_CL_SERVINSP);

            res = this.OpenApplet(
                oAssetInsp.AssetType.InspectionCreateAppletMoniker,
                oInspection,
                oAssetInsp,
                false,
                false);

            return res;
        }

        /// <summary>
        /// Same restart as RestartWithSameInfo, but with CopyObservations true, so each observation
        /// is cloned into the new inspection.
        /// </summary>
        public Result RestartWithSameInfoAndObs()
        {
            Result res = Result.Success;

            IAssetInspection oAssetInsp = this.CompList.GetById<IAssetInspection>(m_CL_COMMONASSETINSP);
            IComponent oInspection = this.CompList.GetById<IComponent>(m_CL_SERVINSP);

            res = this.OpenApplet(
                oAssetInsp.AssetType.InspectionCreateAppletMoniker, oInspection,
                oAssetInsp,
                false,
                true);

            return res;
        }
    }
}
