namespace Welririx.AssetManagement
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Web;
    using System.Web.SessionState;
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.Core.Configuration;
    using Welririx.Core.Data;
    using Welririx.Core.Preference;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Events;


    /// <summary>
    ///		Summary description for AssetManagementStatus.
    /// </summary>
    public class AssetManagementStatus : Welririx.UI.Web.Controls.Page
    {
        #region Local Variables
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
        protected Welririx.UI.Web.Controls.NavigationBar nbAssetStatus;
        protected Welririx.UI.Web.Controls.EditBox EBAssetDescription;
        protected Welririx.UI.Web.Controls.Label lbBegin;
        protected Welririx.UI.Web.Controls.Label lbZoom;
        protected Welririx.UI.Web.Controls.TextTemplate ttMessage;
        protected Welririx.UI.Web.Controls.Label lblDetails;
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // HeaderTitle
            HeaderTitle = Core.ServerApplication.Strings.LoadLocalString(
                "AssetManagementStatus_TabTitle",
                ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser));
            this.Load += new System.EventHandler(Page_Load);
        }
        #endregion
    }

#region AssetManagementStatusApplet

    /// <summary>
    /// AssetManagementStatusApplet displays the current asset and any loading messages.
    /// The view triggers an invoke event in order to display the details of the assets.
    /// </summary>
    public class AssetManagementStatusApplet: ChildVisualApplet
	{
        #region Constants

        private const string m_ASSET = "Asset";

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetManagementStatusApplet"/> class.
        /// </summary>
		public AssetManagementStatusApplet()
		{
		}

        #endregion

        #region Protected Methods

        /// <summary>
        /// Function to retrieving State setting.
        /// </summary>
        /// <returns>Result to check if the operation was successful</returns>
        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();

            return result;
        }

        /// <summary>
        /// Function to save state setting.
        /// </summary>
        /// <param name="final">Whether the saving of state should be final</param>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
		}

        /// <summary>
        /// Function to clean up state settings.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            // These keys are the ones written by InitView; clearing them here keeps a later status
            // view from showing the previous asset's messages or zoom target.
            ClearStateValue("BeginMessage");
            ClearStateValue("ZoomMessage");
            ClearStateValue("TheKey");
            ClearStateValue("ZoomMoniker");
            ClearStateValue("ZoomKey");
        }

        /// <summary>
        /// Sets the default values and adds the asset component.
        /// </summary>
        /// <returns>Whether the operation is successful</returns>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;

            try
            {
                // Set local variables to empty or initial values
                result = base.SetDefaultValues();

                // Clear any previous components before adding
                if (CompList != null)
                    CompList.Clear();

                // CompList is dereferenced here even when the null check above skipped the Clear.
                CompList.Add(
                NewComponent("Welririx.AssetManagement.Asset", Context.CurrentUser), m_ASSET);
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and swallowed, so result keeps whatever
                // base.SetDefaultValues returned.
                OpenErrorBox(ex);
            }

            return result;
        }

        /// <summary>
        /// InitialLoad is executed after the component has been loaded.
        /// This function will load the textboxes from the messages passed in through InitView
        /// Then check for a key to determine the number of valid detail pages and display it.
        /// </summary>
        /// <returns>Whether the operation is successful</returns>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            result += base.InitialLoad();

            if (result.IsSuccess)
            {
                // Retrieve the strings from InitView
                string sBeginMessage = (string) GetStateValue("BeginMessage");
                string sZoomMessage = (string) GetStateValue("ZoomMessage");
                string sZoomMoniker = (string) GetStateValue("ZoomMoniker");
                // A key InitView did not save (no asset or no zoom target given) is read as 0.
                int nKey = Converter.CastToInt(GetStateValue("TheKey"));
                int nZoom = Converter.CastToInt(GetStateValue("ZoomKey"));

                // If exists, display the label
                TextTemplate ttLabels = (TextTemplate) FindControl("ttMessage");
                if (ttLabels != null)
                {
                    // Label 0 keeps its template text when no begin message was supplied.
                    if (sBeginMessage != null && sBeginMessage.Length > 0)
                        ttLabels.Labels[0].Text = sBeginMessage;
                    // The zoom text is shown only when there is a zoom key above 1 and both a
                    // message and a moniker, matching the conditions OnOpenViewer needs to open
                    // the viewer.
                    if (nZoom > 1 && sZoomMessage != null && sZoomMessage.Length > 0 && sZoomMoniker != null && sZoomMoniker.Length > 0)
                        ttLabels.Labels[1].Text = sZoomMessage;
                }

                // Keys of 1 or less are treated as no asset, so no page count is computed or
                // shown.
                if (nKey > 1)
                {
                    int nPageCount = 0;
                    // A failed count still replaces the InitialLoad result, so a lookup error is
                    // reported to the caller.
                    result = GetDetailPageCount(nKey, ref nPageCount);
                    if (nPageCount > 0)
                    {
                        Welririx.UI.Web.Controls.Label lbl = FindControl("lblDetails") as Welririx.UI.Web.Controls.Label;
                        if (lbl != null)
                        {
                            string msg = "DetailPages";
                            // The count is passed as a format argument to the localized
                            // "DetailPages" string, for example 3 pages gives that string with 3
                            // inserted.
                            LoadLocalString(ref msg, "DetailPages", nPageCount.ToString());
                            lbl.Text = msg;
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// GetDetialPageCount retrieves the asset, the asset type, and loads the asset detail pages.  
        /// The asset type is needed since the page collection uses a combobox on the asset type.
        /// A check is done to determine whether the page is still valid and if an event handler is attached to the detail page
        /// and to run the event.
        /// </summary>
        /// <param name="nKey">asset key</param>
        /// <param name="PageCount">page count</param>
        /// <returns>Whether the operation was a success.</returns>
        private Result GetDetailPageCount(int nKey, ref int PageCount)
        {
            Result result = Result.Success;

            // A fresh Asset component is loaded here instead of the one in CompList, so the count
            // does not disturb the view's own component.
            IAsset oAsset = (IAsset) NewComponent("Welririx.AssetManagement.Asset");
            if (oAsset != null)
            {
                oAsset.AssetKey = nKey;
                result = oAsset.LoadByKey();
                // A successful load that found no row is treated like a failure and leaves
                // PageCount at 0.
                if (result.IsSuccess && !result.IsNoDataFound)
                {
                    // The type-specific component is loaded with the same key so events for
                    // non-base pages receive the typed object.
                    Welririx.Core.Business.IComponent oType = NewComponent(oAsset.AssetType.ComponentMoniker);
                    IAssetDetailPageCollection Pages = (IAssetDetailPageCollection) NewComponent("Welririx.AssetManagement.AssetDetailPageCollection");
                    if (oType != null && Pages != null)
                    {
                        oType.SetProperty("AssetKey", nKey);
                        result = oType.LoadByKey();

                        DBOperativeCollection selections = new DBOperativeCollection();
                        DBOperativeCollection topology = new DBOperativeCollection();
                        // The two equal-type conditions are nested with Or, so pages for this
                        // asset's own type and pages for the base Asset type are both loaded.
                        topology.Add(new IDOperativeByCommonID("AssetManagement", "AssetDetailPage.AssetType", ComparisonOperator.Equal, (int)oAsset.AssetType.AssetType));
                        topology.Add(new IDOperativeByCommonID("AssetManagement", "AssetDetailPage.AssetType", ComparisonOperator.Equal, (int)IAssetBase.AssetTypeBase.Asset));
                        selections.Add(new IDOpNestCollection(topology, Concatinator.Or, Concatinator.And));

                        result = Pages.Load(selections);

                        if (result.IsSuccess && Pages.Count > 0)
                        {
                            bool IsValid = true;
                            object Valid = true;
                            foreach (IAssetDetailPage page in Pages)
                            {
                                string sClassName = page.ClassName;
                                // Pages with a blank class name are never counted.
                                if (sClassName.Trim() != "")
                                {
                                    // Validity is reset per page so an earlier out-of-date page
                                    // does not affect the next one.
                                    IsValid = true;
                                    // Verify Dates
                                    if (page.EffectiveDate != Core.Business.NullDefault.DateTimeDefault &&
                                        page.EffectiveDate > ServerApplication.GetDateToday())
                                        IsValid = false;
                                    else if (page.ExpireDate != Core.Business.NullDefault.DateTimeDefault &&
                                        page.ExpireDate < ServerApplication.GetDateToday())
                                        IsValid = false;

                                    // A default date means no limit; otherwise the page counts
                                    // only when today lies between its effective and expire dates.
                                    if (IsValid)
                                    {
                                        // Set to true so that other events can pass.
                                        Valid = true;
                                        // Invoke any pre-view events that may actually turn off other invokes determined by results here.
                                        if (page.EventHandler.HandlerKey > 1)
                                        {
                                            // Base Asset pages get the asset object, other pages
                                            // get the typed component loaded above.
                                            if (page.AssetType.AssetType == IAssetTypeBase.AssetTypeBase.Asset)
                                                result += ServerApplication.InvokeSpecificEvent(page.EventHandler.HandlerKey, CurrentUser, out Valid, oAsset);
                                            else
                                                result += ServerApplication.InvokeSpecificEvent(page.EventHandler.HandlerKey, CurrentUser, out Valid, oType);
                                        }

                                        // If the pages is still valid
                                        // Display the Detail Page Category if it exists
                                        if (Valid == null || ((Valid is bool) && ((bool)Valid)))
                                            PageCount++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

#endregion

		#region Public Methods

        /// <summary>
        /// Initializes the status view with the asset key and messages.
        /// </summary>
        /// <param name="bAddZoom">If true, then add the objZoomKey parameter to textTemplate.</param>
        /// <param name="objKey">asset key.</param>
        /// <param name="sBeginMessage">The label text in the beginning of the textTemplate.</param>
        /// <param name="sZoom">The label text next to the zoom icon.</param>
        /// <param name="sEndMessage">Not used.</param>
        /// <param name="sZoomMoniker">The target applet moniker which will be load when the zoom icon is clicked.</param>
        /// <param name="objZoomKey">to be pass in the invoke event if the sZoomMoniker is not empty</param>
        /// <returns>If the view was loaded, return success, otherwise, return the error found.</returns>
		public Result InitView(bool bAddZoom, object objKey, string sBeginMessage, string sZoom, string sEndMessage, string sZoomMoniker, object objZoomKey)
		{
            // sEndMessage is dropped; all overloads funnel into the six-argument InitView.
            return InitView(bAddZoom, objKey, sBeginMessage, sZoom, sZoomMoniker, objZoomKey);
		}

        /// <summary>
        /// Initializes the status view with the asset key and messages.
        /// </summary>
        /// <param name="bModal">Not used.</param>
        /// <param name="bAddZoom">If true, then add the objZoomKey parameter to textTemplate.</param>
        /// <param name="objKey">asset key.</param>
        /// <param name="sBeginMessage">The label text in the beginning of the textTemplate.</param>
        /// <param name="sZoom">The label text next to the zoom icon.</param>
        /// <param name="sEndMessage">Not used.</param>
        /// <param name="sZoomMoniker">The target applet moniker which will be load when the zoom icon is clicked.</param>
        /// <param name="objZoomKey">to be pass in the invoke event if the sZoomMoniker is not empty</param>
        /// <returns>If the view was loaded, return success, otherwise, return the error found.</returns>
		public Result InitView(bool bModal, bool bAddZoom, object objKey, string sBeginMessage, string sZoom, string sEndMessage, string sZoomMoniker, object objZoomKey)
		{
            return InitView(bAddZoom, objKey, sBeginMessage, sZoom, sZoomMoniker, objZoomKey);
        }

        /// <summary>
        /// Initializes the status view with the asset key and messages.
        /// </summary>
        /// <param name="bModal">Not used.</param>
        /// <param name="bAddZoom">If true, then add the objZoomKey parameter to textTemplate.</param>
        /// <param name="objKey">asset key.</param>
        /// <param name="sBeginMessage">The label text in the beginning of the textTemplate.</param>
        /// <param name="sZoom">The label text next to the zoom icon.</param>
        /// <param name="sZoomMoniker">The target applet moniker which will be load when the zoom icon is clicked.</param>
        /// <param name="objZoomKey">to be pass in the invoke event if the sZoomMoniker is not empty</param>
        /// <returns>If the view was loaded, return success, otherwise, return the error found.</returns>
        public Result InitView(bool bModal, bool bAddZoom, object objKey, string sBeginMessage, string sZoom, string sZoomMoniker, object objZoomKey)
        {
            return InitView(bAddZoom, objKey, sBeginMessage, sZoom, sZoomMoniker, objZoomKey);
        }

        /// <summary>
        /// Saves the messages and keys, verifies the asset exists and shows the status page.
        /// </summary>
        /// <param name="bAddZoom">If true, then add the objZoomKey parameter to textTemplate.</param>
        /// <param name="objKey">asset key.</param>
        /// <param name="sBeginMessage">The label text in the beginning of the textTemplate.</param>
        /// <param name="sZoom">The label text next to the zoom icon.</param>
        /// <param name="sZoomMoniker">The target applet moniker which will be load when the zoom icon is clicked.</param>
        /// <param name="objZoomKey">to be pass in the invoke event if the sZoomMoniker is not empty</param>
        /// <returns>If the view was loaded, return success, otherwise, return the error found.</returns>
		public Result InitView( bool bAddZoom, object objKey, string sBeginMessage, string sZoom, string sZoomMoniker, object objZoomKey)
		{
            Result result = Result.Success;
            try
			{
	            if (sBeginMessage != null)
	                SaveStateValue("BeginMessage", sBeginMessage);
	            // The zoom message is saved only when bAddZoom is true, so InitialLoad leaves
	            // label 1 unchanged otherwise.
	            if (sZoom != null)
	                if (bAddZoom)
	                    SaveStateValue("ZoomMessage", sZoom);
	            if (objKey != null)
	                SaveStateValue("TheKey", (int)objKey);
	            if (sZoomMoniker != null)
	                SaveStateValue("ZoomMoniker", sZoomMoniker);
	            if (objZoomKey != null)
	                SaveStateValue("ZoomKey", (int)objZoomKey);

                // Verify the Asset exists.
                int nKey = Converter.CastToInt(objKey);
                // Relies on SetDefaultValues having added the Asset component under m_ASSET.
                IAsset oAsset = (IAsset) CompList.GetByID(m_ASSET);
                oAsset.AssetKey = nKey;
                result = oAsset.LoadByKey();
                if (result.IsSuccess)
                {
                    // The page is shown only after the asset loads; otherwise the load description
                    // is raised as an exception and shown in the error box.
                    SetViewPage(PagePath + "/AssetManagementStatus.aspx");
                }
                else
                    throw new Exception(result.Description);
			}
			catch(Exception ex)
			{
				OpenErrorBox(ex);
			}
	        return result;
		}

        #region OnOkClicked
        /// <summary>
        /// This function will remove all the existing components, and close the current view.
        /// This function is invoked when closing the status page (ok button).
        /// </summary>
        public void OnAssetStatusClose()
        {
            // Components are cleared before closing so the next SetDefaultValues starts from an
            // empty list.
            CompList.Clear();
            CloseView();
        }
        #endregion

        #region OnOpenViewer
        /// <summary>
        /// OnOpenViewer displays the Asset Viewer when the zoom icon is clicked.
        /// The Asset Moniker is passed in, along with the asset key.
        /// </summary>
        public Result OnOpenViewer()
        {
            Result result = Result.Success;
            string sMoniker = (string) GetStateValue("ZoomMoniker");
            int nKey = (int) GetStateValue("ZoomKey");
            // sMoniker is used without a null check, so a missing ZoomMoniker state value throws
            // here; keys of 1 or less open nothing.
            if (sMoniker.Length > 0 && nKey > 1)
                CallChildApplet(sMoniker, new EventDelegate(CloseAssetViewer), nKey);
            return result;
        }

        #region CloseAssetViewer
        /// <summary>
        /// CloseAssetViewer is the call back when the asset viewer closes.
        /// </summary>
        public Result CloseAssetViewer(params object[] objs)
        {                    
            // Nothing needs refreshing when the viewer closes, so the callback only reports
            // success.
            return Result.Success;
        }
        #endregion
        #endregion

        #endregion
    }
#endregion
}
