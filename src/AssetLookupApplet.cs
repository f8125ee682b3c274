using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using Welririx.Configuration;
using Welririx.Core;
using Welririx.Core.Logging;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Login;
using Welririx.UI.Web.Storage.ViewState;
using Welririx.UI.Web.Storage.Database;
using Welririx.UI.Web.Utils;
using Welririx.Core.Data;
using Welririx.Search;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetLookupApplet.
	/// </summary>
	public class AssetLookupApplet : AssetLookupBaseApplet
	{
		#region Private Constants
		private const string SubFolder = "/AssetLookup/";
        private const string State_CriteriaControlPrefix = "ControlDecoratorPrefix";
        private const string State_ResultsControlPrefix = "ResultsControlDecoratorPrefix";
        #endregion

		#region Protected Fields

		protected bool m_Modal = false;
        
		#endregion

		#region Protected Properties

        protected string SelectedAssetType
        {
            get
            {
                    object oValue = GetStateValue("SelectedAssetType");
                    string sValue = (oValue != null) ? oValue.ToString() : "";
                    return sValue;
            }
            set
            {
                if (value != null)
                {
                    value.ToLower();
                }
                SaveStateValue("SelectedAssetType", value);
            }
        }

		protected string RoadwayAppletID
		{
			get
			{
                object oValue = GetStateValue("RoadwayAppletID");
				string sValue = (oValue != null) ? oValue.ToString() : "";
				return sValue;
			}
			set
			{
				SaveStateValue("RoadwayAppletID", value);
			}
		}	// RoadwayAppletID

        /// <summary>
        /// Get the full path name of the Asset Manger Applet folder, 
        /// expected to exist in the following appPath/AssetLookup/&lt;pagename&gt;
        /// </summary>
		public string FullPath
		{
			get
			{
				// Example: PagePath "/App" with CurrentPage "AssetLookup.ascx" gives
				// "/App/AssetLookup/AssetLookup.ascx".
				return PagePath + SubFolder + CurrentPage;
			}
		}	// FullPath

        /// <summary>
        /// Get/Set the PageDecorator applied to Id's of the controls in the Criteria Control.
        /// NOTE: Strictly Speaking this should use the system supplied Applet Control Decorator
        /// build into VisualApplet, and if any one can figure out why businesss logic files
        /// like criteria couldn't access _CTL0_ to read user supplied criteria but could access
        /// custom decorations, I'd change this over.
        /// </summary>
        public string CriteriaControlPrefix
        {
            get
            {
                // Defaults to "_ctl0_" when nothing is stored. The prefix is prepended to
                // "uccSearchParams" to form the id that SwapView targets.
                if (GetStateValue(State_CriteriaControlPrefix) != null)
                    return GetStateValue<String>(State_CriteriaControlPrefix);
                else
                    return "_ctl0_";
            }
            set
            {
                SaveStateValue(State_CriteriaControlPrefix, value);
            }
        }

        /// <summary>
        /// Get/Set the PageDecorator applied to Id's of the controls in the Results Control.
        /// </summary>
        public string ResultsControlPrefix
        {
            get
            {
                // Same default as CriteriaControlPrefix. It is prepended to "uccSearchGrid".
                if (GetStateValue(State_ResultsControlPrefix) != null)
                    return GetStateValue<String>(State_ResultsControlPrefix);
                else
                    return "_ctl0_";
            }
            set
            {
                SaveStateValue(State_ResultsControlPrefix, value);
            }
        }
        #endregion

		#region Private Fields

		private string m_AssetMoniker = "";

		#endregion

		#region Protected Properties

		protected override string AssetMoniker
		{
			get { return m_AssetMoniker; }
		}	// AssetMoniker

		#endregion

		#region Public Methods

		/// <summary>
		/// Initializes applet variables and passes the call to default InitView() 
		/// overridden from base class
		/// </summary>
		/// <returns>Result</returns>
		public override Result InitView()
		{
			CurrentPage	= "AssetLookup.ascx";	// default to first page
			m_Modal = false;				// not modal by default
			return base.InitView(false, FullPath);
		}

        /// <summary>
        /// Initializes applet variables and passes the call to default InitView(bool initialize)
        /// overridden from base class
        /// </summary>
        /// <param name="modal"></param>
        /// <returns>Result</returns>
        public Result InitView(bool modal, bool initialSearch)
        {
            m_Modal = modal;
            CurrentPage = "AssetLookup.ascx";
            return base.InitView(modal, initialSearch, FullPath);
        }

        /// <summary>
        /// Initializes applet variables and passes the call to default InitView(bool initialize)
        /// like Ebesuitte, this supports lookup via an Asset List.
        /// </summary>
        /// <param name="modal"></param>
        /// <returns>Result</returns>
        public Result InitView(bool modal, bool initialSearch, string sAssetTypes)
        {
            CurrentPage = "AssetLookup.ascx";
            AssetTypes = sAssetTypes;
            m_Modal = modal;
            return base.InitView(modal, initialSearch, FullPath);
        }

        /// <summary>
        /// Initializes applet for a base loader.
        /// </summary>
        /// <param name="key">object</param>
        /// <param name="ucc">UserControlContainer</param>
        /// <returns>Result</returns>
        public Result InitViewEx(Object key, UserControlContainer ucc)
        {
            Result Result = Result.Success;
            CurrentPage = "AssetLookup.ascx";

            // The control is loaded from FullPath, so CurrentPage has to be set on the line above
            // first.
            Control ctl = ucc.Page.LoadControl(FullPath);
            ucc.Controls.Add(ctl);

            ucc.AppletId = Context.InstanceId;
            return Result;
        }

        /// <summary>
        /// Observe the hokey logic here. We have to call the base classes method
        /// but InitView has already sent PopulateDefaultParameters to false before it 
        /// called its InitialLoad(). So to bridge the gap, this method, this method exists
        /// to repair the 'damaged' InitialLoad() call..to reset the param so that InitialLoad()
        /// behaves normally.
        /// </summary>
        /// <param name="populateDefaultParameters"></param>
        /// <returns>Result</returns>
        public Result InitialLoadExternal(bool populateDefaultParameters)
        {
            // This must be set before InitialLoad runs, because InitialLoad only swaps in the
            // generic params and grid when PopulateDefaultParameters is true.
            PopulateDefaultParameters = populateDefaultParameters;
            return InitialLoad();
        }

        /// <summary>
        /// External accessor to state settings of the applet. handy to persisting the settings
        /// before the next button press. i.e. when the user is moving the asset via the lens selection
        /// widget in the search control.
        /// </summary>
        public void SaveStateExternal()
        {
            SaveStateSettings();
        }

		/// <summary>
		/// Does the initial loading including setting up the form layout.
		/// Overridden from the base class
		/// </summary>
		/// <returns>Result</returns>
		protected override Result InitialLoad()
		{
			Result Result = Result.Success;

            if (CurrentPage.CompareTo("AssetLookup2.ascx") == 0)
            {
                AssetControl oAssetControl = (AssetControl)FindControl("AssetControl1");
                if (oAssetControl != null)
                {
                	oAssetControl.AssetTypeList = AssetTypes;
                	oAssetControl.AssetListID = "DirectlySpecified";
					Result += oAssetControl.CreateDropDownList();
                }
            }
            else if (CurrentPage.CompareTo("AssetLookup.ascx") == 0)
            {
                // Determine the popup type within the search.  This will be confirmed in PerformSearch 
                //  however is required at this point to determine the assets that are accepted as the Seed for the search.
                DropDownBox oddbAssetType = (DropDownBox)FindControl("SearchCombo_ddbAssetType");
                if (oddbAssetType != null)
                {
                    // determine assettype to configure the sync search
                    IAssetList oSelectedAssetLists = ServerApplication.Resolve<IAssetList>();
                    if (AssetTypes.Trim().Length > 0)
                    {
                        // explicitly enumerated list of assettypes accepted for search
                        oSelectedAssetLists.AdditionalTypeIds.AddRange(from x in AssetTypes.Split(',')
                                                                       select int.Parse(x));
                    }
                    else
                    {
                        // all assets of all kinds and family accepted for search
                        oSelectedAssetLists.ListId = "AllAssets";   // to list all asset types
                    }
                    // Add all AssetType to the list
                    IEnumerable<IAssetType> atlPurchasedAssetList = oSelectedAssetLists.CreateAssetTypeList().PurchasedAssetTypes;
                    foreach (IAssetType oAssetType in atlPurchasedAssetList)
                    {
                        // Types without a display name are never offered in the dropdown.
                        if (!String.IsNullOrEmpty(oAssetType.FullDisplayName))
                        {
                            // Non-system types get a value of the form "<class folder><type
                            // code>". Any class other than Simple, Network or Segment gets no
                            // folder prefix, so its value is the bare type code.
                            if (!oAssetType.IsSystemType())
                            {
                                /* Agency Defined Asset Types devolve to a clip of it's unique agencydefined type. */
                                String sAssetSearchPagePath = "";
                                switch (oAssetType.Class)
                                {
                                    case AssetTypeClass.Simple:
                                        {
                                            // These literals are hardcoded in the Agency Defined 
                                            // Assets' catalog.xml's as the target for the file path.
                                            sAssetSearchPagePath = "AgencyDefined/SimpleAgencyAsset/";
                                            break;
                                        }
                                    case AssetTypeClass.Network:
                                        {
                                            sAssetSearchPagePath = "AgencyDefined/NetworkAgencyAsset/";
                                            break;
                                        }
                                    case AssetTypeClass.Segment:
                                        {
                                            sAssetSearchPagePath = "AgencyDefined/SegmentAgencyAsset/";
                                            break;
                                        }
                                }
                                // For a Simple type with code 42, the value is
                                // "AgencyDefined/SimpleAgencyAsset/42". This is the three-segment
                                // form that SwapContentForAssetType splits.
                                DropDownItem ddbAssetType = new DropDownItem(oAssetType.FullDisplayName, sAssetSearchPagePath + oAssetType.AssetType, "");
                                oddbAssetType.AddItem(ddbAssetType);
                            }
                            else if (!String.IsNullOrEmpty(oAssetType.SearchPagePath))
                            {
                                // The Baked in Assets, Roadway/Sign have unique params/grids, Addressable and other specialty assets
                                // share a common param and grid.
                                DropDownItem ddbAssetType = new DropDownItem(oAssetType.FullDisplayName, oAssetType.SearchPagePath + "/" + oAssetType.AssetType, "");
                                oddbAssetType.AddItem(ddbAssetType);
                            }
                        }
                    }
                }

                // Manage the initial display content, use specific search criteria/results controls if defined,
                // otherwise, assume it's an unknown type and use generic search control fields/grids.
                if (PopulateDefaultParameters == true)
                {
                    // "=" replaces the earlier Result, so a failure from CreateDropDownList-style
                    // work earlier in this branch is not carried forward. Only the swap results
                    // are returned.
                    Result = SwapView(
                        CriteriaControlPrefix + "uccSearchParams",
                        PagePath + SubFolder + "Generic_Params.ascx");
					
                    Result += SwapView(
                        ResultsControlPrefix + "uccSearchGrid",
                        PagePath + SubFolder + "Generic_Grid.ascx");
                }
			}
			else if (CurrentPage.CompareTo("AssetActivateConfirm.aspx") == 0)
			{
				Label lbAssetConfirmControl = (Label)FindControl("lbAssetConfirm");
				if (lbAssetConfirmControl != null)
				{
					string sConfirmText = "  Activate Selected Asset(s) ?";
					lbAssetConfirmControl.Text = sConfirmText;
				}
			}
			else if (CurrentPage.CompareTo("AssetExpireConfirm.aspx") == 0)
			{
				EditBox ebActivatedBy = (EditBox)FindControl("ebExpiredBy");
				if (ebActivatedBy != null)
				{
                    ebActivatedBy.Text = CurrentUser.Employee.EmployeeID;
				}
				EditBox ebActivatedDate = (EditBox)FindControl("ebExpiredDate");
				if (ebActivatedDate != null)
				{
					ebActivatedDate.Text = DateTime.Now.ToString();
				}
			}
			return Result;
		}	// InitialLoad

        /// <summary>
        /// Sets up the Generic Search Control Content.
        /// </summary>
		/// <returns>Result</returns>
        public override Result ClearForm()
        {
            Result Result = Result.Success;

            // "=" discards the initial Success. Both swap results are combined, but the method
            // returns base.ClearForm() instead of them.
            Result = SwapView(
                        CriteriaControlPrefix + "uccSearchParams",
                        PagePath + SubFolder + "Generic_Params.ascx");
			
            Result += SwapView(
                        ResultsControlPrefix + "uccSearchGrid",
                        PagePath + SubFolder + "Generic_Grid.ascx");    

            return base.ClearForm();
        }
		/// <summary>
		/// Load/reload the applet
		/// Overridden from the base class
		/// </summary>
		/// <param name="id">key of the record to load</param>
		/// <returns>Result.Success if successful</returns>
		protected override Result InitialLoad(string id)
		{
			Result Result = Result.Success;
			// In a modal lookup, Zoom is cleared on every grid column before the base load, so
			// rows cannot open their zoom target from the popup.
			if (m_Modal)
			{
				Grid grid = (Grid)FindControl("gdSearch");
				if (grid != null)
				{
					foreach (GridColumn col in grid.Columns)
					{
						if (col.Zoom != null && col.Zoom.Length > 0)
						{
							col.Zoom = "";
						}
					}
				}
			}
			Result += base.InitialLoad(id);
			return Result;
		}	// InitialLoad

		/// <summary>
		/// Applies the base class default values.
		/// </summary>
		/// <param name="oComponent">Record Type</param>
		protected Result SetDefaultValues(object oComponent)
		{
			Result Result = Result.Success;
			Result = SetDefaultValues();
			return Result;
		}	// SetDefaultValues

		#endregion

		#region StateManager Implementation

		/// <summary>
		/// Load the internal state fo the applet
		/// </summary>
		protected override Result RetrieveStateSettings()
		{
			Result Result = base.RetrieveStateSettings();

			// The casts assume SaveStateSettings ran on an earlier request. A missing "_Modal"
			// value makes the (bool) unboxing throw NullReferenceException.
			CurrentPage = (string)GetStateValue("_CurrentPage");
			m_Modal = (bool)GetStateValue("_Modal");
			m_AssetMoniker = GetStateValue<string>("_AssetMoniker");
			
			return Result;
		}	// RetrieveStateSettings

		/// <summary>
		/// Save the internal state of the applet
		/// </summary>
		/// <param name="final">if saving before applet unload</param>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

			SaveStateValue("_CurrentPage", CurrentPage);
			SaveStateValue("_Modal", m_Modal);
            SaveStateValue("_AssetMoniker", m_AssetMoniker);
        }	// SaveStateSettings

		/// <summary>
		/// Clean up the internal state of the applet
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			// The list of keys cleared here must match the keys written by the properties and by
			// SwapContentForAssetType. Otherwise stale values survive into the next use of the
			// applet.
			ClearStateValue("_CurrentPage");
			ClearStateValue("SelectedAssetType");
			ClearStateValue("RoadwayAppletID");
			ClearStateValue("_Modal");
			ClearStateValue("AssetFamily");
			ClearStateValue("AssetTypeCode");
			ClearStateValue(State_CriteriaControlPrefix);
            ClearStateValue(State_ResultsControlPrefix);
            ClearStateValue("_AssetMoniker");

		}	// CleanUpStateSettings

		#endregion

        #region Specialized Welririx Search UI Configuration Support
        /// <summary>
        /// Primary entrance point for controlling the content in the dynamically sourced search control. 
        /// </summary>
        /// <returns></returns>
        public override Result OnAssetTypeSelect()
        {
            // The dropdown's value is the "<family>/<type>/<code>" or single-segment path built in
            // InitialLoad. It decides which params and grid controls are loaded.
            return SwapContentForAssetType((string)GetControlValue(GetDecoratedName("ddbAssetType")));
        }

        /// <summary>
        /// Use this to fire the OnSelect rules for the type selected. 
        /// The control driver will deliver this as the value selected or, if empty or null, create a non-specific
        /// search control. The fancy Roadway Stuff defines additional items in its selected value, the kernel
        /// is a non-breaking stub and becomes it's own state variable. If an agencydefined type, the selected
        /// value is a clip of it that designates the unique path in it's deployed assembly.
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public Result SwapContentForAssetType(string sValue)
        {
            Result oResult = Result.Success;
            string sAssetFamily = "";
            string sSelectedAssetType = "Generic";
            string path = "";
            int lAssetTypeCode = 0;

            // Every segment is checked for "." and ".." and for characters that are invalid in
            // file names before the value is used to build a control path. A value that fails the
            // check is handled like an empty selection and loads the generic params and grid.
            if ((sValue != null) && (sValue.Length > 0) && IsAssetSearchPathValue(sValue))
            {
                // special code for swapping out assetContent section for roadway specific SearchCriteria and Results control
                if (sValue.IndexOf("/") > 0)
                {
                    // This section handles all assettype search values that have additional stuff in the paths, fam name, gridnames, param names, etc...
                    string[] tokens = sValue.Split('/');
                    sAssetFamily = tokens[0];
                    sSelectedAssetType = tokens[1];
                    // Only reached when the value holds a slash. It must then split into at least
                    // three segments: family, type name and a numeric type code.
                    // "AgencyDefined/SimpleAgencyAsset/42" gives family "AgencyDefined", type
                    // "SimpleAgencyAsset" and code 42. Fewer segments throw
                    // IndexOutOfRangeException, and a non-numeric third segment throws
                    // FormatException.
                    lAssetTypeCode = Convert.ToInt32(tokens[2].ToString());
                    // For the example above, with PagePath "/App", the path is
                    // "/App/AssetLookup/AgencyDefined/SimpleAgencyAsset". The "_Params.ascx" and
                    // "_Grid.ascx" suffixes are appended below.
                    path += PagePath + SubFolder + sAssetFamily + "/" + sSelectedAssetType;
                }
                // This section handles a normal search params and grid 
                else
                {
                    path += path + PagePath + SubFolder + sSelectedAssetType;
                }
                // attaches the selected asset type params control and grid to the asset content section on the asset search page
                oResult = SwapView(CriteriaControlPrefix + "uccSearchParams", path + "_Params" + ".ascx");
                oResult += SwapView(ResultsControlPrefix + "uccSearchGrid", path + "_Grid" + ".ascx");

                SelectedAssetType = sSelectedAssetType;
                if (SelectedAssetType.ToUpper().Equals("ROADWAY"))
                {
                    // adds roadway specifc applet to the search parameter section
                    String sChildAppletID = "";

                    // The only difference between the two calls is the extra trailing false
                    // argument. It is passed when default parameters are not being populated.
                    if (PopulateDefaultParameters == true)
                    {
                        oResult += AddChildApplet("Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ref sChildAppletID, null, null);
                    }
                    else
                    {
                        oResult += AddChildApplet("Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet",
                            ref sChildAppletID,
                            null,
                            null,
                            false);                      
                    }
                    RoadwayAppletID = sChildAppletID;
                }
            }
            else
            {
                // load the default generic param and grid
                oResult = SwapView(CriteriaControlPrefix + "uccSearchParams",
                            PagePath + SubFolder + "Generic_Params.ascx");
                
                oResult += SwapView(ResultsControlPrefix + "uccSearchGrid",
                            PagePath + SubFolder + "Generic_Grid.ascx");

                // Stores "Generic", so PerformSearch does not treat the selection as roadway.
                SelectedAssetType = sSelectedAssetType;
            }

            string sAssetMoniker = null;
            string sMonikerToken = "";
            // A type code is only set by the three-segment branch. Single-segment and generic
            // selections therefore leave the moniker null and leave CompList untouched.
            if (lAssetTypeCode != 0)
            {
                IAssetType oAssetType = this.NewComponent<IAssetType>();
                oAssetType.AssetType = lAssetTypeCode;
                oResult += oAssetType.LoadByKey();

                // The network From/To asset controls are re-pointed only when the type loads, is
                // not a system type and has the Network class.
                if (oResult.IsSuccess && !oResult.IsNoDataFound)
                {
                    if (!oAssetType.IsSystemType() && (oAssetType.Class == AssetTypeClass.Network))
                    {
                        this.SetAssetControlAssetListID("SearchEdit_ACNetworkFrom", oAssetType.AssetTypeConfiguration.AssetTypeListId);
                        this.SetAssetControlAssetListID("SearchEdit_ACNetworkTo", oAssetType.AssetTypeConfiguration.AssetTypeListId);
                    }
                }
                // This protects against nonsensical type codes in the path. The state would have already been set with the
                // unique type code sent BUT since we press on under a 'wipe out the content context' the state has to change
                // to match the generic request. this now reflects how the system is actually processing the data.
                this.SaveStateValue("AssetTypeCode", lAssetTypeCode);

                sAssetMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(lAssetTypeCode);
                if (sAssetMoniker != null && sAssetMoniker.Length > 0)
                {
                    String[] monikerParts = sAssetMoniker.Split('.');
                    // The last dot-separated part of the moniker becomes the CompList key. A
                    // moniker "A.B.Widget" gives the key "Widget".
                    sMonikerToken = monikerParts[monikerParts.Length - 1];
                }

                // CompList is cleared before the new component is added, so it never holds
                // components from a previously selected type. If the clear fails, no component is
                // added.
                oResult += this.CompList.Clear();
                if (oResult.IsSuccess)
                {
                    IComponent oAsset = this.NewComponent(sAssetMoniker);
                    this.CompList.Add(oAsset, sMonikerToken);
                }
            }

            // This is assigned on every call, so a generic or single-segment selection resets the
            // moniker to null.
            m_AssetMoniker = sAssetMoniker;
            this.SaveStateValue("AssetFamily", sAssetFamily);
            return oResult;
        }

        /// <summary>
        /// Assumes the Roadway Child Applet was loaded and is the one and only control in the 
        /// AssetContent content panel of the chosen page and attempts to set up sane, shipping 
        /// default search values for it to help the site, power users and integrators do less manual 
        /// configuration.
        /// </summary>
        /// <returns></returns>
        public Result SetDefaultRoadwayAssetCriteria()
        {
            if (!String.IsNullOrEmpty(RoadwayAppletID))
            {
                // First throws InvalidOperationException if no child delegate has the stored
                // RoadwayAppletID. The stored id must therefore still match a loaded child.
                VisualDelegate vdRoadwayApplet = ChildDelegates.Cast<VisualDelegate>().First(x => (x.AppletID == RoadwayAppletID));
				VisualContext vcRoadwayApplet = new VisualContext(VContext.SourceID, Page, VContext.ControlValues, vdRoadwayApplet.AppletID, vdRoadwayApplet.Moniker, VContext.Data);
                return VisualApplet.CallEventProc(vcRoadwayApplet, "SetDefaultAssetCriteriaParameters",null,null);
            }
            return Result.Success;
        }

        /// <summary>
        /// Returns true only when no '/'-separated segment is "." or ".." and none contains a
        /// character from Path.GetInvalidFileNameChars. An empty segment, as in "a//b", still
        /// passes.
        /// </summary>
        private static bool IsAssetSearchPathValue(string sValue)
        {
            foreach (string sSegment in sValue.Split('/'))
            {
                if (sSegment == "." || sSegment == ".." ||
                    sSegment.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        private void SetAssetControlAssetListID(string cntrlID, string assetTypeListID)
        {
            AssetControl thisAssetControl = (AssetControl)FindControl(cntrlID);
            if (thisAssetControl != null)
                thisAssetControl.AssetListID = assetTypeListID;
        }

        /// <summary>
        /// The decorated control name is tried first, then the undecorated one. An empty string is
        /// returned when neither has a value or when GetDecoratedName returns null.
        /// </summary>
        private string GetFormFieldValue(string ControlName)
        {
            string formFieldValue = string.Empty;

            // The code below is to get a value from a aspx form edit box. The edit box name value pair is expected
            // to automatically not be decorated, these are not found at the top level of the search param controls
            // container group ('criteria set').

            // first try to get the value based on the decorated control name, if not found, use the
            // undecorated control name.
            string sCtrlDecoratedName = "";
            string sCtrlName = "";
            string sCtrlValue = string.Empty;

            // get decrorated name value pair
            sCtrlDecoratedName = this.GetDecoratedName(ControlName);
            if (sCtrlDecoratedName != null)
            {
                if (GetControlValue(sCtrlDecoratedName) != null)
                {
                    sCtrlValue = GetControlValue(sCtrlDecoratedName).ToString();
                    return sCtrlValue;
                }
                // get straight name value pair
                if (GetControlValue(ControlName) != null)
                {
                    sCtrlName = GetControlValue(ControlName).ToString();
                    return sCtrlName;
                }
            }
            return formFieldValue;
        }
        #endregion
        
        #region Sync Lookup UI Calls

        /// <summary>
        /// To support the special searches that need to deal with Join/Nest for date, tag, status and description values.
        /// </summary>
        /// <returns></returns>
        public override Result PerformSearch()
        {
            Result oResult = Result.Success;
            // Roadway searches are delegated entirely to the child applet identified by
            // RoadwayAppletID. SwapContentForAssetType must have run on an earlier request to set
            // that id.
            if (SelectedAssetType.ToUpper().Equals("ROADWAY"))
            {
                oResult = CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "PerformSearch");
            }
            else
            {
                string iSelectedAssetType = (string)GetControlValue(GetDecoratedName("ddbAssetType"));
                if (iSelectedAssetType != null)
                {
                    // Only an empty selection or "generic" takes the hand-built search below. Any
                    // other non-null value falls through to PerformSearch(null, false).
                    if ((iSelectedAssetType == "") || (iSelectedAssetType == "generic"))
                    {
                        // Integrator Note: Asset Manager Key "Multi" warning
                        // Pass through here is the generic search, in merge mode this is the key to making the search
                        // work. If you notice, none of the param controls have been plunged into the OpDefs for this
                        // search..this means that in stead of using a special logic 'PerformSearch' and base classes
                        // usual Load() with CompList containing the mergecomps, we're going to have to load the mergelist
                        // as as sync assetsearch via gridbinding.
                        //
                        DataTable dtAssetResultSet = new DataTable();
                        // The column order here must match the order of the object arrays added as
                        // rows below: key, id, type, unit type, description, from feet, to feet.
                        dtAssetResultSet.Columns.Add("gcAssetKey", typeof(System.Int32));
                        dtAssetResultSet.Columns[0].Caption = "Asset.AssetKey";
                        dtAssetResultSet.Columns.Add("gcAssetID", typeof(System.String));
                        dtAssetResultSet.Columns[1].Caption = "Asset.ID";
                        dtAssetResultSet.Columns.Add("gcAssetType", typeof(System.String));
                        dtAssetResultSet.Columns[2].Caption = "Asset.AssetType.Description";
                        dtAssetResultSet.Columns.Add("gcUnitType", typeof(System.String));
                        dtAssetResultSet.Columns[3].Caption = "Asset.UnitType";
                        dtAssetResultSet.Columns.Add("gcDescription", typeof(System.String));
                        dtAssetResultSet.Columns[4].Caption = "Asset.UnitDesc";
                        dtAssetResultSet.Columns.Add("fromFt", typeof(System.Double));
                        dtAssetResultSet.Columns[5].Caption = "fromFt";
                        dtAssetResultSet.Columns.Add("toFt", typeof(System.Double));
                        dtAssetResultSet.Columns[6].Caption = "toFt";


                        DBOperativeCollection moAssetFilterOpDefs = new DBOperativeCollection();
                        DBOperativeCollection moAddressOrFilterOpDefs = new DBOperativeCollection();

                        // set up for this short term exception, the first grab the filters from the special Asset generic for Asset Type
                        // these are going into the criteria for the AssetGroup, then we query other specicialty asstypes that base off
                        // AssetOwnerGroup base class.
                        string vcrDescriptionOpDef = "";
                        string vcrStatusOpDef = "";

                        string GroupID = "";
                        string GroupDescription = "";

                        // tag search param's ID and Desc
                        GroupID = GetFormFieldValue("ebAssetGroupID");
                        GroupDescription = GetFormFieldValue("ebAssetGroupDescription");

                        // Need to reset EventApplet to empty and EventAppletCalls to 0 to make sure the member names
                        // are gathered correctly by FacadeManager.cs->ExecuteMethodAsync().
                        Welririx.UI.Web.Storage.LocalStorage.Storage.EventAppletCalls = 0;
                        Welririx.UI.Web.Storage.LocalStorage.Storage.EventApplet = null;

                        // When either group field is filled in, the search goes through
                        // AssetGroupItem and every criterion is prefixed with "AssetGroupItem.".
                        // Otherwise it goes through AssetCollection with plain "Asset." fields.
                        if ((GroupID.Length > 0) || (GroupDescription.Length > 0))
                        {
                            // at this point if we have a tag, cheat the system and go straight after the table that
                            // conveniently holds all the assets in the group..assetgroupitems.
                            // Port note: If the user minted a new kind of asset that never uses the AssetGroupItem table, neither the master Asset record nor
                            // the master "AssetGroupItem" record, this won't turn up any joy. To support TAG, a new function on the superclasses will be
                            // needed.
                            IAssetGroupItemCollection oAssets = (IAssetGroupItemCollection)NewComponent("Welririx.AssetManagement.AssetGroupItemCollection");

                            if (oAssets != null)
                            {
                            	// Must be called after the address child has filled
                            	// moAssetFilterOpDefs. The address criteria are written against
                            	// Asset fields and are prefixed here so that they resolve from
                            	// AssetGroupItem.
                            	oAssets.MaxCollectionRecords = 0;

                                // Usual case...async asset group item.
                                Welririx.UI.Web.VisualDelegate appletChildDelegate = FindChild("Welririx.Property.AddressSearchApplet");
                                if (appletChildDelegate != null)
                                {
                                    VisualApplet appletInstance = null;
                                    
                                    oResult += GetAppletInstance(out appletInstance,
                                        new VisualContext(null, Page, null, appletChildDelegate.AppletID, appletChildDelegate.Moniker, VContext.Data));
                                    if (oResult.IsSuccess)
                                    {
                                        oResult += appletInstance.GetSearchParams(moAddressOrFilterOpDefs, moAssetFilterOpDefs, null, true);
                                        if (moAssetFilterOpDefs.Count > 0)
                                        {
                                            foreach (Object OpDef in moAssetFilterOpDefs)
                                            {
                                                if (OpDef is IDOpNestCollection)
                                                {
                                                    // rewrite the name of each nested field against the new object
                                                    foreach (IDOperativeByCommonID oNestedOpDef in ((IDOpNestCollection)OpDef).Collection)
                                                    {
                                                        // Nested collections are rewritten member by member.
                                                        // A nested member that is not an
                                                        // IDOperativeByCommonID makes the foreach cast throw
                                                        // InvalidCastException.
                                                        oNestedOpDef.QualifiedCommonID = "AssetGroupItem." + oNestedOpDef.QualifiedCommonID;
                                                    }
                                                    continue;
                                                }
                                                if (OpDef is IDOperativeByCommonID)
                                                {
                                                    // rewrite the name of the field against the new object
                                                    ((IDOperativeByCommonID)OpDef).QualifiedCommonID = "AssetGroupItem." + ((IDOperativeByCommonID)OpDef).QualifiedCommonID;
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }
                                // First get 'Description'
                                vcrDescriptionOpDef = GetFormFieldValue("SearchEdit_Description");

                                if (vcrDescriptionOpDef.Length > 0)
                                {
                                    // A value containing '%' is matched with Smlke. Anything else
                                    // is matched with Eq, so "Pump" matches only an exact
                                    // description and "Pump%" matches the pattern. The same rule
                                    // applies to the group id and the group description below.
                                    if (vcrDescriptionOpDef.Contains("%"))
                                    {
                                        moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.Asset.UnitDesc", ComparisonOperator.Smlke, (object)vcrDescriptionOpDef));
                                    }
                                    else
                                    {
                                        moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.Asset.UnitDesc", ComparisonOperator.Eq, (object)vcrDescriptionOpDef));
                                    }
                                }
                                
                                if (GroupID.Length > 0)
                                {
                                    if (GroupID.Contains("%"))
                                    {
                                        moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.AssetGroup.AssetGroupID", ComparisonOperator.Smlke, (object)GroupID));
                                    }
                                    else
                                    {
                                        moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.AssetGroup.AssetGroupID", ComparisonOperator.Eq, (object)GroupID));
                                    }
                                }

                                if (GroupDescription.Length > 0)
                                {
                                    if (GroupDescription.Contains("%"))
                                    {
                                        moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.AssetGroup.Description", ComparisonOperator.Smlke, (object)GroupDescription));
                                    }
                                    else
                                    {
                                        moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.AssetGroup.Description", ComparisonOperator.Eq, (object)GroupDescription));
                                    }
                                }

                                // Get 'Status'
                                vcrStatusOpDef = GetFormFieldValue("ddbStatus");

                                if (vcrStatusOpDef.Length > 0)
                                {
                                    // this section copied straight from SetupOpDefForStatus()
                                    if (vcrStatusOpDef.CompareTo("Expired") == 0)
                                    {
                                        // Expired means the expire date is strictly before today,
                                        // so an asset expiring today is not treated as expired.
                                        moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.Asset.ExpireDate", ComparisonOperator.Lt, (Object)ServerApplication.GetDateToday()));
                                    }
                                    else if (vcrStatusOpDef.CompareTo("Active") == 0)
                                    {
                                        // Active means the expire date is after today or is null,
                                        // combined with Or inside the nest and joined to the other
                                        // filters with And.
                                        DBOperativeCollection moActiveStatusOpDefs = new DBOperativeCollection();
                                        moActiveStatusOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.Asset.ExpireDate", ComparisonOperator.Gt, (Object)ServerApplication.GetDateToday()));
                                        moActiveStatusOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.Asset.ExpireDate", ComparisonOperator.IsNull, "null"));
                                        moAssetFilterOpDefs.Add(new IDOpNestCollection(moActiveStatusOpDefs, Concatinator.Or, Concatinator.And));
                                    }
                                }
 
                                // Get 'Asset Type', only add the filter on niche search selections, not on generic
                                if (AssetTypes.Length > 0)
                                {
                                    // Number Array Constructor
                                    ArrayList objAssetTypesArrayList = new ArrayList(0);

                                    // Get the list of strings
                                    string[] strArrAssetTypes = AssetTypes.Split(',');
                                    // Convert the string fields into integers
                                    for (int iCntr = 0; iCntr < strArrAssetTypes.Length; iCntr++)
                                    {
                                        objAssetTypesArrayList.Add(Int32.Parse(strArrAssetTypes[iCntr]));
                                    }

                                    moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.Asset.AssetType", ComparisonOperator.In, objAssetTypesArrayList));
                                }
                                DBOperativeCollection orderColl = new DBOperativeCollection();
                                orderColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetGroupItem.ComponentOrder", OrderByDirection.ASC));

                                // DEVELOPER NOTE: At this point it is important to track what records have identical
                                // foreign keys, otherwise known as, join row duplicates. These are the alarm cases.
                                // Unless you are deliberately searching on fields outside the additional asset inheritance
                                // chain, the number of returned rows cannot be greater than the number of asset base asset
                                // type tables in a populated loader.
                                oAssets.MaxRecords = ServerApplication.SysConfig.MaximumUnPagedLookups > 0 ? ServerApplication.SysConfig.MaximumUnPagedLookups - 1 : 0;
                                // Auto paging is only enabled around this Load. If Load throws,
                                // DisableAutoPage is not reached.
                                oAssets.EnableAutoPage();
                                oResult += oAssets.Load(null, moAssetFilterOpDefs, orderColl, true, true);
                                oAssets.DisableAutoPage();


                                if (oResult.IsSuccess)
                                {
                                    foreach (IAssetGroupItem assetItem in oAssets)
                                    {
                                        string strAssetID = "";
                                        // Type 100 items are formatted with the item's from/to
                                        // feet. All other types use the plain formatted id.
                                        if (assetItem.Asset.AssetType.AssetType == 100)
                                        {
                                            strAssetID = assetItem.Asset.GetFormattedAssetID(assetItem.FeetFromEntity, assetItem.FeetToEntity);
                                        }
                                        else
                                        {
                                            strAssetID = assetItem.Asset.GetFormattedAssetID();
                                        }
                                        dtAssetResultSet.Rows.Add(new object[] {
                                                assetItem.Asset.AssetKey,
                                                strAssetID,
                                                assetItem.Asset.AssetType.Description,
                                                assetItem.Asset.UnitType,
                                                assetItem.Asset.UnitDesc,
                                                assetItem.FeetFromEntity,
                                                assetItem.FeetToEntity
                                                });
                                    }
                                }

                                if (oResult.IsSuccess)
                                {
                                    // Add table to grid. It will load in display/be ready for select
                                    Grid gdSearchControl = (Grid)FindControl("gdSearch");
                                    // When the grid control is not on the current page, the rows
                                    // go into its stored GridState instead.
                                    if (gdSearchControl != null)
                                        gdSearchControl.AddData(dtAssetResultSet);
                                    else
                                    {
                                        GridState gdStateSearchControl = (GridState)GetControlValueContaining("gdSearch");
                                        oResult += gdStateSearchControl.AddData(dtAssetResultSet);
                                    }
                                }

                                // The group path returns here and never runs AssertRecordCount.
                                return oResult;
                            }
                        }
                         
                        else
                        {
                            // The second phase of the Merge search stuff. We look for an empty UI for portfolio and tag and now...
                            // we see if the baked in (sp, polymorphic) types exist and go get those, and don't check
                            // for specialty data search restrictions that would cause a join, not a singleton row in the final
                            // datatable if there is at most one row in that filtered subset for each Asset.
                            IAssetCollection oAssets = (IAssetCollection)NewComponent("Welririx.AssetManagement.AssetCollection");

                            if (oAssets != null)
                            {
                            	oAssets.MaxCollectionRecords = 0;

                                // get the address search criteria
                                Welririx.UI.Web.VisualDelegate appletChildDelegate = FindChild("Welririx.Property.AddressSearchApplet");
                                if (appletChildDelegate != null)
                                {
                                   
                                    VisualApplet appletInstance = null;
									oResult += GetAppletInstance(out appletInstance, new VisualContext(null, Page, null, appletChildDelegate.AppletID, appletChildDelegate.Moniker, VContext.Data));
									if (oResult.IsSuccess)
                                    {
                                        oResult += appletInstance.GetSearchParams(moAddressOrFilterOpDefs, moAssetFilterOpDefs, null, true);
                                    }
                                }

                                // First get 'Description'
                                vcrDescriptionOpDef = GetFormFieldValue("SearchEdit_Description");

                                if (vcrDescriptionOpDef.Length > 0)
                                {
                                    if (vcrDescriptionOpDef.Contains("%"))
                                    {
                                        moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "Asset.UnitDesc", ComparisonOperator.Smlke, (object)vcrDescriptionOpDef));
                                    }
                                    else
                                    {
                                        moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "Asset.UnitDesc", ComparisonOperator.Eq, (object)vcrDescriptionOpDef));
                                    }
                                }

                                // Get 'Status'
                                vcrStatusOpDef = GetFormFieldValue("ddbStatus");

                                if (vcrStatusOpDef.Length > 0)
                                {
                                    // this section copied straight from SetupOpDefForStatus()
                                    if (vcrStatusOpDef.CompareTo("Expired") == 0)
                                    {
                                        moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ExpireDate", ComparisonOperator.Lt, (Object)ServerApplication.GetDateToday()));
                                    }
                                    else if (vcrStatusOpDef.CompareTo("Active") == 0)
                                    {
                                        DBOperativeCollection moActiveStatusOpDefs = new DBOperativeCollection();
                                        moActiveStatusOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ExpireDate", ComparisonOperator.Gt, (Object)ServerApplication.GetDateToday()));
                                        moActiveStatusOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ExpireDate", ComparisonOperator.IsNull, "null"));
                                        moAssetFilterOpDefs.Add(new IDOpNestCollection(moActiveStatusOpDefs, Concatinator.Or, Concatinator.And));
                                    }
                                }

                                // Get 'Asset Type', only add the filter on niche search selections, not on generic
                                if (AssetTypes.Length > 0)
                                {
                                    // Number Array Constructor
                                    ArrayList objAssetTypesArrayList = new ArrayList(0);

                                    // Get the list of strings
                                    string[] strArrAssetTypes = AssetTypes.Split(',');
                                    // Convert the string fields into integers
                                    for (int iCntr = 0; iCntr < strArrAssetTypes.Length; iCntr++)
                                    {
                                        objAssetTypesArrayList.Add(Int32.Parse(strArrAssetTypes[iCntr]));
                                    }

                                    moAssetFilterOpDefs.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetType.AssetType", ComparisonOperator.In, objAssetTypesArrayList));
                                }

                                // Unlike the group path, this requests the full
                                // MaximumUnPagedLookups.
                                oAssets.MaxRecords = ServerApplication.SysConfig.MaximumUnPagedLookups;
                                oAssets.EnableAutoPage();
                                oResult += oAssets.Load(moAssetFilterOpDefs);
                                oAssets.DisableAutoPage();


                                if (oResult.IsSuccess) {
                                    foreach (IAsset asset in oAssets) {
                                        string strAssetID = asset.GetFormattedAssetID();
                                        dtAssetResultSet.Rows.Add(new object[] {
                                                asset.AssetKey,
                                                strAssetID,
                                                asset.AssetType.Description,
                                                asset.UnitType,
                                                asset.UnitDesc,
                                                0.0,
                                                0.0
                                                });
                                    }
                                }

                                
                                if (oResult.IsSuccess)
                                {
                                    // Add table to grid. It will load in display/be ready for select
                                    Grid gdSearchControl = (Grid)FindControl("gdSearch");
                                    if (gdSearchControl != null)
                                        gdSearchControl.AddData(dtAssetResultSet);
                                    else
                                    {
                                        GridState gdStateSearchControl = (GridState)GetControlValueContaining("gdSearch");
                                        oResult += gdStateSearchControl.AddData(dtAssetResultSet);
                                    }
                                }

                                if (!oResult.IsSuccess)
                                    return oResult;

                                // This replaces any earlier Result. Only code 32024 also shows a
                                // page-level message, and both outcomes return the
                                // AssertRecordCount result.
                                oResult = SearchApplet.AssertRecordCount(oAssets);
                                if (oResult.Code != 32024)
                                    return oResult;

                                // Show the record count message on the page
                                Page.AddCommand(new CmdSetPageLevelMsg("", oResult.Description, true));
                                return oResult;

                            }
                        }
                        // Reached when the NewComponent cast yields null. The empty result table
                        // is not bound in that case.
                        return oResult;
                    }
                }
                // Any other selection uses the standard search.
                oResult = PerformSearch(null, false);
            }
			return oResult;
        }	// PerformSearch

        #endregion

		#region UnClassified Search Page Stuff

        public Result OpenAgencyAssetUnitTypePopup()
        {
            Result result = Result.Success;

            string controlID = (string)GetControlValue(VContext.SourceID);
            int iAssetTypeCode = Converter.CastToInt(GetStateValue("AssetTypeCode"));
            // The unit type popup opens only for stored type codes greater than 1. A missing or
            // non-numeric state value becomes whatever Converter.CastToInt returns for it.
            if (iAssetTypeCode > 1)
            {
                // The initial item in the collection is the new asset code row, so code 1 in the collection is zero.
                // the Mobile Asset Agency Assets have no such animal.
                result = CallChildApplet("Welririx.AssetManagement.AgencyDefined.AgencyUnitTypePopupApplet", new EventDelegate(OnAgencyAssetUnitTypePopupClosed), iAssetTypeCode, controlID);
            }

            return result;
        }

        public Result OnAgencyAssetUnitTypePopupClosed(params object[] val)
        {
            Result result = Result.Success;
            if (val != null && val.Length > 0)
            {
                // Only the first returned value is used. It is written to the control whose id
                // contains "SearchEdit_UnitType".
                result += SetControlValueContaining("SearchEdit_UnitType", val[0].ToString());
            }
            return result;
        }

        /// <summary>
        /// Each of these handlers forwards to the roadway child by its stored id and calls the
        /// child method with the same name.
        /// </summary>
        public Result OnSelectRWType()
        {
            return CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "OnSelectRWType");
        }

        public Result OnSelectCriteria1Type()
        {
            return CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "OnSelectCriteria1Type");
        }

        public Result OnSelectCriteria2Type()
        {
            return CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "OnSelectCriteria2Type");
        }

        public Result OnSelectCriteria3Type()
        {
            return CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "OnSelectCriteria3Type");
        }

        public Result OnSelectCriteria4Type()
        {
            return CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "OnSelectCriteria4Type");
        }

        public Result OnSelectFeature1Type()
        {
            return CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "OnSelectFeature1Type");
        }

        public Result OnSelectFeature2Type()
        {
            return CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "OnSelectFeature2Type");
        }

        public Result OnSelectFeature3Type()
        {
            return CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "OnSelectFeature3Type");
        }

        public Result OnSelectFeature4Type()
        {
            return CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "OnSelectFeature4Type");
        }

        /// <summary>
        /// The key is passed through to the child's ZoomToRoadway unchanged.
        /// </summary>
        public Result ZoomToRoadway(object key)
        {
            return CallChildApplet(new VisualDelegate(RoadwayAppletID, "Welririx.AssetManagement.Roadway.RoadwayLookupChildApplet", ""), "ZoomToRoadway", key);
        }

        #endregion


	}	// class AssetLookupApplet
}	// namespace Welririx.AssetManagement
