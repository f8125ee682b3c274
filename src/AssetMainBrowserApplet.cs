/*
 * Runs a web asset browser: search criteria from a panel become database filters, and the matching
 * assets are built into a tree on the server and sent to the page as commands. MyCheckList is
 * parsed from the AssetManagement configuration and maps each asset type to the collection that
 * loads its children, the fields that label and key its nodes, and its menus and detail pages.
 * LoadTree starts a build: BuildTreeRoot and LoadAssetsForRootNode add the top-level assets, then
 * BuildChildAssetNode and the building, equipment and meter builders recurse downward. They share
 * _TreeNodes and _FolderNodes for duplicate checks, moves and the size limit, and click and menu
 * handlers split asset node IDs (type_key_layer_parent) to find the type and record.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;


using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.ConfigurationNew.Derived.AssetManagement;
using Welririx.Core.ConfigurationNew.Derived.WorkManagement;
using Welririx.Core.ConfigurationNew.Derived.Browser;
using Welririx.AssetManagement.Roadway;
using Welririx.AssetManagement.Building;
using Welririx.AssetManagement.Plant;
using Welririx.Core.Business;
using Welririx.Property;
using Welririx.AssetManagement.AssetValuation;
using Welririx.Core.ConfigurationNew;


namespace Welririx.AssetManagement
{
	/// <summary>
	/// Applet behind the AssetMainBrowser page. It holds the search options, the parsed node-type
	/// map and the tree being built. Its public handlers are what the page calls: MenuAction is
	/// named by every tree context command, and CreateWorkOrderContextMenu by the work-order
	/// command; GetDetailInfo, the search buttons and the property-tree entry points are public as
	/// well.
	/// </summary>
	public class AssetMainBrowserApplet : VisualApplet
	{
		/// <summary>
		/// the VALUTATION_NODE_ID string 
		/// </summary>
		private const string VALUTATION_NODE_ID = "VALUATION";

		/// <summary>
		/// Result codes this applet inspects. BuildTreeRoot compares Result.Code with
		/// MaxAssetsInTree to spot the Info result that CheckMaxAssets builds with code 1 once the
		/// tree is full.
		/// </summary>
		public enum AppletErrorCode
		{
			MaxAssetsInTree = 1
		}
	

		public struct AssetBrowserErrors
		{
			public const long WrongType = -8000001;
			public const long XMLParseError = -8000002;
		}

		/// <summary>
		/// ID of the tree root once built, for example "1_Assets_0_Root" in the main browser; it is
		/// set by LoadTree and LoadNodesForProperty and kept in applet state.
		/// </summary>
		private string CurrentNode;
		/// <summary>
		/// Set to "Assets" by InitialLoad once the node-type map is ready, and kept in applet
		/// state.
		/// </summary>
		private string CurrentType = "";
		/// <summary>
		/// Raw text of the completed-date range read from SRCompDate in LoadTree. AddWorkOrders
		/// applies each bound only if it is non-empty and parses as a date.
		/// </summary>
		private string WOCompDateTo = "";
		private string WOCompDateFrom = "";
		/// <summary>
		/// Roadway search range, computed in BuildTreeRoot as the entered number times the chosen
		/// unit factor. A FeetToParam of 0 or less turns off the overlap filters in
		/// BuildChildAssetNode and AddWorkOrders. PerformMenuAction passes both values to the menu
		/// applets of roadway nodes.
		/// </summary>
		private double FeetFromParam;
		private double FeetToParam;

		/// <summary>
		/// Node-type map from the configuration, keyed by asset type string: "1" for the root,
		/// "96F" and "96R" for building floors and rooms, otherwise the configured type id. Each
		/// value is an AssetNodeInfo carrying menus and pages. It is kept in state, so it is parsed
		/// again only when it is missing or empty.
		/// </summary>
		private Hashtable MyCheckList;
		/// <summary>
		/// Every node added in the current build, keyed by asset key string. It also holds "Assets"
		/// for the root, and "F_" or "R_" plus the detail key for building floors and rooms. It is
		/// used for duplicate and cycle detection, for moves and for the size limit, and it is not
		/// saved in state.
		/// </summary>
		private Hashtable _TreeNodes = new Hashtable();
		/// <summary>
		/// Grouping nodes keyed by child asset type, an underscore and the parent's key code. The
		/// key code is "1" under the root, or a building key with an F or R suffix. Each parent
		/// therefore gets one folder per child type.
		/// </summary>
		private Hashtable _FolderNodes = new Hashtable();
		/// <summary>
		/// FindaSubNode searches this list when a node type is not in MyCheckList; GetTreeFromXml
		/// resets it to an empty list.
		/// </summary>
		private ArrayList MySubCheckList;		//Used to hold each sub node array with heiachecry in it, only load the sub node info when it get click
		/// <summary>
		/// Last part of every asset node ID. It is "Root" in the main browser, or the outside tree
		/// node ID passed to LoadNodesForProperty.
		/// </summary>
		private string ParentKeyId = "";
		/// <summary>
		/// Raw text of the cost date range from SRCostDate. CalculateNodeCosts adds a charge-date
		/// bound for each part that parses as a date.
		/// </summary>
		private string WOCostDateTo = "";
		private string WOCostDateFrom = "";
		/// <summary>
		/// Direct cost per asset key, filled by CalculateNodeCosts. m_htAggCosts holds each asset's
		/// cost plus its descendants' costs, filled by CalculateAggregateCosts. LoadTree resets
		/// both, and ShowDetailInfo passes their values to the detail pages.
		/// </summary>
		private Hashtable m_htIndCosts = new Hashtable();
		private Hashtable m_htAggCosts = new Hashtable();
		/// <summary>
		/// View options read from the cbViewWO and cbViewCosts check boxes in LoadTree. When set,
		/// every added asset node also gets work order folders or a cost lookup.
		/// </summary>
		private bool m_ViewWorkOrders;
		private bool m_ViewCosts;
		/// <summary>
		/// Deepest layer number reached while adding nodes. CalculateAggregateCosts starts from it
		/// and works up to layer 1.
		/// </summary>
		private int m_MaxLayers;
	    /// <summary>
	    /// Valuation date range text read by ConfigureValuationsSearch. AddAssetValuations ignores
	    /// a bound that is blank or not a date.
	    /// </summary>
	    private string _valuationsFrom = string.Empty;
        private string _valuationsTo = string.Empty;
        /// <summary>
        /// Set from cbViewValuations, and only while the valuation license is held. It decides
        /// whether asset nodes get a valuation branch.
        /// </summary>
        private bool _viewAssetValuations;
		/// <summary>
		/// Node limit. RetrieveStateSettings reads it from the Browser2 configuration's
		/// MaxSearchRecords, or from SysConfig.MaximumLookups when that configuration is absent. It
		/// is compared with the node count less the root entry.
		/// </summary>
		private int m_maxAssetsInTree;
		/// <summary>
		/// True after InitView(object), so that the next InitialLoad builds a tree restricted to
		/// the one loaded asset; InitialLoad clears it after the build.
		/// </summary>
		private bool _loadAsset;
		/// <summary>
		/// Lazily filled caches for the create-work-order access right and the work management
		/// license; null means not yet checked in this applet instance.
		/// </summary>
		private bool? _hasCreateWorkOrderAccess;
		private bool? _hasWorkManagementLicense;

		/// <summary>
		/// The same page that both InitView overloads open.
		/// </summary>
		protected override string PageUrl
		{
			get { return (PagePath + "/AssetBrowser/AssetMainBrowser.aspx"); }
		}

		/// <summary>
		/// Registers the Asset component under the ID "Asset". InitView, InitialLoad,
		/// BuildTreeRoot, GetSearchParams and DefaultClearRule all fetch it from CompList by that
		/// ID, so the name must stay in step.
		/// </summary>
		protected override Result SetDefaultValues()
		{
			Result result = base.SetDefaultValues();

			CompList.Add("Welririx.AssetManagement.Asset", "Asset");

			return result;
		}

		/// <summary>
		/// Reads back what SaveStateSettings stored, using the same keys. The node limit is not
		/// stored; it is re-read from configuration on every retrieval.
		/// </summary>
		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();

			// Each value is cast directly, so every key must already be in state from an earlier
			// SaveStateSettings call.
			CurrentNode = (string)GetStateValue("CURRENTNODE");
			CurrentType = (string)GetStateValue("CURRENTTYPE");
			this.FeetFromParam = (double)GetStateValue("FEETFROM");
			this.FeetToParam = (double)GetStateValue("FEETTO");
			m_ViewWorkOrders = (bool)GetStateValue("VIEWWORKORDERS");
			m_ViewCosts = (bool)GetStateValue("VIEWCOSTS");
			m_htIndCosts = (Hashtable)GetStateValue("HTINDCOSTS");
			m_htAggCosts = (Hashtable)GetStateValue("HTAGGCOSTS");
			MyCheckList = (Hashtable)GetStateValue("MYASSETLIST");
			MySubCheckList = (ArrayList)GetStateValue("MYSUBCHECKLIST");
			_loadAsset = GetStateValue<bool>("LOADASSET");

			// The configuration is looked up by name each time; a missing Browser2 entry, or one
			// that is not a BrowserConfig, falls back to the system lookup limit.
			var config = ServerApplication.ConfigContext.GetConfig("Browser2") as BrowserConfig;
            m_maxAssetsInTree = config == null ? ServerApplication.SysConfig.MaximumLookups : config.Config.MaxSearchRecords;

			return result;
		}

		/// <summary>
		/// Writes the browser's state under fixed keys. Any key added here needs a matching read in
		/// RetrieveStateSettings and a clear in CleanUpStateSettings. _TreeNodes, _FolderNodes and
		/// the date range texts are not among the saved values.
		/// </summary>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

			SaveStateValue("CURRENTNODE", CurrentNode);
			SaveStateValue("CURRENTTYPE", CurrentType);
			SaveStateValue("FEETFROM", this.FeetFromParam);
			SaveStateValue("FEETTO", this.FeetToParam);
			SaveStateValue("MYASSETLIST", MyCheckList);
			SaveStateValue("MYSUBCHECKLIST", MySubCheckList);
			SaveStateValue("VIEWWORKORDERS", m_ViewWorkOrders);
			SaveStateValue("VIEWCOSTS", m_ViewCosts);
			SaveStateValue("HTINDCOSTS", m_htIndCosts);
			SaveStateValue("HTAGGCOSTS", m_htAggCosts);
			SaveStateValue("LOADASSET", _loadAsset);
		}

		/// <summary>
		/// Removes every key that SaveStateSettings writes, and also ASSETKEY and ASSETTYPE.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			ClearStateValue("CURRENTNODE");
			ClearStateValue("CURRENTTYPE");
			ClearStateValue("FEETFROM");
			ClearStateValue("FEETTO");
			ClearStateValue("VIEWWORKORDERS");
			ClearStateValue("VIEWCOSTS");
			ClearStateValue("HTINDCOSTS");
			ClearStateValue("HTAGGCOSTS");
			ClearStateValue("MYASSETLIST");
			ClearStateValue("MYSUBCHECKLIST");
			ClearStateValue("LOADASSET");
			ClearStateValue("ASSETKEY");
			ClearStateValue("ASSETTYPE");
		}

		/// <summary>
		/// Opens the browser focused on one asset. It accepts an IBaseAsset or an IAsset, copies
		/// its key into the shared Asset component and loads it. The window, 1000 by 736, opens
		/// only after a successful load that found data. Any other argument type returns Success
		/// and does nothing.
		/// </summary>
		public Result InitView(object assetComponent)
		{
			Result result = Result.Success;

			if (assetComponent is IBaseAsset || assetComponent is IAsset)
			{
				// Marks that the next InitialLoad should build the tree for this asset; the flag
				// is set even when the load below finds no data.
				_loadAsset = true;
				IAsset asset = (IAsset)CompList.GetByID("Asset");

				if (assetComponent is IBaseAsset)
				{
					asset.AssetKey = (assetComponent as IBaseAsset).AssetKey;
				}
				else
				{
					asset.AssetKey = (assetComponent as IAsset).AssetKey;
				}

				// The load's result is added to Success, so a failure or NoDataFound stops the
				// window from opening.
				result += asset.LoadByKey();
				if (result.IsSuccess && !result.IsNoDataFound)
				{
					result = this.OpenWindow(this.PagePath + "/AssetBrowser/AssetMainBrowser.aspx", 1000, 736);
				}
			}

			return result;
		}

		//Initialize the browser to the start up state
		public override Result InitView()
		{
			return SetViewPage(PagePath + "/AssetBrowser/AssetMainBrowser.aspx");
		}
		/// <summary>
		/// Prepares the page on its first load. It rebuilds the node-type map if state held none,
		/// builds the focused asset's tree when InitView(object) asked for it, and shows or hides
		/// the valuation search box according to the license.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;

			// A missing or empty map is rebuilt from the AssetManagement configuration.
			if (MyCheckList == null || MyCheckList.Count <= 0)
			{
				MyCheckList = null;
				result = GetTreeFromXml();	//if MyCheckList got remove, reget a new xml file
			}

			if (result.IsSuccess)
			{
				if(MyCheckList.Count < 0)
				{
					OpenMessageBox("Check Asset Config XML file");
					result =  Result.NoDataFound;
				}
				else
					CurrentType = "Assets";
			}

			// The location fields are set up for the asset's type before LoadTree. BuildTreeRoot
			// reads _loadAsset to add the AssetKey filter, so the flag is cleared only after the
			// build.
			if (_loadAsset)
			{
				IAsset comp = (IAsset)CompList.GetByID("Asset");

				result += SetupLocationFields(comp.AssetType.AssetType.ToString());
				if (result.IsSuccess)
				{
					result += LoadTree();
				}

				// Cleared so later searches from the panel are no longer limited to this one
				// asset.
				_loadAsset = false;
			}

			DisplayValuationsSearch();

		   return result;
		}
        
        /// <summary>
        /// Shows the gbAssetValuations group box only while the Asset Valuation license is
        /// assigned. ConfigureValuationsSearch and DefaultClearRule make the same check before
        /// touching its controls.
        /// </summary>
        private void DisplayValuationsSearch()
        {
            var isLicensed = IsAssetValuationsLicensed();
            var groupBox = (GroupBox)FindControl("gbAssetValuations");
            groupBox.Visible = isLicensed;
        }

		//Parse the AssetManagementconfig to give a tree structure information
		public Result GetTreeFromXml()
		{
			Result res = Result.Success;

			// Replaces MyCheckList and MySubCheckList with new collections before parsing, so any
			// earlier map is discarded rather than merged.
			MyCheckList = new Hashtable();
			MySubCheckList = new ArrayList();

			AssetManagementConfig assetConfig = (AssetManagementConfig)ServerApplication.ConfigContext.GetConfig("AssetManagement");

			res = ParseNodes(assetConfig.Config);

			return res;
		}

		//Loop thru all components in the AssetManagementConfig, push into the attributes required for the tree node structure
		public Result ParseNodes(AssetManagementConfigElement element)
		{
			Result res = Result.Success;

			// Adds the root entry under type "1" first, then every configured type in family
			// order, then the floor and room entries. At the first failing type it stops and
			// returns that result, leaving a partly filled map.
			AssetNodeInfo parentNode = new AssetNodeInfo();
			parentNode.DisplayName = "Assets";
			parentNode.TreeIcon = "none";
			parentNode.AssetType = "1";
			parentNode.DisplayId = "Assets";
			parentNode.DisplayKey = "Assets";
			parentNode.DisplyPage = null;
			parentNode.DisplyMenu = null;
			parentNode.NodeType = parentNode.AssetType;
			parentNode.NodeChild = null;
			parentNode.AccessId = "0";
			parentNode.NodeParent = null;
			parentNode.VersionDisplay = null;
			// Hashtable.Add throws on a duplicate key, so configured type ids must be unique
			// across all families and must differ from "1".
			MyCheckList.Add(parentNode.AssetType, parentNode);

			foreach (var family in element.Families.Families)
			{
				foreach (var assetTypeElement in family.Types)
				{
					res = this.ParseNodes(assetTypeElement, parentNode);
					if (res.HasFailed)
						return res;
				}
			}

			AddFloorRoomNodes(parentNode);

		   return res;
		}

		/// <summary>
		/// Adds fixed entries for building floors and rooms under the keys "96F" and "96R", each
		/// with one detail page. CreateBuildingFolders and CreateBuildingRooms find them by the
		/// building type plus F or R. ShowDetailInfo routes floor and room clicks through them.
		/// Afterwards the root's NodeChild names the floor entry.
		/// </summary>
		private void AddFloorRoomNodes(AssetNodeInfo parentNode)
		{
			AssetNodeInfo floorNode = new AssetNodeInfo();
			floorNode.ID = "Floor";
			floorNode.TreeIcon = "floor";
			floorNode.AssetType = "96F";
			floorNode.DisplayId = "FloorDetailKey";
			floorNode.DisplyPage = null;
			floorNode.DisplyMenu = null;
			floorNode.NodeType = floorNode.AssetType;
			floorNode.NodeChild = null;
			floorNode.AccessId = "0";
			floorNode.NodeParent = parentNode.NodeType;
			parentNode.NodeChild = floorNode.NodeType;
			floorNode.VersionDisplay = null;
			AddPage(floorNode, "AssetBrowserDetail_Floor.ascx", "Welririx.AssetManagement.Building.BuildingFloor", "Welririx.AssetManagement.AssetBrowserDetailApplet_Floor", "0");
			// Both entries are added after all configured types, so a configured type can't take
			// these keys first without Add throwing here.
			MyCheckList.Add(floorNode.AssetType, floorNode);

			AssetNodeInfo roomNode = new AssetNodeInfo();
			roomNode.ID = "Room";
			roomNode.TreeIcon = "room";
			roomNode.AssetType = "96R";
			roomNode.DisplayId = "RoomDetailKey";
			roomNode.DisplyPage = null;
			roomNode.DisplyMenu = null;
			roomNode.NodeType = roomNode.AssetType;
			roomNode.NodeChild = null;
			roomNode.AccessId = "0";
			roomNode.NodeParent = null;
			floorNode.NodeParent = parentNode.NodeType;
			parentNode.NodeChild = floorNode.NodeType;
			roomNode.VersionDisplay = null;
			AddPage(roomNode, "AssetBrowserDetail_Room.ascx", "Welririx.AssetManagement.Building.BuildingRoom", "Welririx.AssetManagement.AssetBrowserDetailApplet_Room", "0");
			MyCheckList.Add(roomNode.AssetType, roomNode);
		}

		//Loop thru each TypeElement in a given FamilyElement, if a TypeElement has children, call this method again to create parent-child node relationship
		public Result ParseNodes(AssetTypeConfigElement element, AssetNodeInfo parentNode)
		{
			Result res = Result.Success;

			// Builds one AssetNodeInfo per configured type: the collection moniker used to load
			// its nodes, display and key field names and access id. It then attaches the type's
			// menus and detail pages. NodeChild on parentNode is overwritten by each call, so
			// after parsing it holds only the last child's type.
			AssetNodeInfo newAssetNode = new AssetNodeInfo();
			newAssetNode.DisplayName = element.BrowserNode.DisplayName;
			newAssetNode.VersionDisplay = element.BrowserNode.VersionDisplay;
			// Type id 100 always gets the roadway asset collection moniker, whatever is
			// configured. Other types use the configured moniker or fall back to the general asset
			// collection. BuildChildAssetNode tests for IRoadwayAssetCollection to apply its feet
			// filtering.
			if (element.TypeId == 100)
				newAssetNode.Moniker = "Welririx.AssetManagement.Roadway.RoadwayAssetCollection";
			else if (!string.IsNullOrEmpty(element.BrowserNode.Moniker))
				newAssetNode.Moniker = element.BrowserNode.Moniker;
			else
				newAssetNode.Moniker = "Welririx.AssetManagement.AssetCollection";
			newAssetNode.AssetType = element.TypeId.ToString();
			// ID, the full display name, becomes the folder caption. DisplayKey, the configured
			// Key, is the field BuildChildAssetNode matches against a parent's key to find
			// children.
			newAssetNode.ID = element.FullDisplayName;
			newAssetNode.DisplayId = element.BrowserNode.DisplayId;
			newAssetNode.DisplayKey = element.Key;
			newAssetNode.DisplyPage = null;
			newAssetNode.DisplyMenu = null;
			newAssetNode.NodeType = newAssetNode.AssetType;
			newAssetNode.NodeChild = null;
			// Kept as text; ShowDetailInfo and PerformMenuAction compare page access ids as
			// strings and parse them only when non-empty.
			newAssetNode.AccessId = element.BrowserNode.AccessId.ToString();
			if (parentNode == null)
			{
				newAssetNode.NodeParent = null;
			}
			else
			{
				newAssetNode.NodeParent = parentNode.NodeType;
				parentNode.NodeChild = newAssetNode.NodeType;
			}
			// Registered before menus and pages are attached. The map holds this same object, so
			// the later additions are visible through it.
			MyCheckList.Add(newAssetNode.AssetType, newAssetNode); 

			foreach (var menuElement in element.BrowserNode.Menus)
			{
				res = ParseNodes(menuElement, newAssetNode);
				if (res.HasFailed)
					return res;
			}

			foreach (var pageElement in element.BrowserNode.Pages)
			{
				res = ParseNodes(pageElement, newAssetNode);
				if (res.HasFailed)
					return res;
			}

			return res;
		}

		//Add the menu to the asset info node, the parent node is the asset node that hold this menu
		//When each asset node is getting clicked, it will show all menu attach to it
		public Result ParseNodes(MenuConfigElement element, AssetNodeInfo parentNode)
		{
			Result res = Result.Success;
			// Appends to the node's DisplyMenu list, creating it on first use. A null parent makes
			// this a no-op that still returns Success. MenuName doubles as the command parameter
			// that PerformMenuAction later matches.
			if (parentNode != null)
			{
				ArrayList menuArr;
				if (parentNode.DisplyMenu == null)
				{
					menuArr = new ArrayList();
					parentNode.DisplyMenu = menuArr;
				}
				else
					menuArr = parentNode.DisplyMenu as ArrayList;

				AssetMenuInfo assetMenu = new AssetMenuInfo();
				assetMenu.MenuName = element.MenuName;
				assetMenu.Method = element.Method;
				assetMenu.MenuApplet = element.MenuApplet;
				assetMenu.AccessId = element.AccessId.ToString();
				menuArr.Add(assetMenu);
			}
			return res;
		}
		//Same as AssetManagementMenuInfo, add the pages to the asset node
		public Result ParseNodes(PageConfigElement element, AssetNodeInfo parentNode)
		{
			Result res = Result.Success;
			// A null parent node is ignored; AddPage does the list handling.
			if (parentNode != null)
			{
				AddPage(parentNode, element.PageFileName, element.Moniker, element.PageApplet, element.AccessId.ToString());
			}
			return res;
		}

		/// <summary>
		/// Appends a detail page description to DisplyPage, creating the list on first use.
		/// ShowDetailInfo opens, in list order, every page whose AccessId is empty or granted to
		/// the user.
		/// </summary>
		private void AddPage(AssetNodeInfo parentNode, string pageFileName, string moniker, string pageApplet, string accessId)
		{
			ArrayList pageArr;
			if (parentNode.DisplyPage == null)
			{
				pageArr = new ArrayList();
				parentNode.DisplyPage = pageArr;
			}
			else
				pageArr = parentNode.DisplyPage as ArrayList;

			AssetPageInfo assetPage = new AssetPageInfo();
			assetPage.PageName = pageFileName;
			assetPage.Moniker = moniker;
			assetPage.PageApplet = pageApplet;
			assetPage.AccessId = accessId.ToString();
			pageArr.Add(assetPage);
		}

		//Load the asset root nodes into tree
		//To control the expandable of any node, set MightHaveChildren = False and call AddCommand to use the NoMoreTreeNodes command
		public Result LoadTree()
		{
			// Runs a search. It reads the view options and date ranges from the panel, clears the
			// client tree and builds the whole tree in memory from the root down. It then totals
			// aggregate costs, sends the tree to the page in one command and blanks the detail
			// pane.
			Result res = Result.Success;

			// The bool cast needs cbViewWO to hold a value, while cbViewCosts may be missing and
			// then counts as unchecked.
			m_ViewWorkOrders = (bool)GetControlValueContaining("cbViewWO");
			object oViewCosts = GetControlValueContaining("cbViewCosts");
			if (oViewCosts == null)
				m_ViewCosts = false;
			else
				m_ViewCosts = (bool)oViewCosts;

			// Fresh tables for each search, so costs from an earlier date range are not reused;
			// CalculateNodeCosts skips any key already present.
			m_htIndCosts = new Hashtable();
			m_htAggCosts = new Hashtable();

			// Prepare Work Orders search properties
			if (m_ViewWorkOrders)
			{
				// Items[0] is the from box and Items[1] the to box. The text is kept raw and
				// parsed later for each query. If the range control is missing, the fields keep
				// whatever they held.
				SearchRange objSearchRange = (SearchRange)GetControlValue("SRCompDate");
				if (objSearchRange != null)
				{
					WOCompDateFrom = ((System.Web.UI.WebControls.TextBox)objSearchRange.Items[0]).Text;
					WOCompDateTo = ((System.Web.UI.WebControls.TextBox)objSearchRange.Items[1]).Text;
				}
			}

			// Prepare Costing search properties
			if (m_ViewCosts)
			{
				SearchRange objSearchRange = (SearchRange)GetControlValue("SRCostDate");
				if (objSearchRange != null)
				{
					WOCostDateFrom = ((System.Web.UI.WebControls.TextBox)objSearchRange.Items[0]).Text;
					WOCostDateTo = ((System.Web.UI.WebControls.TextBox)objSearchRange.Items[1]).Text;
				}
			}

			ConfigureValuationsSearch();

			ParentKeyId = "Root";
			// Clears the client's InfoTree before the new root is added, so repeated searches do
			// not stack roots.
			Page.AddCommand(new CmdResetNode("InfoTree", "Root"));

			CurrentNode = "Root";

			AssetNodeInfo root = null;
			// The root entry was registered by ParseNodes. Its AssetType and DisplayId make the ID
			// "1_Assets_0_Root" with ParentKeyId "Root". Layer 0 means its asset children get
			// layer 1.
			root = (AssetNodeInfo)MyCheckList[AppNumberConstants.Assets.ToString()];	//"1"];
			if (root != null)
			{
				CurrentNode = root.AssetType + "_" + root.DisplayId + "_0_"+ ParentKeyId;	//"_ROOT";
				string TreeHaschildrenMoniker = root.Moniker;
				TreeNodeWeb tmpNode = new TreeNodeWeb(CurrentNode, root.DisplayName);
				tmpNode.IconUrl = "none";
				tmpNode.IsSortedByText = true;
				tmpNode.IsInitiallyExpanded = false;

				if (root.DisplyMenu != null)
				{
					// Each root menu becomes a MenuAction command whose parameter is the menu
					// name.
					ArrayList tmpArr = root.DisplyMenu as ArrayList;
					for (int i = 0; i < tmpArr.Count; i++)
					{
						string menuName = ((AssetMenuInfo)tmpArr[i]).MenuName;
						MenuCommand tmpCmd = new MenuCommand(menuName, "MenuAction");
						tmpCmd.ServerRuleParameter = menuName;
						tmpNode.ContextMenu.Add(tmpCmd);
					}
				}

				AssetNode tmpAssetNode = new AssetNode(CurrentNode, root.DisplayName, AppNumberConstants.Assets.ToString(), tmpNode, AppNumberConstants.Assets.ToString()); //"1");
				// The root is stored under "Assets". The ancestor walks stop when a parent ID's
				// key part is "Assets", and CheckMaxAssets subtracts this one entry.
				_TreeNodes.Add("Assets", tmpAssetNode);

				// BuildTreeRoot fills the whole tree recursively before costs are aggregated,
				// because CalculateAggregateCosts relies on the finished node table and on
				// m_MaxLayers.
				if (res.IsSuccess) res += BuildTreeRoot(CurrentNode, tmpNode);

				if (m_ViewCosts && res.IsSuccess) res += CalculateAggregateCosts();

				// The tree is sent only after it is complete, so the client receives one root with
				// all its descendants in a single command.
				if (res.IsSuccess) res += Page.AddCommand(new CmdAddRootTreeNode("InfoTree", tmpNode));
			}

			//Set "Blank" page in Info area
			res += SwapView("informationContainer", PagePath + "/AssetBrowser/AssetNoInfo.ascx");

			return res;
		}

	    /// <summary>
	    /// Reads the valuation options only while the license is held, because otherwise the group
	    /// box is hidden. Without the license, _viewAssetValuations keeps its earlier value, false
	    /// by default.
	    /// </summary>
	    private void ConfigureValuationsSearch()
	    {
	        if (IsAssetValuationsLicensed())
	        {
	            _viewAssetValuations = (bool)GetControlValueContaining("cbViewValuations");

	            if (_viewAssetValuations)
	            {
	                var searchRange = (SearchRange)GetControlValue("SRAssetValuations");
	                if (searchRange != null)
	                {
	                    this._valuationsFrom = ((System.Web.UI.WebControls.TextBox)searchRange.Items[0]).Text;
	                    this._valuationsTo = ((System.Web.UI.WebControls.TextBox)searchRange.Items[1]).Text;
	                }
	            }
	        }
	    }

		/// <summary>
		/// Returns an Info result with code 1 and a localized "at least N records" message once the
		/// node count, less the root entry, reaches the limit. Example: with a limit of 500 and 501
		/// entries (root plus 500 assets), 500 &gt;= 500 triggers it. Callers test IsSuccess or the
		/// code to stop adding nodes.
		/// </summary>
		private Result CheckMaxAssets()
		{
			Result res = Result.Success;
			// Check if max limit is reached
			if (_TreeNodes.Count - 1 >= m_maxAssetsInTree)
			{
				string localizedResult = LoadLocalString("DisplayRecordsAtLeast", new string[] { (_TreeNodes.Count - 1).ToString() });
                res += new Result(1, ResultSeverity.Info, localizedResult);
			}

			return res;
		}

        /// <summary>
        /// Add the first two layer node.
        /// </summary>
        /// <param name="ParentNodeId"></param>
        /// <param name="ParentWeb"></param>
        private Result BuildTreeRoot(string ParentNodeId, TreeNodeWeb ParentWeb)
        {
            // Collects the search filters from this applet and its child search applets, adds the
            // status filter, and loads the matching top-level assets, either for the chosen type
            // or for every configured type. If no filter at all was collected, it shows the
            // AddCriteria message instead of loading.
            Result res = Result.Success;

            // The root ID has the form type_key_layer_parent. An ID without an underscore after
            // its first character builds nothing and returns Success.
            if (ParentNodeId.IndexOf("_") > 0)
            {
                //Local
                string[] tmpNodeArr = ParentNodeId.Split("_".ToCharArray());

                AssetNodeInfo tmpNodeInfo = FindaNode(tmpNodeArr[0]);
                //Local END

                //Build Search Params
                string assetTypeCodeMon = (string)GetControlValue("ACAssetParamtypecodeEB");

                // A blank type code means all types and becomes "1", the root type. That is not
                // greater than the Assets constant, so it selects the all-types branch below.
                if (string.IsNullOrEmpty(assetTypeCodeMon))
                {
                    assetTypeCodeMon = "1";
                }

                AssetNodeInfo startNode = null;
                DBOperativeCollection selects = new DBOperativeCollection();
                DBOperativeCollection wheres = new DBOperativeCollection();
                DBOperativeCollection orderbys = null;

                // The applet's own location filters go into wheres; orderbys stays null
                // throughout.
                res = GetSearchParams(selects, wheres, orderbys, true);

                // Load Asset
                if (_loadAsset)
                {
                    // When the browser was opened for one asset, its key is added so only that
                    // asset is loaded at top level.
                    IAsset asset = (IAsset)CompList.GetByID("Asset");
                    wheres.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetKey", ComparisonOperator.Equals, asset.AssetKey));
                }

                string applet = (string)GetControlValue("ACAssetParam_ddl");
                // The type dropdown's value names a control applet. Unless it is the null applet,
                // the first child delegate whose moniker contains AssetControl is instantiated to
                // add its type-specific filters to the same collections.
                if (res.IsSuccess && applet != "Welririx.AssetManagement.AssetControl_NULLApplet")
                {
                    VisualDelegate controlAssetDelegate = null;
                    foreach (VisualDelegate del in ChildDelegates)
                    {
                        if (del.Moniker.Contains("AssetControl"))
                        {
                            controlAssetDelegate = del;
                            break;
                        }
                    }
                    if (controlAssetDelegate != null)
                    {
                        VisualContext childContext = new VisualContext(null, this.Page, null, controlAssetDelegate.AppletID, controlAssetDelegate.Moniker, this.VContext.Data);
                        VisualApplet applet2;
                        // The child applet instance is made from a context bound to this page and
                        // data, so it reads the controls the user filled in.
                        res += VisualApplet.GetAppletInstance(out applet2, childContext);
                        if (res.IsSuccess)
                            res += applet2.GetSearchParams(selects, wheres, orderbys, true);
                    }
                }
                if (res.IsSuccess)
                {
                    // Address criteria from the child address search applet, when present, are
                    // added to the same collections the same way.
                    VisualDelegate addressSearch = FindChild("Welririx.Property.AddressSearchApplet");
                    if (addressSearch != null)
                    {
                        VisualContext childContext = new VisualContext(null, this.Page, null, addressSearch.AppletID, addressSearch.Moniker, VContext.Data);
                        VisualApplet child;
                        res += VisualApplet.GetAppletInstance(out child, childContext);
                        if (res.IsSuccess)
                            res += child.GetSearchParams(selects, wheres, orderbys, true);
                    }
                }

                // Active keeps assets expiring today or later, or with no expiry date, as an OR
                // group joined to the other filters with AND. Expired keeps assets that expired
                // before today. Any other value adds no status filter.
                string statusDropBox = (string)GetControlValContaining("ddbAssetStatus");
                if (statusDropBox == "Active")
                {
                    DBOperativeCollection nesting = new DBOperativeCollection();
                    nesting.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ExpireDate", ComparisonOperator.GreaterOrEquals, ServerApplication.GetDateToday()));
                    nesting.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ExpireDate", ComparisonOperator.IsNull, 1));
                    wheres.Add(new IDOpNestCollection(nesting, Concatinator.Or, Concatinator.And));
                }
                else if (statusDropBox == "Expired")
                {
                    wheres.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ExpireDate", ComparisonOperator.LessThan, ServerApplication.GetDateToday()));
                }

                // At least one filter is required; choosing Active or Expired alone counts as one.
                if (wheres.Count > 0)
                {
                    // A type code greater than the root type loads just that type; otherwise every
                    // configured type is tried in turn.
                    if (int.Parse(assetTypeCodeMon) > AppNumberConstants.Assets)
                    {
                        if (assetTypeCodeMon == AppNumberConstants.Roadway.ToString()) //"100"
                        {
                            // For roadway, each bound is the entered number times the unit
                            // dropdown's numeric value; 2.5 with a unit value of 3 gives 7.5.
                            // These values also drive the roadway filters further down the tree
                            // and in work orders.
                            double from = (double)GetControlValueContaining("SearchEdit_ebRWFrom");
                            double fromUom = double.Parse((string)GetControlValueContaining("ddbFromUom"));
                            FeetFromParam = from * fromUom;
                            double to = (double)GetControlValueContaining("SearchEdit_ebRWTo");
                            double toUom = double.Parse((string)GetControlValueContaining("ddbToUom"));
                            FeetToParam = to * toUom;
                        }
						// The chosen type must be a key in MyCheckList; an unknown code loads
						// nothing and shows no message.
						startNode = FindaNode(assetTypeCodeMon);
                        if (startNode != null)
                        {
                            res += LoadAssetsForRootNode(startNode, ParentNodeId, ParentWeb, selects, wheres);
                            if (res.Code == (int)AppletErrorCode.MaxAssetsInTree /* 1 */)
                            {
                                // The error code means that the maximum asset returned are reached.
                                res = Result.Success;

                                var localizedResult = LoadLocalString("DisplayRecordsAtLeast", new string[] { (_TreeNodes.Count - 1).ToString() });
                                res += this.SetValidationMessage("GroupBox1", localizedResult);
                            }
                        }
                    }
                    else
                    {
                        // Enumerates the whole map, skipping the root, the floor and room entries
                        // and any type containing WO. Hashtable order is unspecified, so which
                        // types get loaded before the limit stops the loop is not fixed.
                        IDictionaryEnumerator myEnumerator = MyCheckList.GetEnumerator();
                        while (myEnumerator.MoveNext())
                        {
                            startNode = (AssetNodeInfo)myEnumerator.Value;

                            if (startNode != null && startNode.AssetType != "1" && startNode.AssetType != "96F" && startNode.AssetType != "96R" && startNode.AssetType.IndexOf("WO") < 0)
                            {
                                res += LoadAssetsForRootNode(startNode, ParentNodeId, ParentWeb, selects, wheres);
                                if (res.Code == (int)AppletErrorCode.MaxAssetsInTree)
                                {
                                    // The error code means that the maximum asset returned are reached.
                                    res = Result.Success;

                                    var localizedResult = LoadLocalString("DisplayRecordsAtLeast", new string[] { (_TreeNodes.Count - 1).ToString() });
                                    res += this.SetValidationMessage("GroupBox1", localizedResult);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no filters, nothing is loaded; the localized AddCriteria text is shown
                    // on the search group box and the tree keeps only its root.
                    string localizedResult = "AddCriteria";
                    res += LoadLocalString(ref localizedResult, "AddCriteria");
                    Page.AddCommand(new CmdSetValidationMsg("gbAssetSearch", localizedResult));
                }
            }

            return res;
        }

		/// <summary>
		/// Loads the top-level assets of one type that match the shared filters. Each one goes
		/// under a per-type folder beneath the root, and the method then recurses into each asset's
		/// children. The configured display name gives the fields shown as node text and DisplayId
		/// gives the key field; both come from one paged query.
		/// </summary>
		private Result LoadAssetsForRootNode(AssetNodeInfo SubNode, string parentNodeId, TreeNodeWeb ParentWeb, DBOperativeCollection selects, DBOperativeCollection wheres)
		{
			Result res = Result.Success;

			//Count the number of records and show message if too many records are returned
			res += CheckMaxAssets();

			if (res.IsSuccess)
			{
				bool AllowLoad = true;

				DBOperativeCollection Selects = null;
				DBOperativeCollection Wheres = null;
				DataSetPager PagingResult = null;

				string[] NodeArr = parentNodeId.Split("_".ToCharArray());
				// Layer of the new nodes is the parent's layer plus one, so the root's 0 gives 1.
				int tmpLayerNo = int.Parse(NodeArr[2]) + 1;

				AssetNodeInfo parentNode = null;
				parentNode = FindaNode("1");

				string ParentTreeMoniker = parentNode.Moniker;
				string TreeHaschildrenMoniker = SubNode.Moniker;
				string DisPlayFieldName = SubNode.DisplayName;
				// DisplayName and DisplayId hold field names from the configuration, not values.
				string DisPlayFieldID = SubNode.DisplayId;

				// Turns the configured display name into field names. "[UnitID] [Description]"
				// loses its opening brackets and spaces to become "UnitID]Description]". The
				// trailing bracket is cut below, and the split then gives UnitID and Description.
				DisPlayFieldName = DisPlayFieldName.Replace("[", "");
				DisPlayFieldName = DisPlayFieldName.Replace(" ", "");
				//Strip trailing bracket, which would cause a split to return an empty last item.
				int tmpInt = DisPlayFieldName.LastIndexOf(']');
				if (tmpInt >= 0)
				{
					string tmpStr = DisPlayFieldName;
					DisPlayFieldName = tmpStr.Substring(0, tmpInt);
				}
				// Without the trailing cut the split would end with an empty name, and an empty
				// field would be selected.
				string[] DisPlayFieldNameArr = DisPlayFieldName.Split("]".ToCharArray());
				string[] captions = new string[DisPlayFieldNameArr.Length];

				//To get display field name and Ids from property Moniker,
				//For each component word to get the last word "."
				for (int c = 0; c < DisPlayFieldNameArr.Length; c++)
				{
					// Captions keep only the last dotted segment of each field, because result
					// column captions are matched on that segment; "Owner.Name" is selected in
					// full but matched as "Name".
					if (DisPlayFieldNameArr[c].IndexOf(".") > 0)
					{
						string[] tmpArr = DisPlayFieldNameArr[c].Split(".".ToCharArray());
						captions[c] = tmpArr[tmpArr.Length - 1].ToString(); //Get the display field name or Id from property Moniker
					}
					else
					{
						captions[c] = DisPlayFieldNameArr[c];	//Use the whole word for field name or ID if it is not have to "."
					}
				}
				string captionId = DisPlayFieldID;
				string SidcaptionId = captionId;
				// The same reduction for the key field, used to find the ID column among the
				// results.
				if (captionId.IndexOf(".") > 0)
				{
					string[] tmpArr = captionId.Split(".".ToCharArray());
					SidcaptionId = tmpArr[tmpArr.Length - 1].ToString();
				}

				// Copies the caller's filters into new collections, so the type filter added below
				// does not build up across the types BuildTreeRoot loops over.
				Selects = new DBOperativeCollection();
				foreach (IDOperativeByCommonID eachSelects in selects)
				{
					Selects.Add(eachSelects);
				}

				for (int i = 0; i < DisPlayFieldNameArr.Length; i++)
				{
					// Each display field, and then the key field, is selected under Asset.
					Selects.Add(new IDOperativeByCommonID("AssetManagement", "Asset." + DisPlayFieldNameArr[i]));
				}//for all field

				// The key column is selected even when it is also a display field, so every row
				// yields a key for the node ID.
				Selects.Add(new IDOperativeByCommonID("AssetManagement", "Asset." + captionId));

				Wheres = new DBOperativeCollection();
				foreach (IDOperative eachWheres in wheres)
				{
					Wheres.Add(eachWheres);
				}

				//limit the assets
				Wheres.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetType.AssetType", ComparisonOperator.Equals, int.Parse(SubNode.AssetType)));

				if (res.IsSuccess)
					res += GetSearchResults(out PagingResult, Selects, Wheres);

				// PagingResult is read only after a successful search; zero rows adds nothing for
				// this type.
				if (res.IsSuccess && PagingResult.Tables[0].Rows.Count > 0)
				{
					ArrayList arrFields = new ArrayList();
					DataColumn dcId = null;
					// Splits each column caption on dots and compares the last part. The key
					// column is set aside, and columns matching a display caption are kept in
					// result order for the node text.
					foreach (DataColumn dc in PagingResult.Tables[0].Columns)
					{
						string[] Ary_dcName = dc.Caption.Split(".".ToCharArray());
						string dcName = Ary_dcName[Ary_dcName.Length - 1].ToString();

						if (dcName.Equals(SidcaptionId))//locate the Id column
						{
							dcId = dc;
						}
						else
						{
							for (int i = 0; i < captions.Length; i++)
							{
								if (dcName.Equals(captions[i]))	// Only add display field names from the moniker to the array
								{
									arrFields.Add(dc);
									break;
								}
							}
						}
					}

					// Node text is the non-null display values, each followed by a space, for
					// example "A12 Main pump ". A row whose display values are all null gets empty
					// text.
					foreach (DataRow drw in PagingResult.Tables[0].Rows)
					{
						string assetName = "";
						for (int i = 0; i < arrFields.Count; i++)
						{
							// Values are cast to string, so display fields are expected to come
							// back as text.
							object obj = drw[(DataColumn)arrFields[i]];
							if (obj != DBNull.Value)
							{
								assetName += (string)obj + " ";
							}
						}

						AllowLoad = true;
						// The node ID is type_key_layer_parent, for example "25_4711_1_Root" for
						// type 25, key 4711, layer 1.
						string NodeKey = SubNode.AssetType + "_" + drw[dcId] + "_" + tmpLayerNo + "_" + ParentKeyId;

						if (m_MaxLayers < tmpLayerNo)
							m_MaxLayers = tmpLayerNo;

						// The plain key string is the entry's key in _TreeNodes, shared by all
						// node types, floors and rooms excepted.
						string NodeKeyId = drw[dcId].ToString();

						// Do not add the node twice
						if (_TreeNodes.Contains(NodeKeyId))
						{
							object nodeAsset = _TreeNodes[NodeKeyId];
							string nodeKey = ((AssetNode)nodeAsset).ID;
							string[] nodeKeyArr = nodeKey.Split("_".ToCharArray());

							// The row is blocked when the existing node sits at this layer or
							// deeper. At top level the new layer is 1, so any earlier entry for
							// the key wins.
							if (int.Parse(nodeKeyArr[2]) >= tmpLayerNo)
								AllowLoad = false;
						}

						if (AllowLoad && res.IsSuccess)
						{
							// The limit is checked again before each node, and the rows stop once
							// the result is no longer successful.
							res += CheckMaxAssets();
							if (!res.IsSuccess)
								break;

							// One folder per type under the root, keyed by type plus "_1". Its web
							// ID joins the type's ID, the root ID and ParentKeyId.
							if (!_FolderNodes.Contains(SubNode.AssetType + "_" + 1.ToString()))
							{
								//Create folder node
								TreeNodeWeb tmpFolder = new TreeNodeWeb(SubNode.ID + "_" + parentNodeId + "_" + ParentKeyId, SubNode.ID);
								tmpFolder.IconUrl = SubNode.FolderIcon;
								tmpFolder.IsSortedByText = true;//true;
								tmpFolder.IsInitiallyExpanded = false;
								// The folder is attached to the root web node once, and later rows
								// of this type reuse it through _FolderNodes.
								ParentWeb.Children.Add(tmpFolder);

								_FolderNodes.Add(SubNode.AssetType + "_" + 1.ToString(), tmpFolder);
							}

                            // When the type has a version format and is a roadway, a non-current
                            // version shows as VersionDisplay formatted with {0} as the node text
                            // and {1} as the version number. The roadway is loaded once per row
                            // for this.
                            if (!String.IsNullOrWhiteSpace(SubNode.VersionDisplay))
                            {
                                if (SubNode.AssetType == AppNumberConstants.Roadway.ToString())
                                {
									IRoadway rw = NewComponent<IRoadway>();
									rw.AssetKey = Converter.CastToInt(drw[dcId]);
									res = rw.LoadByKey();
									if (!rw.IsCurrent)
										assetName = string.Format(SubNode.VersionDisplay,
																	assetName,
																	rw.Version.ToString());
                                }
                            }

							TreeNodeWeb tmpNode = new TreeNodeWeb(NodeKey, assetName);
							tmpNode.IconUrl = SubNode.TreeIcon;
							tmpNode.IsSortedByText = true;//true;
							tmpNode.MightHaveChildren = false;
							tmpNode.IsInitiallyExpanded = false;

							// Each configured menu becomes a context command that calls MenuAction
							// with the menu name as its parameter.
							if (SubNode.DisplyMenu != null)
							{
								ArrayList tmpArr = SubNode.DisplyMenu as ArrayList;
								for (int i = 0; i < tmpArr.Count; i++)
								{
									string menuName = ((AssetMenuInfo)tmpArr[i]).MenuName;
									MenuCommand tmpCmd = new MenuCommand(menuName, "MenuAction");
									tmpCmd.ServerRuleParameter = menuName;
									tmpNode.ContextMenu.Add(tmpCmd);
								}
							}

                            // Add new asset
                            // if asset has access to create work orders then create context menu
                            InjectCreateWorkOrderOption(tmpNode, SubNode);

							// Arguments are the node ID, text, parent node ID, web node and folder
							// key. The asset key string is its key in _TreeNodes.
							AssetNode tmpAssetNode = new AssetNode(NodeKey, assetName, parentNodeId, tmpNode, SubNode.AssetType + "_" + 1.ToString());
							_TreeNodes.Add(NodeKeyId, tmpAssetNode);

							// The folder found here is the one created above for this type, or by
							// an earlier row.
							TreeNodeWeb foldNode = (TreeNodeWeb)_FolderNodes[SubNode.AssetType + "_" + 1.ToString()];
							foldNode.Children.Add(tmpNode);

							// Per-node extras follow in a fixed order: work orders, cost, then
							// children. Buildings get floor and room branches, which also load the
							// building's direct children. Plant and fleet assets get their
							// sub-units and then their child assets.
							if (res.IsSuccess)
							{
								if (m_ViewWorkOrders)
									res += AddWorkOrders(NodeKey, tmpNode);

								if (res.IsSuccess && m_ViewCosts)
								{
									res += CalculateNodeCosts(tmpNode.NodeId);
								}

								if (res.IsSuccess)
								{
									// Buildings skip the direct BuildChildAssetNode call because
									// CreateBuildingFolders makes it with its own floor and room
									// keys.
									if (SubNode.AssetType == AppNumberConstants.Building.ToString())
									{
										res += CreateBuildingFolders(NodeKey, tmpNode);
									}
									else
									{
										if (res.IsSuccess)
										{
											if (SubNode.AssetType == AppNumberConstants.Plant.ToString() || SubNode.AssetType == AppNumberConstants.Fleet.ToString())
											{
												res += AddEquipmentSubUnits(SubNode.AssetType, NodeKey, tmpNode);
											}
											res += BuildChildAssetNode(NodeKey, tmpNode);
										}
									}
								}
							}
						}

					} // foreach datarow
				} // paging result
			}

			return res;
		}

        /// <summary>
        /// Add work order menu options for assets.
        /// </summary>
        /// <param name="newTreeNode"></param>
        /// <param name="assetNode"></param>
        private void InjectCreateWorkOrderOption(TreeNodeWeb newTreeNode, AssetNodeInfo assetNode)
        {
            // Adds the create-work-order command, which calls CreateWorkOrderContextMenu, when the
            // user has both the access right and the work management license. Each check runs once
            // per applet instance and is then reused from the nullable fields.
            this._hasCreateWorkOrderAccess = this._hasCreateWorkOrderAccess ?? this.CurrentUser.HasAccess(8434);
            this._hasWorkManagementLicense = this._hasWorkManagementLicense ?? this.CurrentUser.HasPurchasedServerLicense("Work Management");

            if (_hasCreateWorkOrderAccess.Value && _hasWorkManagementLicense.Value)
            {
                // Add new asset 
                var createWOMenuCmd = new MenuCommand(this.LoadLocalString("CreateWorkOrderBrowserMenu"), "CreateWorkOrderContextMenu");
                newTreeNode.ContextMenu.Add(createWOMenuCmd);
            }
        }

		//Call this function to create child node
		private Result BuildChildAssetNode(string ParentNodeId, TreeNodeWeb ParentWeb)
		{
			// Floor and room keys of 1 mean no floor or room filter.
			return BuildChildAssetNode(ParentNodeId, ParentWeb, 1, 1);
		}
		/// <summary>
		/// Loads the assets whose configured key field holds the parent asset's key, using the
		/// parent type's collection moniker. Each goes under a folder per child type and is
		/// recursed into. Building callers pass floor and room keys to narrow the children. Meter
		/// and register parents also get their component branches afterwards.
		/// </summary>
		private Result BuildChildAssetNode(string ParentNodeId, TreeNodeWeb ParentWeb, int FloorKey, int RoomKey)
		{
			Result res = Result.Success;

			bool AllowLoad = true;

			if (ParentNodeId.IndexOf("_") > 0)
			{
				string[] tmpNodeArr = ParentNodeId.Split("_".ToCharArray());
			
				int tmpLayerNo = int.Parse(tmpNodeArr[2]) + 1;

				// Key code for folder keys. It becomes, for example, "500F12" for floor 12 of
				// building 500, or "500R7" for room 7, so children on different floors or in
				// different rooms land in different folders.
				string ParentkeyCode = tmpNodeArr[1];

				AssetNodeInfo tmpNodeInfo = null;
                tmpNodeInfo = FindaNode(tmpNodeArr[0]);

                if (tmpNodeInfo != null)
                {
                    string TmpChildTreeMoniker = tmpNodeInfo.Moniker;
                    string TmpChildKeyCode = tmpNodeInfo.DisplayKey;
                    // A type without a moniker or key field has no child query, but the meter
                    // handling below still runs.
                    if (!string.IsNullOrWhiteSpace(TmpChildTreeMoniker) && !string.IsNullOrWhiteSpace(TmpChildKeyCode))
                    {
                        // The moniker names a component collection, created for the current user,
                        // that is loaded with the filter below.
                        IComponentCollection co = (IComponentCollection)NewComponent(TmpChildTreeMoniker, CurrentUser);

                        //check for building
                        bool childIsBuilding = false;

                        if (tmpNodeArr[0] == AppNumberConstants.Building.ToString())
                            childIsBuilding = true;

                        DBOperativeCollection wheres = new DBOperativeCollection();

                        // The filter is built from the parent type's DisplayKey and the parent's
                        // key from the node ID.
                        res += BuildSearchWhereClauseforChildAssets(ref wheres, TmpChildKeyCode, tmpNodeArr[1].ToString(), childIsBuilding, RoomKey, FloorKey);

                        // The suffix uses the room when set, else the floor, matching the filters
                        // BuildSearchWhereClauseforChildAssets added.
                        if (childIsBuilding)
                        {
                            if (RoomKey > 1)
                                ParentkeyCode = ParentkeyCode + "R" + RoomKey.ToString();
                            else if (FloorKey > 1)
                                ParentkeyCode = ParentkeyCode + "F" + FloorKey.ToString();
                        }


                        if (res.IsSuccess && wheres.Count > 0)
                        {
                            res = co.Load(wheres);
                            if (res.IsSuccess)
                            {
                                // NoDataFound counts as success, so it is tested separately before
                                // iterating.
                                if (res.Code != Result.NoDataFound.Code)
                                {
                                    string dpIdFldName = TmpChildKeyCode;
                                    foreach (IComponent curObj in co)	//For each subnode
                                    {
                                        IComponent tmpCmpnt = curObj;
                                        string displayName = null;

                                        AssetNodeInfo StartNode = null;
                                        string SubAssetType = AppNumberConstants.Assets.ToString();

                                        // Roadway children are link records. Each one's feet range
                                        // is tested against the search range, and its associated
                                        // asset is loaded to get the real type and fields.
                                        if (co is IRoadwayAssetCollection)
                                        {
                                            // The link's feet range is read as text and converted,
                                            // so a missing value becomes whatever
                                            // Converter.CastToDouble gives for it.
                                            double FeetFrom = Converter.CastToDouble(((Component)tmpCmpnt).GetProperty("FeetFromEntity").ToString());
                                            double FeetTo = Converter.CastToDouble(((Component)tmpCmpnt).GetProperty("FeetToEntity").ToString());
                                            // A child outside the searched range is dropped by
                                            // leaving its type as the root type. With a search of
                                            // 100 to 200, a child from 250 to 300 fails because
                                            // 250 > 200. With no range (FeetToParam of 0) every
                                            // child is kept.
                                            if (FeetToParam > 0 && (FeetFrom > FeetToParam || FeetTo < FeetFromParam))
                                            {
                                                SubAssetType = AppNumberConstants.Assets.ToString(); //"1";
                                            }
                                            else
                                            {
                                                // A fresh Asset component is loaded by the link's
                                                // associated asset key.
                                                IAsset assetRw = (IAsset)NewComponent("Welririx.AssetManagement.Asset");
                                                if (assetRw != null)
                                                {
                                                    assetRw.AssetKey = Converter.CastToInt(((Component)tmpCmpnt).GetProperty("AssociatedAsset.AssetKey").ToString());
                                                    assetRw.LoadByKey();

                                                    SubAssetType = assetRw.AssetType.AssetType.ToString();
                                                    // From here on the loaded asset, not the link
                                                    // record, supplies the display and key fields.
                                                    tmpCmpnt = assetRw;
                                                    if (int.Parse(SubAssetType) == AppNumberConstants.Roadway) //100)
                                                    {
                                                        SubAssetType = AppNumberConstants.Assets.ToString(); //"1";	//Avoid circular reference for Roadway
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            SubAssetType = ((Component)tmpCmpnt).GetProperty("AssetType.AssetType").ToString();
                                        }

                                        // Only types greater than the root type get a node; empty
                                        // types and the root type mark children that are skipped.
                                        if (SubAssetType != "" && Converter.CastToInt(SubAssetType) > AppNumberConstants.Assets) //"1")
                                        {
                                            // The child's type must be a key in MyCheckList.
                                            StartNode = FindaNode(SubAssetType);
                                            string displayHierachy = StartNode.DisplayName;
                                            string versionHierarchy = StartNode.VersionDisplay;
                                            string displayIdFldName = StartNode.DisplayId;

                                            displayHierachy = displayHierachy.Replace("[", "");
                                            displayHierachy = displayHierachy.Replace(" ", "");
                                            // Same bracket parsing as LoadAssetsForRootNode,
                                            // except that empty pieces are skipped instead of a
                                            // trailing bracket being cut.
                                            string[] displayHierachyArr = displayHierachy.Split("]".ToCharArray());

                                            string displayIdArr = displayIdFldName;

                                            foreach (string subHierachy in displayHierachyArr)
                                            {
                                                if (subHierachy.Length > 0)
                                                {
                                                    // A dotted field walks the property chain: "A.B.C"
                                                    // reads A, then B on that result, then C; the
                                                    // value's text plus a space is appended.
                                                    if (subHierachy.IndexOf(".") > 0)
                                                    {
                                                        string[] tmpArr = subHierachy.Split(".".ToCharArray());
                                                        Component tmpCmpnta = ((Component)tmpCmpnt);
                                                        for (int k = 0; k < tmpArr.Length - 1; k++)
                                                        {
                                                            tmpCmpnta = (Component)tmpCmpnta.GetProperty(tmpArr[k]);
                                                        }

                                                        displayName = displayName + tmpCmpnta.GetProperty(tmpArr[tmpArr.Length - 1]) + " ";
                                                    }
                                                    else
                                                    {
                                                        displayName = displayName + ((Component)tmpCmpnt).GetProperty(subHierachy) + " ";
                                                    }
                                                }
                                            }

                                            // If the display format yields no pieces, displayName
                                            // stays null and the child is skipped.
                                            if (displayName != null)
                                            {
                                                string dpIdFldValue = null;
                                                // The key value is read with the same dotted-path
                                                // walk over DisplayId.
                                                if (displayIdArr.IndexOf(".") > 0)
                                                {
                                                    string[] tmpArr = displayIdArr.Split(".".ToCharArray());
                                                    Component tmpCmpnta = ((Component)tmpCmpnt);
                                                    for (int k = 0; k < tmpArr.Length - 1; k++)
                                                    {
                                                        tmpCmpnta = (Component)tmpCmpnta.GetProperty(tmpArr[k]);
                                                    }

                                                    dpIdFldValue = tmpCmpnta.GetProperty(tmpArr[tmpArr.Length - 1]).ToString();
                                                }
                                                else
                                                {
                                                    dpIdFldValue = ((Component)tmpCmpnt).GetProperty(displayIdArr).ToString();
                                                }

                                                AllowLoad = true;
                                                string NodeID = StartNode.AssetType + "_" + dpIdFldValue + "_" + tmpLayerNo + "_" + ParentKeyId;

                                                // m_MaxLayers only grows, recording the deepest
                                                // layer for CalculateAggregateCosts.
                                                if (m_MaxLayers < tmpLayerNo)
                                                    m_MaxLayers = tmpLayerNo;

                                                string NodeKeyId = dpIdFldValue;

                                                //Check for circular reference of assets
                                                if (_TreeNodes.Contains(NodeKeyId))
                                                {
                                                    // Duplicate handling: an existing node at this layer
                                                    // or deeper blocks the new one. A shallower existing
                                                    // node is moved down here unless the asset is one of
                                                    // this node's own ancestors.
                                                    object NodeInfoTmp = _TreeNodes[NodeKeyId];
                                                    string parNodeKey = ((AssetNode)NodeInfoTmp).ID;
                                                    string[] tmpKeyArr = parNodeKey.Split("_".ToCharArray());

                                                    if (int.Parse(tmpKeyArr[2]) >= tmpLayerNo)
                                                    {
                                                        AllowLoad = false;
                                                    }
                                                    else
                                                    {
                                                        //check all ancestors, if equals to new "dpIdFldValue", skip it (circular reference) or set AllowLoad to false
                                                        string ParentNoTmp = "";
                                                        string[] ParentNoTmpArr = ParentNodeId.Split("_".ToCharArray());
                                                        object parAssetTmp = null;
                                                        // Walks up through each ancestor's ParentNo until
                                                        // reaching the root, whose key part is "Assets".
                                                        // Meeting the new asset's key on the way would make
                                                        // it its own descendant, so it is skipped.
                                                        while (ParentNoTmpArr[1] != "Assets")
                                                        {
                                                            if (ParentNoTmpArr[1] == NodeKeyId)
                                                            {
                                                                AllowLoad = false;
                                                                break;
                                                            }
                                                            parAssetTmp = _TreeNodes[ParentNoTmpArr[1]];
                                                            ParentNoTmp = ((AssetNode)parAssetTmp).ParentNo;
                                                            ParentNoTmpArr = ParentNoTmp.Split("_".ToCharArray());
                                                        }

                                                        // Moves the asset. Its existing web node is taken
                                                        // out of its folder, the folder leaves the tree if
                                                        // that empties it, and the old subtree's folders and
                                                        // entries, including the asset's own entry, are
                                                        // dropped so it can be added again here.
                                                        if (AllowLoad)
                                                        {
                                                            string[] DifParentNoTmpArr = parNodeKey.Split("_".ToCharArray());
                                                            if (_TreeNodes.Contains(DifParentNoTmpArr[1]))	//moved to the different parent, change the parent from "Assets" to a new parent
                                                            {
                                                                object parTmp = _TreeNodes[DifParentNoTmpArr[1]];
                                                                string parTmpParentNo = ((AssetNode)parTmp).ParentNo;
                                                                string parTmpFolderId = ((AssetNode)parTmp).FolderID;
                                                                TreeNodeWeb parTmFolderNode = ((AssetNode)parTmp).NodeWeb;

                                                                string[] parTmpParentNoArr = parTmpParentNo.Split("_".ToCharArray());

                                                                if (_FolderNodes.Contains(parTmpFolderId))
                                                                {
                                                                    TreeNodeWeb foldWeb = (TreeNodeWeb)_FolderNodes[parTmpFolderId];

                                                                    foldWeb.Children.Remove(parTmFolderNode);

                                                                    if (foldWeb.Children.Count <= 0 && _TreeNodes.Contains(parTmpParentNoArr[1]))
                                                                        res += RemoveEmptyFolder(parTmpParentNoArr, parTmpFolderId, foldWeb);

                                                                    res += RemoveFolderNodes(_FolderNodes, NodeKeyId);
                                                                    // RemoveNodes removes NodeKeyId last, which lets the
                                                                    // _TreeNodes.Add below succeed for the same key.
                                                                    res += RemoveNodes(_TreeNodes, _FolderNodes, NodeKeyId);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                //Count the number of records and show message if too many records are returned
                                                res += CheckMaxAssets();

                                                if (AllowLoad && res.IsSuccess)
                                                {
                                                    if (StartNode.ID != null && StartNode.ID.Length > 0)
                                                    {
                                                        // The folder key is the child type plus the key
                                                        // code, so each parent, and each floor or room of a
                                                        // building, gets its own folder per type.
                                                        if (!_FolderNodes.Contains(StartNode.AssetType + "_" + ParentkeyCode))
                                                        {
                                                            //Create folder node
                                                            TreeNodeWeb tmpFolder = new TreeNodeWeb(StartNode.ID + "_" + ParentNodeId + "_" + ParentKeyId + "_" + ParentkeyCode, StartNode.ID);
                                                            tmpFolder.IconUrl = StartNode.FolderIcon;//"none";
                                                            tmpFolder.IsSortedByText = true;
                                                            tmpFolder.IsInitiallyExpanded = false;
                                                            ParentWeb.Children.Add(tmpFolder);

                                                            _FolderNodes.Add(StartNode.AssetType + "_" + ParentkeyCode, tmpFolder);
                                                        }
                                                    }

                                                    // Same version labelling as for top-level roadway
                                                    // nodes, keyed by the child's key value.
                                                    if (!String.IsNullOrWhiteSpace(versionHierarchy))
                                                    {
                                                        if (StartNode.AssetType == AppNumberConstants.Roadway.ToString())
                                                        {
                                                            IRoadway rw = NewComponent<IRoadway>();
                                                            rw.AssetKey = Converter.CastToInt(dpIdFldValue);
                                                            res = rw.LoadByKey();
                                                            if (!rw.IsCurrent)
                                                                displayName = string.Format(StartNode.VersionDisplay,
                                                                                            displayName,
                                                                                            rw.Version.ToString());
                                                        }
                                                    }

                                                    // Child nodes start collapsed and get their own
                                                    // children from the recursive calls below, not from
                                                    // the client.
                                                    TreeNodeWeb tmpNode = new TreeNodeWeb(NodeID, displayName);
                                                    tmpNode.IconUrl = StartNode.TreeIcon;
                                                    tmpNode.IsSortedByText = true;//true;
                                                    tmpNode.MightHaveChildren = false;
                                                    tmpNode.IsInitiallyExpanded = false;

                                                    if (StartNode.DisplyMenu != null)
                                                    {
                                                        ArrayList tmpArr = StartNode.DisplyMenu as ArrayList;
                                                        for (int i = 0; i < tmpArr.Count; i++)
                                                        {
                                                            string menuName = ((AssetMenuInfo)tmpArr[i]).MenuName;
                                                            MenuCommand tmpCmd = new MenuCommand(menuName, "MenuAction");
                                                            tmpCmd.ServerRuleParameter = menuName;
                                                            tmpNode.ContextMenu.Add(tmpCmd);
                                                        }
                                                    }

                                                    // Add new asset
                                                    // if asset has access to create work orders then create context menu
                                                    InjectCreateWorkOrderOption(tmpNode, StartNode);

                                                    // The parent node ID is the one given to this call.
                                                    // For building children that is the building's ID
                                                    // even when a floor or room web node is the visual
                                                    // parent.
                                                    AssetNode tmpAssetNode = new AssetNode(NodeID, displayName, ParentNodeId, tmpNode, StartNode.AssetType + "_" + ParentkeyCode);
                                                    _TreeNodes.Add(NodeKeyId, tmpAssetNode);

                                                    // The folder was created above, or by an earlier
                                                    // sibling with the same type and key code.
                                                    TreeNodeWeb foldNode = (TreeNodeWeb)_FolderNodes[StartNode.AssetType + "_" + ParentkeyCode];
                                                    foldNode.Children.Add(tmpNode);

                                                    if (res.IsSuccess)
                                                    {
                                                        if (m_ViewWorkOrders)
                                                        {
                                                            res += AddWorkOrders(NodeID, tmpNode);
                                                        }

                                                        //Perform Costing	
                                                        if (res.IsSuccess && m_ViewCosts)
                                                        {
                                                            res += CalculateNodeCosts(tmpNode.NodeId);
                                                        }

                                                        // Buildings branch into floors and rooms. Plant and
                                                        // fleet assets first get their sub-units, and every
                                                        // non-building then recurses into its own children.
                                                        if (StartNode.AssetType == AppNumberConstants.Building.ToString()) //"96")
                                                        {
                                                            res += CreateBuildingFolders(NodeID, tmpNode);
                                                        }
                                                        else
                                                        {
                                                            if (StartNode.AssetType == AppNumberConstants.Plant.ToString() || StartNode.AssetType == AppNumberConstants.Fleet.ToString()) //"3" || StartNode.AssetType == "110")	//Plant and Fleet
                                                            {
                                                                res += AddEquipmentSubUnits(StartNode.AssetType, NodeID, tmpNode);
                                                            }
                                                            res = BuildChildAssetNode(NodeID, tmpNode);
                                                        }

                                                        // The valuation branch comes after the children, and
                                                        // only while the option is on and the license is
                                                        // still held.
                                                        if (_viewAssetValuations && IsAssetValuationsLicensed())
                                                        {
                                                            res += AddAssetValuations(NodeID, tmpNode);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Meter, meter component and register parents get extra branches after the
                    // generic children; these run even when the parent type has no child moniker.
                    if (tmpNodeArr[0] == AppNumberConstants.SewerMeter.ToString() || tmpNodeArr[0] == AppNumberConstants.StormMeter.ToString() || tmpNodeArr[0] == AppNumberConstants.WaterMeter.ToString())
					{
						// Handle for Meters
						res += BuildMeterChildNodes(ParentNodeId, ParentWeb);
					}
					else if (tmpNodeArr[0] == AppNumberConstants.SewerMeterComponent.ToString() || tmpNodeArr[0] == AppNumberConstants.StormMeterComponent.ToString() || tmpNodeArr[0] == AppNumberConstants.WaterMeterComponent.ToString())
					{
						//Handle for MeterComponent
						res += BuildMeterComponentAndRegisterChildNodes(ParentNodeId, ParentWeb, true);
					}
					else if (tmpNodeArr[0] == AppNumberConstants.SewerRegisterComponent.ToString() || tmpNodeArr[0] == AppNumberConstants.StormRegisterComponent.ToString() || tmpNodeArr[0] == AppNumberConstants.WaterRegisterComponent.ToString())
					{
						//Handle for RegisterComponent
						res += BuildMeterComponentAndRegisterChildNodes(ParentNodeId, ParentWeb, false);
					}
                }
			}
			return res;
		}

		/// <summary>
		/// Detaches an emptied folder from its web parent and drops its key from _FolderNodes. For
		/// building folders with a floor or room suffix, the parent is that floor or room node:
		/// folder key "25_500F12" gives "F_12". If no such entry exists, the building node stays
		/// the parent.
		/// </summary>
		private Result RemoveEmptyFolder(string[] ParNode, string strFolderId, TreeNodeWeb FolderNodeWeb)
		{
			Result res = Result.Success;

			// The parent web node starts as the node for the parent ID's key; callers check that
			// this key is present before calling.
			TreeNodeWeb ParentNode = ((AssetNode)_TreeNodes[ParNode[1]]).NodeWeb;


			string[] strFolderArr;
			if (ParNode[0] == AppNumberConstants.Building.ToString()) //"96")
			{
				strFolderArr = strFolderId.Split("_".ToCharArray());
				if (strFolderArr[1].IndexOf("R") > 0)
				{
					string sTmp = strFolderArr[1].Substring(strFolderArr[1].IndexOf("R")+1);
					sTmp = "R_" + sTmp;
					if (_TreeNodes.Contains(sTmp))
					{
						ParentNode = ((AssetNode)_TreeNodes[sTmp]).NodeWeb;
					}
				}
				else if (strFolderArr[1].IndexOf("F") > 0)
				{
					string sTmp = strFolderArr[1].Substring(strFolderArr[1].IndexOf("F")+1);
					sTmp = "F_" + sTmp;
					if (_TreeNodes.Contains(sTmp))
					{
						ParentNode = ((AssetNode)_TreeNodes[sTmp]).NodeWeb;
					}
				}
			}

			if(ParentNode != null)
			{
				if(ParentNode.Children.Contains(FolderNodeWeb))
				{
					ParentNode.Children.Remove(FolderNodeWeb);
				}

				if (_FolderNodes.Contains(strFolderId))
					_FolderNodes.Remove(strFolderId);
			}


			return res;
		}


		/// <summary>
		/// Builds the child filter: the child's key field equals the parent key, plus the status
		/// filter, plus floor and room filters for building parents. A DisplayKey of "roadway", in
		/// any case, instead joins through RoadwayAsset link records to the parent roadway.
		/// </summary>
		private Result BuildSearchWhereClauseforChildAssets(ref DBOperativeCollection where, string displayKey, string displayKeyValue, bool assetTypeIsBuilding, int roomKey, int floorKey)
		{
			Result result = Result.Success;
			string schema = "AssetManagement";

			// string.Compare with ignoreCase true, so "Roadway" and "ROADWAY" match as well.
			if (string.Compare(displayKey, "roadway", true) == 0)
			{
				where.Add(new IDOperativeByCommonID(schema, "Asset.AssetKey", ComparisonOperator.Equals, new IDOperativeByCommonID("AssetManagement.Roadway", "RoadwayAsset.AssociatedAsset.AssetKey")));
				where.Add(new IDOperativeByCommonID("AssetManagement.Roadway", "RoadwayAsset.Roadway.AssetKey", ComparisonOperator.Equals, displayKeyValue));
			}
			else
			{
				string displayFqKey = "Asset." + displayKey;
				where.Add(new IDOperativeByCommonID(schema, displayFqKey, ComparisonOperator.Equals, displayKeyValue));
			}

			// Check Active/ Expired status
			string expireDateKeyString = "Asset.ExpireDate";
			string statusDropBox = (string)GetControlValContaining("ddbAssetStatus");
			// Status here compares with the current date and time: Active keeps expiry later than
			// now or none, and Expired keeps expiry at or before now.
			if (statusDropBox == "Active")
			{
				// reutrns all records that contain "not expired" and/or "null"
				DBOperativeCollection subWhere = new DBOperativeCollection();
				subWhere.Add(new IDOperativeByCommonID(schema, expireDateKeyString, ComparisonOperator.GreaterThan, ServerApplication.GetDateNow()));
				subWhere.Add(new IDOperativeByCommonID(schema, expireDateKeyString, ComparisonOperator.IsNull, 1));
				where.Add(new IDOpNestCollection(subWhere, Concatinator.Or, Concatinator.And));
			}
			else if (statusDropBox == "Expired")
			{
				// returns all records that do not contain "null"
				where.Add(new IDOperativeByCommonID(schema, expireDateKeyString, ComparisonOperator.LessOrEquals, ServerApplication.GetDateNow()));
			}

			if (assetTypeIsBuilding)
			{
				// Floor and room keys of 1 mean unfiltered. A floor filter alone loads assets on
				// that floor, and both together load assets in that room of that floor.
				if (floorKey > 1)
				{
					expireDateKeyString = "Asset.BuildingFloor";
					where.Add(new IDOperativeByCommonID(schema, expireDateKeyString, ComparisonOperator.Equals, floorKey));
				}
				if (roomKey > 1)
				{
					expireDateKeyString = "Asset.BuildingRoom";
					where.Add(new IDOperativeByCommonID(schema, expireDateKeyString, ComparisonOperator.Equals, roomKey));
				}
			}

			return result;
		}
		/// <summary>
		/// Adds the building's floors as nodes, each with its rooms and the assets on it. It then
		/// adds the rooms without a floor and the assets with neither floor nor room. Floor entries
		/// in _TreeNodes are keyed "F_" plus the floor detail key.
		/// </summary>
		public Result CreateBuildingFolders(string BuildingNodeId, TreeNodeWeb ParentWeb)
		{
			Result res = Result.Success;

			if (BuildingNodeId.IndexOf("_") > 0)
			{
				string[] NodeArr = BuildingNodeId.Split("_".ToCharArray());

				AssetNodeInfo tmpNodeInfo = new AssetNodeInfo();
				// The floor entry is found by appending F to the building's type, the key form
				// AddFloorRoomNodes uses.
				tmpNodeInfo = FindaNode(NodeArr[0] + "F");

				IBuildingFloorCollection bldgFlrs = (IBuildingFloorCollection)NewComponent("Welririx.AssetManagement.Building.BuildingFloorCollection", CurrentUser);
				// int.Parse needs a numeric key part in the building node ID.
				bldgFlrs.Building = int.Parse(NodeArr[1]);
				res = bldgFlrs.Load();
				if (res.IsSuccess)
				{
					if (!res.IsNoDataFound)
					{
						IBuildingFloor tmpObj = null;

						foreach (IBuildingFloor curObj in bldgFlrs)
						{
							res += CheckMaxAssets();
							if (!res.IsSuccess)
								break;

							tmpObj = curObj;

							// Floor web IDs have three parts: the building type plus F, the floor
							// key, and ParentKeyId. CalculateAggregateCosts therefore does not
							// treat them as asset nodes, while ShowDetailInfo still routes a click
							// to the floor page with the floor key.
							TreeNodeWeb tmpNode = new TreeNodeWeb(NodeArr[0] + "F_" + tmpObj.FloorDetailKey.ToString() + "_"+ ParentKeyId, tmpObj.FloorID);
							tmpNode.IconUrl = Page.ImagePath + tmpNodeInfo.TreeIcon;
							tmpNode.IsSortedByText = true;//true;
							tmpNode.MightHaveChildren = false;
							tmpNode.IsInitiallyExpanded = false;
							ParentWeb.Children.Add(tmpNode);

							// The floor's parent node ID and folder key are both the building's
							// node ID.
							AssetNode tmpAssetNode = new AssetNode(NodeArr[0] + "F_" + tmpObj.FloorDetailKey.ToString(), tmpObj.FloorID,BuildingNodeId, tmpNode, BuildingNodeId);
							_TreeNodes.Add("F_" + tmpObj.FloorDetailKey.ToString(), tmpAssetNode);

							if (res.IsSuccess)
								res += CreateBuildingRooms(BuildingNodeId, tmpNode, tmpObj.FloorDetailKey);

							// Assets on this floor that are in no room, with room key 1.
							res += BuildChildAssetNode(BuildingNodeId, tmpNode, tmpObj.FloorDetailKey, 1);
						}	//for each
					}	//no floor
				}
				// Floor key 1 here loads the rooms not tied to any floor, and the final call loads
				// assets with neither floor nor room.
				if (res.IsSuccess)
					res += CreateBuildingRooms(BuildingNodeId, ParentWeb, 1);

				res += BuildChildAssetNode(BuildingNodeId, ParentWeb, 1, 1);
			}

			return res;
		}
		/// <summary>
		/// Adds the rooms of one building floor, with floor 1 meaning none, under ParentWeb. Each
		/// room is keyed "R_" plus its detail key and is followed by the assets in it. When the
		/// floor has no rooms, the floor's assets are loaded directly instead.
		/// </summary>
		public Result CreateBuildingRooms(string BuildingNodeId, TreeNodeWeb ParentWeb, int FloorKey)
		{
			Result res = Result.Success;

			if (BuildingNodeId.IndexOf("_") > 0)
			{
				string[] NodeArr = BuildingNodeId.Split("_".ToCharArray());

				AssetNodeInfo tmpNodeInfo = new AssetNodeInfo();
				tmpNodeInfo = FindaNode(NodeArr[0] + "R");

				// The collection is narrowed by building key and floor key before loading.
				IBuildingRoomCollection bldgRooms = (IBuildingRoomCollection)NewComponent("Welririx.AssetManagement.Building.BuildingRoomCollection", CurrentUser);
				bldgRooms.Building = int.Parse(NodeArr[1]);
				bldgRooms.Floor = FloorKey;
				res = bldgRooms.Load();
				if (res.IsSuccess)
				{
					if (!res.IsNoDataFound)
					{
						IBuildingRoom tmpObj = null;

						foreach (IBuildingRoom curObj in bldgRooms)
						{
							res += CheckMaxAssets();
							if (!res.IsSuccess)
								break;

							tmpObj = curObj;

							TreeNodeWeb tmpNode = new TreeNodeWeb(NodeArr[0] + "R_" + tmpObj.RoomDetailKey.ToString() + "_"+ ParentKeyId, tmpObj.RoomID);
							tmpNode.IconUrl = "room";
							tmpNode.IsSortedByText = true;//true;
							tmpNode.MightHaveChildren = false;
							tmpNode.IsInitiallyExpanded = false;
							ParentWeb.Children.Add(tmpNode);

							AssetNode tmpAssetNode = new AssetNode(NodeArr[0] + "R_" + tmpObj.RoomDetailKey.ToString(), tmpObj.RoomID, BuildingNodeId, tmpNode, BuildingNodeId);
							_TreeNodes.Add("R_" + tmpObj.RoomDetailKey.ToString(), tmpAssetNode);

							if (res.IsSuccess)
								res += BuildChildAssetNode(BuildingNodeId, tmpNode, FloorKey, tmpObj.RoomDetailKey);
						}	//for each
					}
					else
					{
						res += BuildChildAssetNode(BuildingNodeId, ParentWeb, FloorKey, 1);
					}
				}
			}

			return res;
		}

        /// <summary>
        /// This is the entry point when se user click on a node,used to determine which details page to display in the workpane.
        /// </summary>
        public Result GetDetailInfo()
		{
			Result res = Result.Success;

            // The web event TreeSelectionState contains information on which node of tree was selected or action on.
			TreeSelectionState tmpWeb = this.GetControlValue("InfoTree") as TreeSelectionState;
			// ActionNodeId is the clicked node's ID; an empty selection shows the blank info page.
			string node = tmpWeb.ActionNodeId;

            // Call function that load the tree and display the details for the node selected.
			if (node != null && node.Length > 0)
            {
				res = ShowDetailInfo(node, "informationContainer");
            }
			else
            {
                res = SwapView("informationContainer", PagePath + "/AssetBrowser/AssetNoInfo.ascx");
            }

			return res;
		}

		/// <summary>
		/// Opens the detail pages for a clicked node in ViewName. Asset, floor and room IDs find
		/// their type entry by the ID's first part and open each permitted page with the record key
		/// from the second part. WO and VALUATION nodes open their viewers. Folder and other IDs,
		/// such as "Open Work Orders_4711_Root", get the blank page.
		/// </summary>
		private Result ShowDetailInfo(string node, string ViewName)
		{
			Result res = Result.Success;

			if (node.IndexOf("_") > 0)
			{
				// The first part selects the type entry and the second part is the record key
				// handed to the pages.
				string[] tmpNode = node.Split("_".ToCharArray());
				AssetNodeInfo tmpNodeInfo = FindaNode(tmpNode[0]);

				if (tmpNodeInfo == null)
                    tmpNodeInfo = FindaSubNode(tmpNode[0]);

				if (tmpNodeInfo != null)
				{
					// A type with no detail pages shows the blank page.
					if (tmpNodeInfo.DisplyPage == null)
					{
						res = SwapView(ViewName, PagePath + "/AssetBrowser/AssetNoInfo.ascx");
					}
					else
					{
						ArrayList DetailPage = tmpNodeInfo.DisplyPage as ArrayList;
						for(int i=0; i<DetailPage.Count; i++)
						{
							AssetPageInfo tmpPage = (AssetPageInfo)DetailPage[i];
							string tmpTreeMoniker = tmpPage.Moniker;

							// An empty AccessId means no rights check; otherwise it must parse as
							// an int for HasRight.
							if (tmpPage.AccessId == "" || this.HasRight(Int32.Parse(tmpPage.AccessId)))
							{
								double indCost = 0.0, aggrCost = 0.0;
								// Costs come from the tables filled during the last tree build; a
								// missing key, or costs turned off, passes 0.
								if (m_ViewCosts)
								{
									if (m_htIndCosts.Contains(tmpNode[1]))
									{
										indCost = Converter.CastToDouble(m_htIndCosts[tmpNode[1]]);
									}
									if (m_htAggCosts.Contains(tmpNode[1]))
									{
										aggrCost = Converter.CastToDouble(m_htAggCosts[tmpNode[1]]);
									}
								}

								// If already created, remove the child delegate
								VisualDelegate removeThisOne = null;
								// Only the first delegate whose AppletID contains the page applet
								// name is removed before the page is added again.
								foreach (VisualDelegate del in ChildDelegates)
								{
									// Find the correct element to remove
									if (del.AppletID.Contains(tmpPage.PageApplet))
									{
										removeThisOne = del;
										break;
									}
								}
								if (removeThisOne != null)
								{
									ChildDelegates.Remove(removeThisOne);
								}
								
                                // Start new webcommand to load the details screen/workpane based on user selection on tree node.
								if (tmpNodeInfo.AssetType == AppNumberConstants.Roadway.ToString()) // "100")
								{
									// Roadway pages also get the unit factor from ddbFromUom as
									// their third argument, or 1 when nothing is selected.
									double tmpUOM = 1;
									string tmpFactor = (string)GetControlValueContaining("ddbFromUom");
									if (tmpFactor != null && tmpFactor.Length > 0)
									{
										tmpUOM = double.Parse(tmpFactor);
									}
									// Argument order differs by type: roadway pages receive key,
									// cost flag, unit factor, direct cost and aggregate cost;
									// other pages receive the same without the factor.
									res = AddChildAppletEx(null, tmpPage.PageApplet, ViewName, null, new object[] { tmpNode[1], m_ViewCosts, tmpUOM, indCost, aggrCost });
								}
								else
								{
									res = AddChildAppletEx(null, tmpPage.PageApplet, ViewName, null, new object[] { tmpNode[1], m_ViewCosts, indCost, aggrCost });
								}

							}
						}	// foreach menu
					}
				}
                else if (tmpNode[0].ToString() == "WO")
                {
                    // The second part of a work order node ID is the work order number.
                    res = AddChildAppletEx(null, "Welririx.AssetManagement.AssetBrowserDetailApplet_WorkOrder", ViewName, null, new object[] { tmpNode[1] });
                }
                else if (tmpNode[0].ToString() == VALUTATION_NODE_ID)
                {
                    res = AddChildAppletEx(null, "Welririx.AssetManagement.AssetBrowserDetailApplet_AssetValuation", ViewName, null, new object[] { tmpNode[1] });
                }
                else
                {
                    //While there has changes on database, such as moved asset, the current tree may not catch these event right away, need to refresh the tree and reload the info
                    res = SwapView(ViewName, PagePath + "/AssetBrowser/AssetNoInfo.ascx");
                    return res;
                }
			}
			else
				res = SwapView(ViewName, PagePath + "/AssetBrowser/AssetNoInfo.ascx");

			return res;
		}

		/// <summary>
		/// Recursively drops a subtree from the node table: every entry whose ParentNo has
		/// ParentKey as its key part, their folders and their own descendants, and finally
		/// ParentKey itself. It iterates a clone because Hashtable enumeration fails when the table
		/// changes; removing a key already gone through recursion does nothing.
		/// </summary>
		public Result RemoveNodes(Hashtable _AssetTree, Hashtable _FolderNodes, string ParentKey)
		{
			Result res = Result.Success;

			Hashtable NewNodes = new Hashtable();

			NewNodes = (Hashtable)_AssetTree.Clone();
			DictionaryEntry eachEntry;
			foreach ( object Entry in NewNodes ) 
			{
				eachEntry = (DictionaryEntry)Entry;
				AssetNode eachNode = ((AssetNode)eachEntry.Value);
				// The root entry is never removed.
				if (eachNode.NodeName != "Assets")
				{
					// The second part of a ParentNo is the parent's asset key, matched against
					// ParentKey.
					string[] tmpArr = eachNode.ParentNo.Split("_".ToCharArray());
					if (tmpArr[1] == ParentKey)
					{
						_AssetTree.Remove(eachEntry.Key);
						eachEntry = (DictionaryEntry)Entry;
						string[] tmpArr2 = eachNode.ID.Split("_".ToCharArray());
						// When the child's key part equals the Building constant, entries whose ID
						// contains ParentKey followed by R or F are removed as well.
						if (tmpArr2[1] == AppNumberConstants.Building.ToString()) //"96")
						{
							foreach (DictionaryEntry floor in NewNodes)
							{
								AssetNode floorNode = ((AssetNode)floor.Value);
								if (floorNode.ID.IndexOf(ParentKey + "R") > 0 || floorNode.ID.IndexOf(ParentKey + "F") > 0)
								{
									_AssetTree.Remove(floor.Key);
								}
							}
						}

						res += RemoveFolderNodes(_FolderNodes, eachEntry.Key.ToString());
						res += RemoveNodes(_AssetTree, _FolderNodes, eachEntry.Key.ToString());
					}
				}
			}

			_AssetTree.Remove(ParentKey);

			return res;
		}

		/// <summary>
		/// Drops from the folder table, and only there, the folders whose key part after the type
		/// equals ParentKey, that is the folders created under that asset. The web nodes are left
		/// to the caller. It iterates a clone for the same reason as RemoveNodes.
		/// </summary>
		public Result RemoveFolderNodes(Hashtable _FolderNodes, string ParentKey)
		{
			Result res = Result.Success;
		
			Hashtable NewFolderNodes = new Hashtable();	
		
			NewFolderNodes = (Hashtable)_FolderNodes.Clone();
		
			string[] tmpFolder;
			foreach (DictionaryEntry eachEntry in NewFolderNodes) 
			{
				// Folder keys are type_keycode, so the second part is the owning parent's key
				// code.
				tmpFolder = eachEntry.Key.ToString().Split("_".ToCharArray());

				if (tmpFolder[1] == ParentKey)
				{
					_FolderNodes.Remove(eachEntry.Key); 
				}
			}

			return res;
		}

        /// <summary>
        /// Retrieves the node information for an asset type.
        /// </summary>
        /// <param name="assetType"></param>
        /// <returns></returns>
		public AssetNodeInfo FindaNode(string assetType)
		{
			// The Hashtable indexer gives null for an unknown type, which callers such as
			// ShowDetailInfo treat as "not an asset type".
			var node = (AssetNodeInfo)MyCheckList[assetType];
			return node;
		}
		/// <summary>
		/// Linear search of MySubCheckList by NodeType; returns null when nothing matches.
		/// </summary>
		public AssetNodeInfo FindaSubNode(string SubNodeType)
		{
			for (int i = 0, iLen = MySubCheckList.Count; i < iLen; i++)
			{
				AssetNodeInfo tmpNode = (AssetNodeInfo)MySubCheckList[i];
				if (tmpNode.NodeType == SubNodeType)
					return tmpNode;
			}
			return null;	//if can't find, something is wrong
		}

		/// <summary>
		/// Handler named by every tree context menu command. The command parameter is the menu
		/// name, and the node acted on comes from the InfoTree selection.
		/// </summary>
		public Result MenuAction(string menuId)
		{
			Result res = Result.Success;

			TreeSelectionState tmpWeb = this.GetControlValue("InfoTree") as TreeSelectionState;
			string node = tmpWeb.ActionNodeId;

			res = PerformMenuAction(node, menuId);

			return res;
		}

		/// <summary>
		/// Finds the node's type entry and opens the applet of the first menu whose name equals
		/// menuId, passing the record key as an int. Work order and valuation nodes open their
		/// viewers whatever menu command was chosen.
		/// </summary>
		public Result PerformMenuAction(string CurrentNode, string menuId)
		{
			Result res = Result.Success;

			if (CurrentNode.IndexOf("_") > 0)
			{
				string[] tmpNode = CurrentNode.Split("_".ToCharArray());
				string myKey = tmpNode[1];

				// Unknown types fall back to FindaSubNode, as in ShowDetailInfo.
				AssetNodeInfo tmpNodeInfo = FindaNode(tmpNode[0]);
				if (tmpNodeInfo == null)
                    tmpNodeInfo = FindaSubNode(tmpNode[0]);

				if (tmpNodeInfo != null && tmpNodeInfo.DisplyMenu != null)
				{
					ArrayList DisplayMenu = tmpNodeInfo.DisplyMenu as ArrayList;
					for(int i=0; i<DisplayMenu.Count; i++)
					{
						AssetMenuInfo curMenu = (AssetMenuInfo)DisplayMenu[i];
						if (curMenu.MenuName.Equals(menuId))
						{
							string tmpTreeMoniker = tmpNodeInfo.Moniker;

							// Assets like Storm Meter may not contain the full "2133123_2322" key
							// code it to key only in the Asset Navigation
							if (tmpTreeMoniker.IndexOf("Applet") > 0)
								myKey = "1";

							// Roadway menu applets also receive the feet range from the last
							// search.
							if (tmpNodeInfo.AssetType == AppNumberConstants.Roadway.ToString()) //"100")
								res = CallChildApplet(curMenu.MenuApplet, null, int.Parse(myKey), FeetFromParam, FeetToParam);
							else
								res = CallChildApplet(curMenu.MenuApplet, null, int.Parse(myKey));

							break;
						}
					}	// foreach menu
				}	// if tmpNodeInfo and its menu are not null
                else if (tmpNode[0].ToString() == "WO")
                {
                    res = CallChildApplet("Welririx.WorkManagement.WorkOrderViewerApplet", null, int.Parse(myKey));
                }
                else if (tmpNode[0].ToString() == VALUTATION_NODE_ID)
                {
                    res = CallChildApplet("Welririx.AssetManagement.AssetValuation.AssetValuationInfoViewerApplet", null, int.Parse(myKey));
                }
            }	// IndexOf("_") > 0

			return res;
		}

        /// <summary>
        /// Opens the create-work-order applet for the node acted on. It passes an empty first
        /// argument and the asset key from the node ID's second part, which must parse as an int.
        /// </summary>
        public Result CreateWorkOrderContextMenu()
        {
            Result result = Result.Success;

            TreeSelectionState selectionState = this.GetControlValue("InfoTree") as TreeSelectionState;
            string node = selectionState.ActionNodeId;

            if (node.IndexOf("_") > 0)
            {
                string[] tmpNode = node.Split("_".ToCharArray());
                result = OpenApplet("Welririx.WorkManagement.CreateWorkOrderApplet",new object[]{"",int.Parse(tmpNode[1])});
            }

            return result;
        }

        
		/// <summary>
		/// When the type dropdown changes, enables or remaps the location search fields for the
		/// chosen value.
		/// </summary>
		public Result OnAssetTypeSelect()
		{
			Result res = Result.Success;

			string TypeCodeMon = (string)GetControlValue("ACAssetParam_ddl");

			res += SetupLocationFields(TypeCodeMon);

			return res;
		}


		/// <summary>
		/// Requires an asset type before opening the location popup search. It then sends script
		/// that finds this applet's bound control in the view and calls SystemPopupSearch on it
		/// with caching turned on.
		/// </summary>
		public Result OnLocationFieldsPopup()
		{
			Result res = Result.Success;
			string TypeCodeMon = (string)GetControlValue("ACAssetParam_ddl");
			if(TypeCodeMon == "" || TypeCodeMon == "Welririx.AssetManagement.AssetControl_NULLApplet")
			{
				// Cannot perform search if no asset types selected
				res += SetValidationMessage("GroupBox1", LoadLocalString("NoAssetTypeForLocationFields"));
			}
			else
			{
				// SourceID and ViewID of the visual context identify which control the script
				// looks up.
				string script = string.Format("var bindCont = GetControl(\"{0}\", document, '{1}');", VContext.SourceID, VContext.ViewID);
				script += "if( bindCont ){ bindCont.setAttribute('cache', true); bindCont.CallApplet('SystemPopupSearch'); }";
				res += Page.AddCommand(new CmdRenderScript(script));
			}
			return res;
		}

		/// <summary>
		/// Roadway disables the four location edits. Other types enable them and point each at the
		/// type's product family and table for its lookup. An empty value or the null applet just
		/// enables them.
		/// </summary>
		private Result SetupLocationFields(String TypeCodeMon)
		{
			Result res = Result.Success;

			if (TypeCodeMon != "" && TypeCodeMon != "Welririx.AssetManagement.AssetControl_NULLApplet")
			{
				// Roadway asset type has alternate location fields
				if (TypeCodeMon == AppNumberConstants.Roadway.ToString()) // "100")
				{
					// The results of the four calls are combined into one result.
					res += EnableControl("ebArea", false);
					res += EnableControl("ebSubArea", false);
					res += EnableControl("ebDistrict", false);
					res += EnableControl("ebLocation", false);
				}
				else
				{
					res += EnableControl("ebArea", true);
					res += EnableControl("ebSubArea", true);
					res += EnableControl("ebDistrict", true);
					res += EnableControl("ebLocation", true);

					// Get the appropriate table names and map them to controls
					int assetTypeKey = Converter.CastToInt(TypeCodeMon);
					// Only values that convert to a positive key are mapped; others leave the
					// edits enabled with their earlier lookup settings.
					if (assetTypeKey > 0)
					{
						string moniker, table;

						// Map Area control
						res += GetMonikerAndTableName(assetTypeKey, "Area", out moniker, out table);
						res += Page.AddCommand(new CmdSetControlAttribute("ebArea", "searchProdFam", moniker));
						res += Page.AddCommand(new CmdSetControlAttribute("ebArea", "searchTable", table));

						// Map SubArea
						res += GetMonikerAndTableName(assetTypeKey, "SubArea", out moniker, out table);
						res += Page.AddCommand(new CmdSetControlAttribute("ebSubArea", "searchProdFam", moniker));
						res += Page.AddCommand(new CmdSetControlAttribute("ebSubArea", "searchTable", table));

						// map District
						res += GetMonikerAndTableName(assetTypeKey, "District", out moniker, out table);
						res += Page.AddCommand(new CmdSetControlAttribute("ebDistrict", "searchProdFam", moniker));
						res += Page.AddCommand(new CmdSetControlAttribute("ebDistrict", "searchTable", table));

						// map Locaiton
						res += GetMonikerAndTableName(assetTypeKey, "Location", out moniker, out table);
						res += Page.AddCommand(new CmdSetControlAttribute("ebLocation", "searchProdFam", moniker));
						res += Page.AddCommand(new CmdSetControlAttribute("ebLocation", "searchTable", table));
					}
				}
			}
			else
			{
				res += EnableControl("ebArea", true);
				res += EnableControl("ebSubArea", true);
				res += EnableControl("ebDistrict", true);
				res += EnableControl("ebLocation", true);

			}

			return res;
		}

		/// <summary>
		/// Gives the product family moniker and table for one location field of an asset type. The
		/// table defaults to the suffix alone. For system types it is "Rail" plus the suffix for
		/// the RAILWAY family, otherwise the moniker's last segment plus the suffix:
		/// "Lib.Tables.Foo" with "Area" gives "FooArea". If the type fails to load, the moniker
		/// stays empty.
		/// </summary>
		private Result GetMonikerAndTableName(int assetTypeKey, string tableAppend, out string moniker, out string table)
		{
			Result res = Result.Success;

			moniker = ""; 
			table = tableAppend;

			IAssetType assetType = NewComponent<IAssetType>();
			assetType.AssetType = assetTypeKey;
			res += assetType.LoadByKey();
			if (res.IsSuccess)
			{	
			// then load location area, sub-area, district, and location
				IComponent cmpnt = NewComponent(assetType.ComponentMoniker);
				// The type's component moniker is instantiated only to read which product family
				// holds its tables.
				string myMoniker = cmpnt.TablesProductFamily; 
				moniker = myMoniker;
				if (assetType.IsSystemType())
				{
					if(assetType.Family.Id.ToUpper().Equals("RAILWAY"))
					{
						table = "Rail" + tableAppend;
					}
					else
					{
						table = myMoniker.Substring(myMoniker.LastIndexOf(".") + 1) + tableAppend;
					}
				}
			}
			return res;
		}

		//For Asset Tree search-able.
		public override Result GetSearchParams(DBOperativeCollection oSelect, DBOperativeCollection oWhere, DBOperativeCollection oOrder, bool bKeysOnly)
		{
			Result res = Result.Success;

			// Adds a starts-with filter on each non-empty location field of the bound Asset
			// component. BuildTreeRoot calls this with its shared filter collections.
			IAsset asset = (IAsset)CompList.GetByID("Asset");

			//UnitDesc
			if (asset.UnitDesc != null && asset.UnitDesc.Length > 0)
			{
				oWhere.Add(new IDOperativeByCommonID("AssetManagement", "Asset.UnitDesc", ComparisonOperator.Starts, asset.UnitDesc));
			}
			//Area
			if (asset.Area != null && asset.Area.Length > 0)
			{
				oWhere.Add(new IDOperativeByCommonID("AssetManagement", "Asset.Area", ComparisonOperator.Starts, asset.Area));
			}
			//SubArea
			if (asset.SubArea != null && asset.SubArea.Length > 0)
			{
				oWhere.Add(new IDOperativeByCommonID("AssetManagement", "Asset.SubArea", ComparisonOperator.Starts, asset.SubArea));
			}
			//District
			if (asset.District != null && asset.District.Length > 0)
			{
				oWhere.Add(new IDOperativeByCommonID("AssetManagement", "Asset.District", ComparisonOperator.Starts, asset.District));
			}

			//Location
			if (asset.Location != null && asset.Location.Length > 0)
			{
				oWhere.Add(new IDOperativeByCommonID("AssetManagement", "Asset.Location", ComparisonOperator.Starts, asset.Location));
			}

			return res;
		}

		public void BackToHome()
		{
			this.ReturnToHomePage();
		}
		#region Work Orders and Costing
		#region Work Orders
		/// <summary>
		/// Adds Open and Closed work order folders under an asset node, even when they stay empty,
		/// then fills them with one node per matching work order number. Two searches run: open
		/// orders, and completed orders within the optional completed date range. Roadway assets
		/// with a feet range also require an overlapping linear range.
		/// </summary>
		private Result AddWorkOrders(string parentNodeId, TreeNodeWeb parentNode)
		{
			Result res = Result.Success;

			if (parentNodeId.IndexOf("_") > 0)
			{
				DBOperativeCollection selects = null;
				DBOperativeCollection wheres = null;
				DataSetPager PagingResult = null;
				TreeNodeWeb openWONode = null;
				TreeNodeWeb closedWONode = null;
				string WONodeId = "";

				string[] AssetKey = parentNodeId.Split("_".ToCharArray());

				AssetNodeInfo parentNode2 = null;
				parentNode2 = FindaNode(AssetKey[0]);

				if (parentNode2 != null)
				{
					// Folder IDs are "Open Work Orders_<key>_<ParentKeyId>" and the closed
					// equivalent. Their first part is not a type key, so ShowDetailInfo falls
					// through to the blank page for them.
					WONodeId = "Work Orders_" + AssetKey[1];

					// Create two child nodes to Asset - Open Work Orders and Closed Work Orders
					string openWorkOrderText = LoadLocalString("OpenWorkOrder");
					// Both folders are attached before any search runs, so they appear even when
					// no order matches.
					openWONode = new TreeNodeWeb("Open " + WONodeId + "_"+ParentKeyId, openWorkOrderText);
					openWONode.IconUrl = "none";
					openWONode.IsSortedByText = true;
					openWONode.MightHaveChildren = false;
					openWONode.IsInitiallyExpanded = false;
					parentNode.Children.Add(openWONode);

					string closedWorkOrderText = LoadLocalString("ClosedWorkOrder");
					closedWONode = new TreeNodeWeb("Closed " + WONodeId + "_"+ParentKeyId, closedWorkOrderText);
					closedWONode.IconUrl = "none";
					closedWONode.IsSortedByText = true;
					closedWONode.MightHaveChildren = false;
					closedWONode.IsInitiallyExpanded = false;
					parentNode.Children.Add(closedWONode);

					//Performing search for closed (1) and opened (0) work orders
					for (int i = 0; i < 2; i++)
					{
						selects = new DBOperativeCollection();
						selects.Add(new IDOperativeByCommonID("WorkManagement", "WorkOrder.WorkOrderNumber"));

						wheres = new DBOperativeCollection();
						wheres.Add(new IDOperativeByCommonID("WorkManagement", "WorkOrder.Asset", ComparisonOperator.Equals, AssetKey[1]));

						DBOperativeCollection closedWOCollection = new DBOperativeCollection();

						//1st iteration for Open WO, 2nd for Closed WO
						if (i == 0)
						{
							closedWOCollection.Add(new IDOperativeByCommonID("WorkManagement", "WorkOrder.IsCompleted",ComparisonOperator.Equals, "N"));
						}
						else
						{
							// Apply Completed Date Range if user provided input
							DateTime dtCompDate;
							// Each bound is added only when its text parses; either can be given
							// alone.
							if (WOCompDateFrom.Length > 0 && DateTime.TryParse(WOCompDateFrom, out dtCompDate))
							{
								// Text that is not a date leaves that bound of the range open.
								closedWOCollection.Add(new IDOperativeByCommonID(
									"WorkManagement",
									"WorkOrder.CompletedDateTime", ComparisonOperator.GreaterOrEquals,
									dtCompDate));
							}
							if (WOCompDateTo.Length > 0 && DateTime.TryParse(WOCompDateTo, out dtCompDate))
							{
								closedWOCollection.Add(new IDOperativeByCommonID(
									"WorkManagement",
									"WorkOrder.CompletedDateTime", ComparisonOperator.LessOrEquals,
									dtCompDate));
							}
							// Completed orders need the Y flag in addition to any date bounds.
							closedWOCollection.Add(new IDOperativeByCommonID("WorkManagement", "WorkOrder.IsCompleted", ComparisonOperator.Equals, "Y"));
						}

						// The status and date conditions form one AND group added to the asset
						// filter.
						wheres.Add(new IDOpNestCollection(closedWOCollection, Concatinator.And, Concatinator.And));

						// Overlap test: an order from 150 to 250 feet meets a search of 100 to
						// 200, because 150 <= 200 and 250 >= 100.
						if (AssetKey[0] == AppNumberConstants.Roadway.ToString() && FeetToParam > 0)	//	"100")	//For road way, link by feet
						{
							DBOperativeCollection FeetWOCollection = new DBOperativeCollection();
							FeetWOCollection.Add(new IDOperativeByCommonID("WorkManagement", "WorkOrder.LinearFromFeet", ComparisonOperator.LessOrEquals, FeetToParam));
							FeetWOCollection.Add(new IDOperativeByCommonID("WorkManagement", "WorkOrder.LinearToFeet", ComparisonOperator.GreaterOrEquals, FeetFromParam));
							wheres.Add(new IDOpNestCollection(FeetWOCollection, Concatinator.And, Concatinator.And));
						}

						if (res.IsSuccess)
							res += GetSearchResults(out PagingResult, selects, wheres);

						if (res.IsSuccess && PagingResult.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow drw in PagingResult.Tables[0].Rows)
							{
								//Create WO Node
								string NodeKey = "WO_" + drw[0] + "_"+AssetKey[1];
								if (res.IsSuccess)
								{
									// Node ID "WO_<number>_<asset key>". ShowDetailInfo and
									// PerformMenuAction pass the number to the work order applets.
									TreeNodeWeb tmpNode = new TreeNodeWeb(NodeKey, drw[0].ToString());
									tmpNode.IconUrl = "page";
									tmpNode.IsSortedByText = true;
									tmpNode.MightHaveChildren = false;
									tmpNode.IsInitiallyExpanded = false;
									string openWoText = LoadLocalString("OpenWorkOrderMenuItem");
									MenuCommand tmpCmd = new MenuCommand(openWoText, "MenuAction");
									tmpCmd.ServerRuleParameter = openWoText;
									tmpNode.ContextMenu.Add(tmpCmd);

									if (i == 0)
									{
										openWONode.Children.Add(tmpNode);
									}
									else
									{
										closedWONode.Children.Add(tmpNode);
									}
								}
							}
						}
					}	//For 0 and 1
				}	//parentNode != null
			}	//no "_"

			return res;
		}
		#endregion

		#region Asset Valuations
	    /// <summary>
	    /// Adds one Valuations node under an asset node, even when empty, and a child per valuation
	    /// key found for that asset within the optional date range. Each child's ID starts with
	    /// VALUTATION_NODE_ID, so clicks and menus route to the valuation applets.
	    /// </summary>
	    private Result AddAssetValuations(string parentNodeId, TreeNodeWeb parentNode)
	    {
	        var res = Result.Success;

	        if (parentNodeId.IndexOf("_") > 0)
	        {
	            var assetKey = parentNodeId.Split("_".ToCharArray());

                AssetNodeInfo parentNode2 = null;
                parentNode2 = this.FindaNode(assetKey[0]);

                if (parentNode2 != null)
	            {
                    string valuationText = LoadLocalString("ValuationNodeText");
                    string valuationID = "Valuation Records" + "_" + assetKey[1];

	                // The group node's first part is not a type key, so clicking it shows the
	                // blank page.
	                var valuationNode = new TreeNodeWeb("Valuations" + " " + valuationID + "_" + ParentKeyId, valuationText);
	                valuationNode.IconUrl = "none";
	                valuationNode.MightHaveChildren = false;
	                valuationNode.IsInitiallyExpanded = false;
	                parentNode.Children.Add(valuationNode);

	                var wheres = new DBOperativeCollection();
	                // This collection is passed where the other searches in this class pass their
	                // select list, so it names the ValuationKey that is read back as the first
	                // column.
	                wheres.Add<IAssetValuation>(av => av.ValuationKey == av.ValuationKey);

	                var valsWhere = new DBOperativeCollection();
	                var parentNodeKey = 0;
	                // The asset filter is added only when the key part parses as an int.
	                if (int.TryParse(assetKey[1], out parentNodeKey))
	                    valsWhere.Add<IAssetValuation>(av => av.Asset.AssetKey == parentNodeKey);

	                // A blank or unparsable bound leaves that side of the range open.
	                if (!string.IsNullOrWhiteSpace(this._valuationsFrom))
	                {
	                    var valuationFromDate = DateTime.MinValue;
	                    if (DateTime.TryParse(this._valuationsFrom, out valuationFromDate))
	                        valsWhere.Add<IAssetValuation>(av => av.ValuationDate >= valuationFromDate);
	                }

	                if (!string.IsNullOrWhiteSpace(this._valuationsTo))
	                {
	                    var valuationToDate = DateTime.MaxValue;
	                    if (DateTime.TryParse(this._valuationsTo, out valuationToDate))
	                        valsWhere.Add<IAssetValuation>(av => av.ValuationDate <= valuationToDate);
	                }

	                DataSetPager pagingResult = null;
	                // The select collection comes first and the filters second, matching
	                // GetSearchResults' use in the other searches.
	                res += this.GetSearchResults(out pagingResult, wheres, valsWhere);

	                if (res.IsSuccess && pagingResult.Tables[0].Rows.Count > 0)
	                {
	                    foreach (DataRow drw in pagingResult.Tables[0].Rows)
	                    {
	                        // The second part is the valuation key and the third the owning
	                        // asset's key.
	                        var nodeKey = VALUTATION_NODE_ID + "_" + drw[0] + "_" + assetKey[1];
	                        var versionTreeNode = new TreeNodeWeb(nodeKey, drw[0].ToString());
	                        versionTreeNode.IconUrl = "page";
	                        versionTreeNode.MightHaveChildren = false;
	                        versionTreeNode.IsInitiallyExpanded = false;
	                        this.AddViewAssetValuationOption(versionTreeNode);
	                        valuationNode.Children.Add(versionTreeNode);
	                    }
	                }
	            }
	        }

	        return res;
	    }

	    /// <summary>
	    /// Adds a MenuAction command whose text and parameter are the localized open-valuation
	    /// label; PerformMenuAction opens the viewer for valuation nodes whatever the menu name.
	    /// </summary>
	    private void AddViewAssetValuationOption(TreeNodeWeb newValuationRecordNode)
	    {
	        var localizedViewValuationCommand = LoadLocalString("OpenValuationMenuItem");
	        var menuCommand = new MenuCommand(localizedViewValuationCommand, "MenuAction");
	        menuCommand.ServerRuleParameter = localizedViewValuationCommand;
	        newValuationRecordNode.ContextMenu.Add(menuCommand);
	    }
		#endregion
		#endregion

		#region Plant and Fleet

		/// add sub units as child nodes
		private Result AddEquipmentSubUnits(string sAssetType, string ParentNodeId, TreeNodeWeb ParentWeb)
		{
			// Loads the equipment whose SubunitOf is the parent asset and adds it as nodes of the
			// same type under a per-parent folder, recursing so that sub-units of sub-units
			// appear. Only Plant and Fleet types get a collection moniker. Display text and key
			// come from the parent type's configured fields, walked as in BuildChildAssetNode.
			Result res = Result.Success;
			bool AllowLoad = true;
			if (ParentNodeId.IndexOf("_") > 0)
			{
				string[] tmpNodeArr = ParentNodeId.Split("_".ToCharArray());

				int tmpLayerNo = int.Parse(tmpNodeArr[2]) + 1;

				string ParentkeyCode = tmpNodeArr[1];

				AssetNodeInfo tmpNodeInfo = null;
				tmpNodeInfo = FindaNode(tmpNodeArr[0]);

                if (tmpNodeInfo != null)
                {
                    string TmpSubunitOfAttribute = "SubunitOf";
                    string TmpChildTreeMoniker = "";
                    // The collection is chosen by the type passed in, which callers limit to Plant
                    // and Fleet.
                    if (sAssetType == AppNumberConstants.Plant.ToString()) //"3")
                        TmpChildTreeMoniker = "Welririx.AssetManagement.Plant.PlantEquipmentCollection";
                    else if (sAssetType == AppNumberConstants.Fleet.ToString()) //"110")
                        TmpChildTreeMoniker = "Welririx.AssetManagement.Fleet.FleetEquipmentCollection";


                    IComponentCollection co = (IComponentCollection)NewComponent(TmpChildTreeMoniker, CurrentUser);
                    if (co != null)
                    {
						// The parent asset key from the node ID is the SubunitOf filter.
						res = co.SetProperty(TmpSubunitOfAttribute, tmpNodeArr[1]);

						if (res.IsSuccess)
						{
							res = co.Load();

							if (res.IsSuccess)
							{
								if (res.Code != Result.NoDataFound.Code)
								{
									IComponent tmpObj = null;

									foreach (IComponent curObj in co)	//For each subnode
									{
										tmpObj = curObj;

										string displayName = null;

										AssetNodeInfo StartNode = null;

										// Sub-units are labelled with their parent's type entry,
										// so they share its fields, menus and detail pages.
										StartNode = FindaNode(sAssetType);
										string TmpChildKeyCode = StartNode.DisplayName;
										string displayIdFldName = StartNode.DisplayId;

										TmpChildKeyCode = TmpChildKeyCode.Replace("[", "");
										TmpChildKeyCode = TmpChildKeyCode.Replace(" ", "");
										string[] TmpChildKeyCodeArr = TmpChildKeyCode.Split("]".ToCharArray());
										string dpIdFldName = displayIdFldName;

										foreach (string subHierachy in TmpChildKeyCodeArr)
										{
											if (subHierachy.Length > 0)
											{
												if (subHierachy.IndexOf(".") > 0)
												{
													string[] tmpArr = subHierachy.Split(".".ToCharArray());
													Component tmpObja = (Component)tmpObj;
													for (int k = 0; k < tmpArr.Length - 1; k++)
													{
														tmpObja = (Component)tmpObja.GetProperty(tmpArr[k]);
													}

													displayName = displayName + tmpObja.GetProperty(tmpArr[tmpArr.Length - 1]) + " ";
												}
												else
												{
													displayName = displayName + ( (Component)tmpObj).GetProperty(subHierachy) + " ";
												}
											}
										}

										if (displayName != null)
										{
											AssetNodeInfo SubNode = FindaNode(sAssetType);

											string dpIdFldValue = null;
											if (dpIdFldName.IndexOf(".") > 0)
											{
												string[] tmpArr = dpIdFldName.Split(".".ToCharArray());
												Component tmpObja =(Component) tmpObj;
												for (int k = 0; k < tmpArr.Length - 1; k++)
												{
													tmpObja = (Component)tmpObja.GetProperty(tmpArr[k]);
												}

												dpIdFldValue = tmpObja.GetProperty(tmpArr[tmpArr.Length - 1]).ToString();
											}
											else
											{
												dpIdFldValue = ((Component)tmpObj).GetProperty(dpIdFldName).ToString();
											}

											AllowLoad = true;
											// The node ID keeps the parent's type, with the layer
											// one deeper.
											string NodeKey = SubNode.AssetType + "_" + dpIdFldValue + "_" + tmpLayerNo + "_" + ParentKeyId;

											if (m_MaxLayers < tmpLayerNo)
												m_MaxLayers = tmpLayerNo;

											string NodeKeyId = dpIdFldValue;

											//Check for circular reference of assets
											if (_TreeNodes.Contains(NodeKeyId))	// Do not add the node twice
											{
												object NodeInfoTmp = _TreeNodes[NodeKeyId];
												string parNodeKey = ((AssetNode)NodeInfoTmp).ID;
												string[] tmpKeyArr = parNodeKey.Split("_".ToCharArray());

												// Same duplicate, ancestor and move handling as
												// BuildChildAssetNode.
												if (int.Parse(tmpKeyArr[2]) >= tmpLayerNo)
													AllowLoad = false;
												else
												{
													//check all ancestors, if equals to new "NodeKeyId", skip it (circular reference) or set AllowLoad to false
													string ParentNoTmp = "";
													string[] ParentNoTmpArr = ParentNodeId.Split("_".ToCharArray());
													object parAssetTmp = null;
													while (ParentNoTmpArr[1] != "Assets")
													{
														if (ParentNoTmpArr[1] == NodeKeyId)
														{
															AllowLoad = false;
															break;
														}
														parAssetTmp = _TreeNodes[ParentNoTmpArr[1]];
														ParentNoTmp = ((AssetNode)parAssetTmp).ParentNo;
														ParentNoTmpArr = ParentNoTmp.Split("_".ToCharArray());
													}

													if (AllowLoad)
													{
														string[] DifParentNoTmpArr = parNodeKey.Split("_".ToCharArray());
														if (_TreeNodes.Contains(DifParentNoTmpArr[1]))	//moved to the different parent, change the parent from "Assets" to a new parent
														{
															object parTmp = _TreeNodes[DifParentNoTmpArr[1]];
															string parTmpParentNo = ((AssetNode)parTmp).ParentNo;
															string parTmpFolderId = ((AssetNode)parTmp).FolderID;
															TreeNodeWeb parTmFolderNode = ((AssetNode)parTmp).NodeWeb;

															string[] parTmpParentNoArr = parTmpParentNo.Split("_".ToCharArray());

															if (_FolderNodes.Contains(parTmpFolderId))
															{
																TreeNodeWeb foldWeb = (TreeNodeWeb)_FolderNodes[parTmpFolderId];

																foldWeb.Children.Remove(parTmFolderNode);

																if (foldWeb.Children.Count <= 0 && _TreeNodes.Contains(parTmpParentNoArr[1]))
																	res += RemoveEmptyFolder(parTmpParentNoArr, parTmpFolderId, foldWeb);

																res += RemoveFolderNodes(_FolderNodes, NodeKeyId);
																res += RemoveNodes(_TreeNodes, _FolderNodes, NodeKeyId);
															}
														}
													}
												}
											}

											//Count the number of records and show message if too many records are returned
											res += CheckMaxAssets();

											if (AllowLoad && res.IsSuccess)
											{
												if (SubNode.ID != null && SubNode.ID.Length > 0)
												{
													// The folder key is the type plus the parent key, so
													// sub-units of different parents stay apart.
													if (!_FolderNodes.Contains(SubNode.AssetType + "_" + tmpNodeArr[1]))
													{
														//Create folder node
														TreeNodeWeb tmpFolder = new TreeNodeWeb(SubNode.ID + "_" + ParentNodeId + "_" + ParentKeyId, SubNode.ID);
														tmpFolder.IconUrl = "none";
														tmpFolder.IsSortedByText = true;//true;
														tmpFolder.IsInitiallyExpanded = false;
														ParentWeb.Children.Add(tmpFolder);

														_FolderNodes.Add(SubNode.AssetType + "_" + tmpNodeArr[1], tmpFolder);
													}
												}

												// Sub-unit nodes use the page icon rather than the
												// type's tree icon.
												TreeNodeWeb tmpNode = new TreeNodeWeb(NodeKey, displayName);
												tmpNode.IconUrl = "page";
												tmpNode.IsSortedByText = true;//true;
												tmpNode.MightHaveChildren = false;
												tmpNode.IsInitiallyExpanded = false;

												if (SubNode.DisplyMenu != null)
												{
													ArrayList tmpArr = SubNode.DisplyMenu as ArrayList;
													for (int i = 0; i < tmpArr.Count; i++)
													{
														string menuName = ((AssetMenuInfo)tmpArr[i]).MenuName;
														MenuCommand tmpCmd = new MenuCommand(menuName, "MenuAction");
														tmpCmd.ServerRuleParameter = menuName;
														tmpNode.ContextMenu.Add(tmpCmd);
													}
												}

												AssetNode tmpAssetNode = new AssetNode(NodeKey, displayName, ParentNodeId, tmpNode, SubNode.AssetType + "_" + tmpNodeArr[1]);
												_TreeNodes.Add(NodeKeyId, tmpAssetNode);

												TreeNodeWeb foldNode = (TreeNodeWeb)_FolderNodes[SubNode.AssetType + "_" + tmpNodeArr[1]];
												foldNode.Children.Add(tmpNode);

												if (res.IsSuccess)
												{
													// Sub-units recurse before work orders and costs;
													// each node then also gets its child assets and its
													// optional valuations.
													if (SubNode.AssetType == AppNumberConstants.Plant.ToString() || SubNode.AssetType == AppNumberConstants.Fleet.ToString()) //"3" || SubNode.AssetType == "110")	//Plant and Fleet
													{
														res += AddEquipmentSubUnits(SubNode.AssetType, NodeKey, tmpNode);
													}

													if (m_ViewWorkOrders)
														res += AddWorkOrders(NodeKey, tmpNode);

													if (res.IsSuccess && m_ViewCosts)
													{
														res += CalculateNodeCosts(tmpNode.NodeId);
													}

													res = BuildChildAssetNode(NodeKey, tmpNode);

													if (_viewAssetValuations && IsAssetValuationsLicensed())
													{
														res += AddAssetValuations(NodeKey, tmpNode);
													}
												}
											}
										}
									}	//for each

								}
							}
						}
					}
				}
			}

			return res;
		}
		#endregion


		//Calculate the Meter children nodes, such as meters and register
		private Result BuildMeterChildNodes(string ParentNodeId, TreeNodeWeb ParentWeb)
		{
			// For a sewer, storm or water meter, adds its meter components (those whose
			// MasterComponent is the meter) as nodes of the matching component type. It then loads
			// the meter and adds its high and low registers as register-type nodes. Each added
			// node gets work orders, costs, child assets and valuations like other assets.
			Result res = Result.Success;

			bool AllowLoad = true;
			string DisplayName = null;
			string assetKeyCode = null;
			AssetNodeInfo CurNode = null;
			if (ParentNodeId.IndexOf("_") > 0)
			{
				string[] tmpNodeArr = ParentNodeId.Split("_".ToCharArray());
				int tmpLayerNo = int.Parse(tmpNodeArr[2]) + 1;

				AssetNodeInfo tmpNodeInfo = null;
				tmpNodeInfo = FindaNode(tmpNodeArr[0]);

				if (tmpNodeInfo != null)
				{
					string MasterMeterComponentMoniker = "";
					string MeterComponentMoniker = "";
					string childRegAssetTypeId = "";
					string childMeterCompAssetTypeId = "";

					// These three blocks pick the collections and child types for the meter
					// family; BuildChildAssetNode calls this only for the three meter types.
					if (tmpNodeArr[0] == AppNumberConstants.SewerMeter.ToString()) //"23")
					{
						MasterMeterComponentMoniker = "Welririx.AssetManagement.Sewer.SewerMeterComponentCollection";
						MeterComponentMoniker = "Welririx.AssetManagement.Sewer.SewerMeter";
						childRegAssetTypeId = AppNumberConstants.SewerRegisterComponent.ToString(); //"114";
						childMeterCompAssetTypeId = AppNumberConstants.SewerMeterComponent.ToString(); //"115";
					}
					if (tmpNodeArr[0] == AppNumberConstants.StormMeter.ToString()) //"88")
					{
						MasterMeterComponentMoniker = "Welririx.AssetManagement.Storm.StormMeterComponentCollection";
						MeterComponentMoniker = "Welririx.AssetManagement.Storm.StormMeter";
						childRegAssetTypeId = AppNumberConstants.StormRegisterComponent.ToString(); //"116";
						childMeterCompAssetTypeId = AppNumberConstants.StormMeterComponent.ToString();  //"117";
					}
					if (tmpNodeArr[0] == AppNumberConstants.WaterMeter.ToString()) //"42")
					{
						MasterMeterComponentMoniker = "Welririx.AssetManagement.Water.WaterMeterComponentCollection";
						MeterComponentMoniker = "Welririx.AssetManagement.Water.WaterMeter";
						childRegAssetTypeId = AppNumberConstants.WaterRegisterComponent.ToString(); //"118";
						childMeterCompAssetTypeId = AppNumberConstants.WaterMeterComponent.ToString();  //"119";
					}

					// Load Master Meter Components
					IComponentCollection co = (IComponentCollection)NewComponent(MasterMeterComponentMoniker, CurrentUser);
					// The meter's key from the node ID filters components by MasterComponent.
					res = co.SetProperty("MasterComponent", tmpNodeArr[1]);
					if (res.IsSuccess)
					{
						res = co.Load();

						if (res.IsSuccess)
						{
							if (res.Code != Result.NoDataFound.Code)
							{
								IComponent tmpObj = null;

								foreach (IComponent curObj in co)
								{
									tmpObj = curObj;
									// Component nodes take their text from the ID property and
									// their key from AssetKey.
									CurNode = FindaNode(childMeterCompAssetTypeId);
									DisplayName = ((Component)tmpObj).GetProperty("ID").ToString();
									assetKeyCode = ((Component)tmpObj).GetProperty("AssetKey").ToString();

									AllowLoad = true;
									string MtCmpNodeID = CurNode.AssetType + "_" + assetKeyCode + "_" + tmpLayerNo + "_" + ParentKeyId;

									if (m_MaxLayers < tmpLayerNo)
										m_MaxLayers = tmpLayerNo;

									string NodeKeyId = assetKeyCode;

									//Check for circular reference of assets
									if (_TreeNodes.Contains(NodeKeyId))
									{
										object NodeInfoTmp = _TreeNodes[NodeKeyId];
										string parNodeKey = ((AssetNode)NodeInfoTmp).ID;
										string[] tmpKeyArr = parNodeKey.Split("_".ToCharArray());

										if (int.Parse(tmpKeyArr[2]) >= tmpLayerNo)
											AllowLoad = false;
										else
										{
											//check all ancestors, if equals to new "NodeKeyId", skip it (circular reference) or set AllowLoad to false
											string ParentNoTmp = "";
											string[] ParentNoTmpArr = ParentNodeId.Split("_".ToCharArray());
											object parAssetTmp = null;
											while (ParentNoTmpArr[1] != "Assets")
											{
												if (ParentNoTmpArr[1] == NodeKeyId)
												{
													AllowLoad = false;
													break;
												}
												parAssetTmp = _TreeNodes[ParentNoTmpArr[1]];
												ParentNoTmp = ((AssetNode)parAssetTmp).ParentNo;
												ParentNoTmpArr = ParentNoTmp.Split("_".ToCharArray());
											}

											if (AllowLoad)
											{
												string[] DifParentNoTmpArr = parNodeKey.Split("_".ToCharArray());
												if (_TreeNodes.Contains(DifParentNoTmpArr[1]))	//moved to the different parent, change the parent from "Assets" to a new parent
												{
													object parTmp = _TreeNodes[DifParentNoTmpArr[1]];
													string parTmpParentNo = ((AssetNode)parTmp).ParentNo;
													string parTmpFolderId = ((AssetNode)parTmp).FolderID;
													TreeNodeWeb parTmFolderNode = ((AssetNode)parTmp).NodeWeb;
													string parTmpObjId = ((AssetNode)parTmp).ID;
													// Unlike the generic move code, the old folder key
													// is rebuilt from the old node's type and its
													// parent's key, with "1" for a parent at the root:
													// old ID "25_77_1_Root" under "1_Assets_0_Root"
													// gives "25_1".
													string[] parTmpObjIdArr = parTmpObjId.Split("_".ToCharArray());

													string[] parTmpParentNoArr = parTmpParentNo.Split("_".ToCharArray());

													string parFolderId = "";
													if (parTmpParentNoArr[1] == "Assets")
														parFolderId = "1";
													else
														parFolderId = parTmpParentNoArr[1];

													if (_FolderNodes.Contains(parTmpObjIdArr[0] + "_" + parFolderId))
													{
														TreeNodeWeb foldWeb = (TreeNodeWeb)_FolderNodes[parTmpObjIdArr[0] + "_" + parFolderId];

														foldWeb.Children.Remove(parTmFolderNode);

														if (foldWeb.Children.Count <= 0 && _TreeNodes.Contains(parTmpParentNoArr[1]))
															res += RemoveEmptyFolder(parTmpParentNoArr, parTmpObjIdArr[0] + "_" + parFolderId, foldWeb);

														res += RemoveFolderNodes(_FolderNodes, NodeKeyId);
														res += RemoveNodes(_TreeNodes, _FolderNodes, NodeKeyId);
													}
												}
											}
										}
									}

									//Count the number of records and show message if too many records are returned
									res += CheckMaxAssets();

									if (AllowLoad && res.IsSuccess)
									{
										if (CurNode.ID != null && CurNode.ID.Length > 0)
										{
											if (!_FolderNodes.Contains(CurNode.AssetType + "_" + tmpNodeArr[1]))
											{
												//Create folder node
												TreeNodeWeb tmpFolder = new TreeNodeWeb(CurNode.ID + "_" + ParentNodeId + "_" + ParentKeyId, CurNode.ID);
												tmpFolder.IconUrl = "none";
												tmpFolder.IsSortedByText = true;//true;
												tmpFolder.IsInitiallyExpanded = false;
												ParentWeb.Children.Add(tmpFolder);

												_FolderNodes.Add(CurNode.AssetType + "_" + tmpNodeArr[1], tmpFolder);
											}
										}

										TreeNodeWeb tmpNode = new TreeNodeWeb(MtCmpNodeID, DisplayName);
										tmpNode.IconUrl = "page";
										tmpNode.IsSortedByText = true;//true;
										tmpNode.MightHaveChildren = false;
										tmpNode.IsInitiallyExpanded = false;

										if (CurNode.DisplyMenu != null)
										{
											ArrayList tmpArr = CurNode.DisplyMenu as ArrayList;
											for (int i = 0; i < tmpArr.Count; i++)
											{
												string menuName = ((AssetMenuInfo)tmpArr[i]).MenuName;
												MenuCommand tmpCmd = new MenuCommand(menuName, "MenuAction");
												tmpCmd.ServerRuleParameter = menuName;
												tmpNode.ContextMenu.Add(tmpCmd);
											}
										}

										AssetNode tmpAssetNode = new AssetNode(MtCmpNodeID, DisplayName, ParentNodeId, tmpNode, CurNode.AssetType + "_" + tmpNodeArr[1]);
										_TreeNodes.Add(NodeKeyId, tmpAssetNode);

										TreeNodeWeb foldNode = (TreeNodeWeb)_FolderNodes[CurNode.AssetType + "_" + tmpNodeArr[1]];
										foldNode.Children.Add(tmpNode);

										if (res.IsSuccess)
										{
											if (m_ViewWorkOrders)
												res += AddWorkOrders(MtCmpNodeID, tmpNode);

											if (res.IsSuccess && m_ViewCosts)
												res += CalculateNodeCosts(tmpNode.NodeId);

											res = BuildChildAssetNode(MtCmpNodeID, tmpNode);

											if (_viewAssetValuations && IsAssetValuationsLicensed())
											{
												res += AddAssetValuations(MtCmpNodeID, tmpNode);
											}
										}
									}
								}	//for each
							}	//no data
						}	//
					}	//if set property
		
					CurNode = FindaNode(childRegAssetTypeId);
					IComponent cmpnt = NewComponent(MeterComponentMoniker, CurrentUser);
					// The meter itself is loaded by key to reach its two register references.
					res = cmpnt.SetProperty("AssetKey", tmpNodeArr[1]);
					if (res.IsSuccess)
					{
						res = cmpnt.LoadByKey();
						if (res.IsSuccess && !res.IsNoDataFound)
						{
							// Pass 0 reads the high register and pass 1 the low register; a
							// register whose key is "1" gets no node.
							for (int i = 0; i < 2; i++)
							{
								if (i == 0)
								{
									DisplayName = ((Component)cmpnt).GetProperty("HighRegister.ID").ToString();
									assetKeyCode = ((Component)cmpnt).GetProperty("HighRegister.AssetKey").ToString();
								}
								else
								{
									DisplayName = ((Component)cmpnt).GetProperty("LowRegister.ID").ToString();
									assetKeyCode = ((Component)cmpnt).GetProperty("LowRegister.AssetKey").ToString();
								}

								if (assetKeyCode != "1")
								{
									AllowLoad = true;
									string MtCmpNodeID = CurNode.AssetType + "_" + assetKeyCode + "_" + tmpLayerNo + "_" + ParentKeyId;

									if (m_MaxLayers < tmpLayerNo)
										m_MaxLayers = tmpLayerNo;

									string NodeKeyId = assetKeyCode;

									//Check for circular reference of assets
									if (_TreeNodes.Contains(NodeKeyId))
									{
										object NodeInfoTmp = _TreeNodes[NodeKeyId];
										string parNodeKey = ((AssetNode)NodeInfoTmp).ID;
										string[] tmpKeyArr = parNodeKey.Split("_".ToCharArray());

										if (int.Parse(tmpKeyArr[2]) >= tmpLayerNo)
											AllowLoad = false;
										else
										{
											//check all ancestors, if equals to new "NodeKeyId", skip it (circular reference) or set AllowLoad to false
											string ParentNoTmp = "";
											string[] ParentNoTmpArr = ParentNodeId.Split("_".ToCharArray());
											object parAssetTmp = null;
											while (ParentNoTmpArr[1] != "Assets")
											{
												if (ParentNoTmpArr[1] == NodeKeyId)
												{
													AllowLoad = false;
													break;
												}
												parAssetTmp = _TreeNodes[ParentNoTmpArr[1]];
												ParentNoTmp = ((AssetNode)parAssetTmp).ParentNo;
												ParentNoTmpArr = ParentNoTmp.Split("_".ToCharArray());
											}

											if (AllowLoad)
											{
												string[] DifParentNoTmpArr = parNodeKey.Split("_".ToCharArray());
												if (_TreeNodes.Contains(DifParentNoTmpArr[1]))	//moved to the different parent, change the parent from "Assets" to a new parent
												{
													object parTmp = _TreeNodes[DifParentNoTmpArr[1]];
													string parTmpParentNo = ((AssetNode)parTmp).ParentNo;
													string parTmpFolderId = ((AssetNode)parTmp).FolderID;
													TreeNodeWeb parTmFolderNode = ((AssetNode)parTmp).NodeWeb;
													string parTmpObjId = ((AssetNode)parTmp).ID;
													string[] parTmpObjIdArr = parTmpObjId.Split("_".ToCharArray());

													string[] parTmpParentNoArr = parTmpParentNo.Split("_".ToCharArray());

													string parFolderId = "";
													if (parTmpParentNoArr[1] == "Assets")
														parFolderId = "1";
													else
														parFolderId = parTmpParentNoArr[1];

													if (_FolderNodes.Contains(parTmpObjIdArr[0] + "_" + parFolderId))
													{
														TreeNodeWeb foldWeb = (TreeNodeWeb)_FolderNodes[parTmpObjIdArr[0] + "_" + parFolderId];

														foldWeb.Children.Remove(parTmFolderNode);

														if (foldWeb.Children.Count <= 0 && _TreeNodes.Contains(parTmpParentNoArr[1]))
															res += RemoveEmptyFolder(parTmpParentNoArr, parTmpObjIdArr[0] + "_" + parFolderId, foldWeb);

														res += RemoveFolderNodes(_FolderNodes, NodeKeyId);
														res += RemoveNodes(_TreeNodes, _FolderNodes, NodeKeyId);
													}
												}
											}
										}
									}

									//Count the number of records and show message if too many records are returned
									res += CheckMaxAssets();

									if (AllowLoad && res.IsSuccess)
									{
										if (CurNode.ID != null && CurNode.ID.Length > 0)
										{
											if (!_FolderNodes.Contains(CurNode.AssetType + "_" + tmpNodeArr[1]))
											{
												//Create folder node
												TreeNodeWeb tmpFolder = new TreeNodeWeb(CurNode.ID + "_" + ParentNodeId + "_" + ParentKeyId, CurNode.ID);
												tmpFolder.IconUrl = "none";
												tmpFolder.IsSortedByText = true;//true;
												tmpFolder.IsInitiallyExpanded = false;
												ParentWeb.Children.Add(tmpFolder);

												_FolderNodes.Add(CurNode.AssetType + "_" + tmpNodeArr[1], tmpFolder);
											}
										}

										TreeNodeWeb tmpNode = new TreeNodeWeb(MtCmpNodeID, DisplayName);
										tmpNode.IconUrl = "page";
										tmpNode.IsSortedByText = true;//true;
										tmpNode.MightHaveChildren = false;
										tmpNode.IsInitiallyExpanded = false;

										if (CurNode.DisplyMenu != null)
										{
											ArrayList tmpArr = CurNode.DisplyMenu as ArrayList;
											for (int j = 0; j < tmpArr.Count; j++)
											{
												string menuName = ((AssetMenuInfo)tmpArr[j]).MenuName;
												MenuCommand tmpCmd = new MenuCommand(menuName, "MenuAction");
												tmpCmd.ServerRuleParameter = menuName;
												tmpNode.ContextMenu.Add(tmpCmd);
											}
										}

										AssetNode tmpAssetNode = new AssetNode(MtCmpNodeID, DisplayName, ParentNodeId, tmpNode, CurNode.AssetType + "_" + tmpNodeArr[1]);
										_TreeNodes.Add(NodeKeyId, tmpAssetNode);

										TreeNodeWeb foldNode = (TreeNodeWeb)_FolderNodes[CurNode.AssetType + "_" + tmpNodeArr[1]];
										foldNode.Children.Add(tmpNode);

										if (res.IsSuccess)
										{
											if (m_ViewWorkOrders)
												res += AddWorkOrders(MtCmpNodeID, tmpNode);

											if (res.IsSuccess && m_ViewCosts)
												res += CalculateNodeCosts(tmpNode.NodeId);

											res = BuildChildAssetNode(MtCmpNodeID, tmpNode);

											if (_viewAssetValuations && IsAssetValuationsLicensed())
											{
												res += AddAssetValuations(MtCmpNodeID, tmpNode);
											}
										}
									}
								}
							}	//for 2
						}	//if has data
					}	//if assetkey
				}
			}

			return res;
		}

		//Calculate the Meter component and register children nodes, such as meters and register
		private Result BuildMeterComponentAndRegisterChildNodes(string ParentNodeId, TreeNodeWeb ParentWeb, bool isMeterComponent)
		{
			// For a meter component or register, adds the meter components whose MasterComponent
			// is this record as component-type nodes; for components it also adds the meters whose
			// MeterComponent is this record. Register types set no meter collection, so
			// isMeterComponent must be false for them, as BuildChildAssetNode passes it.
			Result res = Result.Success;

			bool AllowLoad = true;
			string DisplayName = null;
			string assetKeyCode = null;
			AssetNodeInfo CurNode = null;
			if (ParentNodeId.IndexOf("_") > 0)
			{
				string[] tmpNodeArr = ParentNodeId.Split("_".ToCharArray());
				int tmpLayerNo = int.Parse(tmpNodeArr[2]) + 1;

				AssetNodeInfo tmpNodeInfo = null;
				tmpNodeInfo = FindaNode(tmpNodeArr[0]);

				if (tmpNodeInfo != null)
				{
					string MasterMeterComponentMoniker = "";
					string MeterComponentMoniker = "";
					string childRegAssetTypeId = "";
					string childMeterCompAssetTypeId = "";

					if (tmpNodeArr[0] == AppNumberConstants.SewerMeterComponent.ToString()) //"115")
					{
						MasterMeterComponentMoniker = "Welririx.AssetManagement.Sewer.SewerMeterComponentCollection";
						MeterComponentMoniker = "Welririx.AssetManagement.Sewer.SewerMeterCollection";
						childRegAssetTypeId = AppNumberConstants.SewerMeterComponent.ToString(); //"115";
						childMeterCompAssetTypeId = AppNumberConstants.SewerMeter.ToString(); //"23";
					}
					if (tmpNodeArr[0] == AppNumberConstants.StormMeterComponent.ToString()) //"117")
					{
						MasterMeterComponentMoniker = "Welririx.AssetManagement.Storm.StormMeterComponentCollection";
						MeterComponentMoniker = "Welririx.AssetManagement.Storm.StormMeterCollection";
						childRegAssetTypeId = AppNumberConstants.StormMeterComponent.ToString(); //"117";
						childMeterCompAssetTypeId = AppNumberConstants.StormMeter.ToString(); //"88";
					}
					if (tmpNodeArr[0] == AppNumberConstants.WaterMeterComponent.ToString()) //"119")
					{
						MasterMeterComponentMoniker = "Welririx.AssetManagement.Water.WaterMeterComponentCollection";
						MeterComponentMoniker = "Welririx.AssetManagement.Water.WaterMeterCollection";
						childRegAssetTypeId = AppNumberConstants.WaterMeterComponent.ToString(); //"119";
						childMeterCompAssetTypeId = AppNumberConstants.WaterMeter.ToString(); //"42";
					}
					if (tmpNodeArr[0] == AppNumberConstants.SewerRegisterComponent.ToString()) //"114")
					{
						MasterMeterComponentMoniker = "Welririx.AssetManagement.Sewer.SewerMeterComponentCollection";
						childRegAssetTypeId = AppNumberConstants.SewerMeterComponent.ToString(); //"115";
					}
					if (tmpNodeArr[0] == AppNumberConstants.StormRegisterComponent.ToString()) //"116")
					{
						MasterMeterComponentMoniker = "Welririx.AssetManagement.Storm.StormMeterComponentCollection";
						childRegAssetTypeId = AppNumberConstants.StormMeterComponent.ToString(); //"117";
					}
					if (tmpNodeArr[0] == AppNumberConstants.WaterRegisterComponent.ToString()) //"118")
					{
						MasterMeterComponentMoniker = "Welririx.AssetManagement.Water.WaterMeterComponentCollection";
						childRegAssetTypeId = AppNumberConstants.WaterMeterComponent.ToString(); //"119";
					}

					// Load Master Meter Components
					IComponentCollection co = (IComponentCollection)NewComponent(MasterMeterComponentMoniker, CurrentUser);
					res = co.SetProperty("MasterComponent", tmpNodeArr[1]);
					if (res.IsSuccess)
					{
						res = co.Load();

						if (res.IsSuccess)
						{
							if (res.Code != Result.NoDataFound.Code)
							{
								IComponent tmpObj = null;

								foreach (IComponent curObj in co)
								{
									tmpObj = curObj;
									CurNode = FindaNode(childRegAssetTypeId);
									DisplayName = ((Component)tmpObj).GetProperty("ID").ToString();
									assetKeyCode = ((Component)tmpObj).GetProperty("AssetKey").ToString();

									AllowLoad = true;
									// Children are typed by the component type chosen above, even
									// under a register parent.
									string MtCmpNodeID = CurNode.AssetType + "_" + assetKeyCode + "_" + tmpLayerNo + "_" + ParentKeyId;

									if (m_MaxLayers < tmpLayerNo)
										m_MaxLayers = tmpLayerNo;

									string NodeKeyId = assetKeyCode;

									//Check for circular reference of assets
									if (_TreeNodes.Contains(NodeKeyId))
									{
										object NodeInfoTmp = _TreeNodes[NodeKeyId];
										string parNodeKey = ((AssetNode)NodeInfoTmp).ID;
										string[] tmpKeyArr = parNodeKey.Split("_".ToCharArray());

										if (int.Parse(tmpKeyArr[2]) >= tmpLayerNo)
											AllowLoad = false;
										else
										{
											//check all ancestors, if equals to new "NodeKeyId", skip it (circular reference) or set AllowLoad to false
											string ParentNoTmp = "";
											string[] ParentNoTmpArr = ParentNodeId.Split("_".ToCharArray());
											object parAssetTmp = null;
											while (ParentNoTmpArr[1] != "Assets")
											{
												if (ParentNoTmpArr[1] == NodeKeyId)
												{
													AllowLoad = false;
													break;
												}
												parAssetTmp = _TreeNodes[ParentNoTmpArr[1]];
												ParentNoTmp = ((AssetNode)parAssetTmp).ParentNo;
												ParentNoTmpArr = ParentNoTmp.Split("_".ToCharArray());
											}

											if (AllowLoad)
											{
												string[] DifParentNoTmpArr = parNodeKey.Split("_".ToCharArray());
												if (_TreeNodes.Contains(DifParentNoTmpArr[1]))	//moved to the different parent, change the parent from "Assets" to a new parent
												{
													object parTmp = _TreeNodes[DifParentNoTmpArr[1]];
													string parTmpParentNo = ((AssetNode)parTmp).ParentNo;
													string parTmpFolderId = ((AssetNode)parTmp).FolderID;
													TreeNodeWeb parTmFolderNode = ((AssetNode)parTmp).NodeWeb;
													string parTmpObjId = ((AssetNode)parTmp).ID;
													string[] parTmpObjIdArr = parTmpObjId.Split("_".ToCharArray());

													string[] parTmpParentNoArr = parTmpParentNo.Split("_".ToCharArray());

													string parFolderId = "";
													if (parTmpParentNoArr[1] == "Assets")
														parFolderId = "1";
													else
														parFolderId = parTmpParentNoArr[1];

													if (_FolderNodes.Contains(parTmpObjIdArr[0] + "_" + parFolderId))
													{
														TreeNodeWeb foldWeb = (TreeNodeWeb)_FolderNodes[parTmpObjIdArr[0] + "_" + parFolderId];

														foldWeb.Children.Remove(parTmFolderNode);

														if (foldWeb.Children.Count <= 0 && _TreeNodes.Contains(parTmpParentNoArr[1]))
															res += RemoveEmptyFolder(parTmpParentNoArr, parTmpObjIdArr[0] + "_" + parFolderId, foldWeb);

														res += RemoveFolderNodes(_FolderNodes, NodeKeyId);
														res += RemoveNodes(_TreeNodes, _FolderNodes, NodeKeyId);
													}
												}
											}
										}
									}

									// This loop tests the limit inline instead of calling
									// CheckMaxAssets, so nodes past the limit are skipped without
									// the limit message being added to the result.
									if (AllowLoad && res.IsSuccess && this._TreeNodes.Count - 1 < this.m_maxAssetsInTree)
									{
										if (CurNode.ID != null && CurNode.ID.Length > 0)
										{
											if (!_FolderNodes.Contains(CurNode.AssetType + "_" + tmpNodeArr[1]))
											{
												//Create folder node
												TreeNodeWeb tmpFolder = new TreeNodeWeb(CurNode.ID + "_" + ParentNodeId + "_" + ParentKeyId, CurNode.ID);
												tmpFolder.IconUrl = "none";
												tmpFolder.IsSortedByText = true;//true;
												tmpFolder.IsInitiallyExpanded = false;
												ParentWeb.Children.Add(tmpFolder);

												_FolderNodes.Add(CurNode.AssetType + "_" + tmpNodeArr[1], tmpFolder);
											}
										}

										TreeNodeWeb tmpNode = new TreeNodeWeb(MtCmpNodeID, DisplayName);
										tmpNode.IconUrl = "page";
										tmpNode.IsSortedByText = true;//true;
										tmpNode.MightHaveChildren = false;
										tmpNode.IsInitiallyExpanded = false;

										if (CurNode.DisplyMenu != null)
										{
											ArrayList tmpArr = CurNode.DisplyMenu as ArrayList;
											for (int i = 0; i < tmpArr.Count; i++)
											{
												string menuName = ((AssetMenuInfo)tmpArr[i]).MenuName;
												MenuCommand tmpCmd = new MenuCommand(menuName, "MenuAction");
												tmpCmd.ServerRuleParameter = menuName;
												tmpNode.ContextMenu.Add(tmpCmd);
											}
										}

										AssetNode tmpAssetNode = new AssetNode(MtCmpNodeID, DisplayName, ParentNodeId, tmpNode, CurNode.AssetType + "_" + tmpNodeArr[1]);
										_TreeNodes.Add(NodeKeyId, tmpAssetNode);

										TreeNodeWeb foldNode = (TreeNodeWeb)_FolderNodes[CurNode.AssetType + "_" + tmpNodeArr[1]];
										foldNode.Children.Add(tmpNode);

										if (res.IsSuccess)
										{
											if (m_ViewWorkOrders)
												res += AddWorkOrders(MtCmpNodeID, tmpNode);

											if (res.IsSuccess && m_ViewCosts)
												res += CalculateNodeCosts(tmpNode.NodeId);

											res = BuildChildAssetNode(MtCmpNodeID, tmpNode);

											if (_viewAssetValuations && IsAssetValuationsLicensed())
											{
												res += AddAssetValuations(MtCmpNodeID, tmpNode);
											}
										}
									}
								}	//for each
							}	//no data
						}	//
					}	//if set property

					// Meters attached to this component, added as nodes of the meter type.
					if (isMeterComponent)
					{
						//load meter records
						IComponentCollection co2 = (IComponentCollection)NewComponent(MeterComponentMoniker, CurrentUser);
						// Meters are filtered by MeterComponent equal to this component's key.
						res = co2.SetProperty("MeterComponent", tmpNodeArr[1]);
						if (res.IsSuccess)
						{
							res = co2.Load();

							if (res.IsSuccess)
							{
								if (res.Code != Result.NoDataFound.Code)
								{
									IComponent tmpObj = null;

									foreach (IComponent curObj in co2)
									{
										tmpObj = curObj;
										CurNode = FindaNode(childMeterCompAssetTypeId);
										DisplayName = ((Component)tmpObj).GetProperty("ID").ToString();
										assetKeyCode = ((Component)tmpObj).GetProperty("AssetKey").ToString();

										AllowLoad = true;
										string MtCmpNodeID = CurNode.AssetType + "_" + assetKeyCode + "_" + tmpLayerNo + "_" + ParentKeyId;

										if (m_MaxLayers < tmpLayerNo)
											m_MaxLayers = tmpLayerNo;

										string NodeKeyId = assetKeyCode;

										//Check for circular reference of assets
										if (_TreeNodes.Contains(NodeKeyId))
										{
											object NodeInfoTmp = _TreeNodes[NodeKeyId];
											string parNodeKey = ((AssetNode)NodeInfoTmp).ID;
											string[] tmpKeyArr = parNodeKey.Split("_".ToCharArray());

											if (int.Parse(tmpKeyArr[2]) >= tmpLayerNo)
												AllowLoad = false;
											else
											{
												//check all ancestors, if equals to new "NodeKeyId", skip it (circular reference) or set AllowLoad to false
												string ParentNoTmp = "";
												string[] ParentNoTmpArr = ParentNodeId.Split("_".ToCharArray());
												object parAssetTmp = null;
												while (ParentNoTmpArr[1] != "Assets")
												{
													if (ParentNoTmpArr[1] == NodeKeyId)
													{
														AllowLoad = false;
														break;
													}
													parAssetTmp = _TreeNodes[ParentNoTmpArr[1]];
													ParentNoTmp = ((AssetNode)parAssetTmp).ParentNo;
													ParentNoTmpArr = ParentNoTmp.Split("_".ToCharArray());
												}

												if (AllowLoad)
												{
													string[] DifParentNoTmpArr = parNodeKey.Split("_".ToCharArray());
													if (_TreeNodes.Contains(DifParentNoTmpArr[1]))	//moved to the different parent, change the parent from "Assets" to a new parent
													{
														object parTmp = _TreeNodes[DifParentNoTmpArr[1]];
														string parTmpParentNo = ((AssetNode)parTmp).ParentNo;
														string parTmpFolderId = ((AssetNode)parTmp).FolderID;
														TreeNodeWeb parTmFolderNode = ((AssetNode)parTmp).NodeWeb;
														string parTmpObjId = ((AssetNode)parTmp).ID;
														string[] parTmpObjIdArr = parTmpObjId.Split("_".ToCharArray());

														string[] parTmpParentNoArr = parTmpParentNo.Split("_".ToCharArray());

														string parFolderId = "";
														if (parTmpParentNoArr[1] == "Assets")
															parFolderId = "1";
														else
															parFolderId = parTmpParentNoArr[1];

														if (_FolderNodes.Contains(parTmpObjIdArr[0] + "_" + parFolderId))
														{
															TreeNodeWeb foldWeb = (TreeNodeWeb)_FolderNodes[parTmpObjIdArr[0] + "_" + parFolderId];

															foldWeb.Children.Remove(parTmFolderNode);

															if (foldWeb.Children.Count <= 0 && _TreeNodes.Contains(parTmpParentNoArr[1]))
																res += RemoveEmptyFolder(parTmpParentNoArr, parTmpObjIdArr[0] + "_" + parFolderId, foldWeb);

															res += RemoveFolderNodes(_FolderNodes, NodeKeyId);
															res += RemoveNodes(_TreeNodes, _FolderNodes, NodeKeyId);
														}
													}
												}
											}
										}

										//Count the number of records and show message if too many records are returned
										res += CheckMaxAssets();

										if (AllowLoad && res.IsSuccess)
										{
											if (CurNode.ID != null && CurNode.ID.Length > 0)
											{
												if (!_FolderNodes.Contains(CurNode.AssetType + "_" + tmpNodeArr[1]))
												{
													//Create folder node
													TreeNodeWeb tmpFolder = new TreeNodeWeb(CurNode.ID + "_" + ParentNodeId + "_" + ParentKeyId, CurNode.ID);
													tmpFolder.IconUrl = "none";
													tmpFolder.IsSortedByText = true;//true;
													tmpFolder.IsInitiallyExpanded = false;
													ParentWeb.Children.Add(tmpFolder);

													_FolderNodes.Add(CurNode.AssetType + "_" + tmpNodeArr[1], tmpFolder);
												}
											}

											TreeNodeWeb tmpNode = new TreeNodeWeb(MtCmpNodeID, DisplayName);
											tmpNode.IconUrl = "page";
											tmpNode.IsSortedByText = true;//true;
											tmpNode.MightHaveChildren = false;
											tmpNode.IsInitiallyExpanded = false;

											if (CurNode.DisplyMenu != null)
											{
												ArrayList tmpArr = CurNode.DisplyMenu as ArrayList;
												for (int i = 0; i < tmpArr.Count; i++)
												{
													string menuName = ((AssetMenuInfo)tmpArr[i]).MenuName;
													MenuCommand tmpCmd = new MenuCommand(menuName, "MenuAction");
													tmpCmd.ServerRuleParameter = menuName;
													tmpNode.ContextMenu.Add(tmpCmd);
												}
											}

											AssetNode tmpAssetNode = new AssetNode(MtCmpNodeID, DisplayName, ParentNodeId, tmpNode, CurNode.AssetType + "_" + tmpNodeArr[1]);
											_TreeNodes.Add(NodeKeyId, tmpAssetNode);

											TreeNodeWeb foldNode = (TreeNodeWeb)_FolderNodes[CurNode.AssetType + "_" + tmpNodeArr[1]];
											foldNode.Children.Add(tmpNode);

											if (res.IsSuccess)
											{
												if (m_ViewWorkOrders)
													res += AddWorkOrders(MtCmpNodeID, tmpNode);

												if (res.IsSuccess && m_ViewCosts)
													res += CalculateNodeCosts(tmpNode.NodeId);

												res = BuildChildAssetNode(MtCmpNodeID, tmpNode);

												if (_viewAssetValuations && IsAssetValuationsLicensed())
												{
													res += AddAssetValuations(MtCmpNodeID, tmpNode);
												}
											}
										}
									}	//end for loop
								}	//end has data
							}
						}
					}
				}
			}

			return res;
		}

		#region Costs
		/// <summary>
		/// Totals one asset's charged costs and stores the total in m_htIndCosts under its key. The
		/// query sums TOTCOST from eight cost tables joined to HISTORY by HISTKEY where COMPKEY is
		/// the asset key, one UNION ALL row per table, optionally limited by charge date. The rows
		/// are added up: 120.5 labor plus 30 parts, with the rest contributing 0, gives 150.5.
		/// </summary>
		private Result CalculateNodeCosts(string TreeNodeID)
		{
			Result res = Result.Success;
			DataSet dsCosts = new DataSet();
			double indCost = 0;
			// The tree node ID's second part is the asset key.
			string[] tmpNodeArr = TreeNodeID.Split("_".ToCharArray());
			string Key = tmpNodeArr[1];

			bool enteredCostFrom = false;
			bool enteredCostTo = false;
			DateTime CostFrom = NullDefault.DateTimeDefault;
			DateTime CostTo = NullDefault.DateTimeDefault;

			// Text that is not a date leaves that bound of the range open.
			if (WOCostDateFrom != "")
			{
				enteredCostFrom = DateTime.TryParse(WOCostDateFrom, out CostFrom);
			}
			if (WOCostDateTo != "")
			{
				enteredCostTo = DateTime.TryParse(WOCostDateTo, out CostTo);
			}

			// Each key is computed once per tree build; keys containing F or R are not costed.
			if (!m_htIndCosts.Contains(Key) && Key.IndexOf("F") < 0 && Key.IndexOf("R") < 0)
			{
				// Every branch repeats the same COMPKEY and optional date clauses, so the
				// parameters below serve all eight.
				string sqlVal = "SELECT SUM(LABR.TOTCOST) FROM WORKMANAGEMENT.COSTLABR LABR ";
				sqlVal = sqlVal + "INNER JOIN WORKMANAGEMENT.HISTORY HIST ON LABR.HISTKEY = HIST.HISTKEY ";
				sqlVal = sqlVal + "WHERE (HIST.COMPKEY = @COMPKEY ) ";
				if (enteredCostFrom)
				{
					sqlVal = sqlVal + "AND LABR.CHRGDTTM >= @FROMDATE ";
				}
				if (enteredCostTo)
				{
					sqlVal = sqlVal + "AND LABR.CHRGDTTM <= @TODATE ";
				}
				sqlVal = sqlVal + "UNION ALL ";
				sqlVal = sqlVal + "SELECT SUM(CONT.TOTCOST) FROM WORKMANAGEMENT.COSTCONT CONT ";
				sqlVal = sqlVal + "INNER JOIN WORKMANAGEMENT.HISTORY HIST ON CONT.HISTKEY = HIST.HISTKEY ";
				sqlVal = sqlVal + "WHERE (HIST.COMPKEY = @COMPKEY ) ";
				if (enteredCostFrom)
				{
					sqlVal = sqlVal + "AND CONT.CHRGDTTM >= @FROMDATE ";
				}
				if (enteredCostTo)
				{
					sqlVal = sqlVal + "AND CONT.CHRGDTTM <= @TODATE ";
				}
				sqlVal = sqlVal + "UNION ALL ";
				sqlVal = sqlVal + "SELECT SUM(FEQ.TOTCOST) FROM WORKMANAGEMENT.COSTFEQ FEQ ";
				sqlVal = sqlVal + "INNER JOIN WORKMANAGEMENT.HISTORY HIST ON FEQ.HISTKEY = HIST.HISTKEY ";
				sqlVal = sqlVal + "WHERE (HIST.COMPKEY = @COMPKEY ) ";
				if (enteredCostFrom)
				{
					sqlVal = sqlVal + "AND FEQ.CHRGDTTM >= @FROMDATE ";
				}
				if (enteredCostTo)
				{
					sqlVal = sqlVal + "AND FEQ.CHRGDTTM <= @TODATE ";
				}
				sqlVal = sqlVal + "UNION ALL ";
				sqlVal = sqlVal + "SELECT SUM(PART.TOTCOST) FROM WORKMANAGEMENT.COSTPART PART ";
				sqlVal = sqlVal + "INNER JOIN WORKMANAGEMENT.HISTORY HIST ON PART.HISTKEY = HIST.HISTKEY ";
				sqlVal = sqlVal + "WHERE (HIST.COMPKEY = @COMPKEY ) ";
				if (enteredCostFrom)
				{
					sqlVal = sqlVal + "AND PART.CHRGDTTM >= @FROMDATE ";
				}
				if (enteredCostTo)
				{
					sqlVal = sqlVal + "AND PART.CHRGDTTM <= @TODATE ";
				}
				sqlVal = sqlVal + "UNION ALL ";
				sqlVal = sqlVal + "SELECT SUM(PEQ.TOTCOST) FROM WORKMANAGEMENT.COSTPEQ PEQ ";
				sqlVal = sqlVal + "INNER JOIN WORKMANAGEMENT.HISTORY HIST ON PEQ.HISTKEY = HIST.HISTKEY ";
				sqlVal = sqlVal + "WHERE (HIST.COMPKEY = @COMPKEY ) ";
				if (enteredCostFrom)
				{
					sqlVal = sqlVal + "AND PEQ.CHRGDTTM >= @FROMDATE ";
				}
				if (enteredCostTo)
				{
					sqlVal = sqlVal + "AND PEQ.CHRGDTTM <= @TODATE ";
				}
				sqlVal = sqlVal + "UNION ALL ";
				sqlVal = sqlVal + "SELECT SUM(TOOL.TOTCOST) FROM WORKMANAGEMENT.COSTTOOL TOOL ";
				sqlVal = sqlVal + "INNER JOIN WORKMANAGEMENT.HISTORY HIST ON TOOL.HISTKEY = HIST.HISTKEY ";
				sqlVal = sqlVal + "WHERE (HIST.COMPKEY = @COMPKEY ) ";
				if (enteredCostFrom)
				{
					sqlVal = sqlVal + "AND TOOL.CHRGDTTM >= @FROMDATE ";
				}
				if (enteredCostTo)
				{
					sqlVal = sqlVal + "AND TOOL.CHRGDTTM <= @TODATE ";
				}
				sqlVal = sqlVal + "UNION ALL ";
				sqlVal = sqlVal + "SELECT SUM(VEH.TOTCOST) FROM WORKMANAGEMENT.COSTVEH VEH ";
				sqlVal = sqlVal + "INNER JOIN WORKMANAGEMENT.HISTORY HIST ON VEH.HISTKEY = HIST.HISTKEY ";
				sqlVal = sqlVal + "WHERE (HIST.COMPKEY = @COMPKEY ) ";
				if (enteredCostFrom)
				{
					sqlVal = sqlVal + "AND VEH.CHRGDTTM >= @FROMDATE ";
				}
				if (enteredCostTo)
				{
					sqlVal = sqlVal + "AND VEH.CHRGDTTM <= @TODATE ";
				}
				sqlVal = sqlVal + "UNION ALL ";
				sqlVal = sqlVal + "SELECT SUM(XTRA.TOTCOST) FROM WORKMANAGEMENT.COSTXTRA XTRA ";
				sqlVal = sqlVal + "INNER JOIN WORKMANAGEMENT.HISTORY HIST ON XTRA.HISTKEY = HIST.HISTKEY ";
				sqlVal = sqlVal + "WHERE (HIST.COMPKEY = @COMPKEY ) ";
				if (enteredCostFrom)
				{
					sqlVal = sqlVal + "AND XTRA.CHRGDTTM >= @FROMDATE ";
				}
				if (enteredCostTo)
				{
					sqlVal = sqlVal + "AND XTRA.CHRGDTTM <= @TODATE ";
				}

				// Values go in as parameters. The key is converted to an int for @COMPKEY, and
				// each date parameter is added only when its clause was added.
				DBParameterCollection prm = new DBParameterCollection();

				prm.Add(new DBParameter("@COMPKEY", Converter.CastToInt(Key)));
				if (enteredCostFrom)
				{
					prm.Add(new DBParameter("@FROMDATE", CostFrom));
				}
				if (enteredCostTo)
				{
					prm.Add(new DBParameter("@TODATE", CostTo));
				}

				// Runs on the user's default provider; the first table of dsCosts receives the
				// eight sums.
				res += DataServices.ExecSQL(CurrentUser.UserInfo.UsersDefaultProvider, sqlVal, prm, ref dsCosts);

				if (res.IsSuccess && dsCosts.Tables[0].Rows.Count > 0)
				{
					foreach (DataRow drw in dsCosts.Tables[0].Rows)
					{
						indCost = indCost + Converter.CastToDouble(drw[0]);
					}
				}

				// Stored only on success, so a failed query is tried again for the next node with
				// the same key.
				if (res.IsSuccess)
					m_htIndCosts.Add(Key, indCost);
			}

			return res;
		}

		/// <summary>
		/// Fills m_htAggCosts with each asset's own cost plus all its descendants'. Layers go from
		/// m_MaxLayers down to 1 so children's totals exist before parents read them. If B at layer
		/// 2 costs 40 and its parent A at layer 1 costs 100, layer 2 stores 40 for B and layer 1
		/// stores 140 for A.
		/// </summary>
		private Result CalculateAggregateCosts()
		{
			Result res = Result.Success;

			// The loop starts at the deepest layer reached; with m_MaxLayers at 0 it does not run.
			int Lyr = m_MaxLayers;
			TreeNodeWeb AssetFolderNode = null;
			string NodeKey = "";
			string[] NodeKeyArr;
			double aggrCost = 0;

			for (; Lyr > 0; Lyr--)
			{
				IDictionaryEnumerator Enumerator = _TreeNodes.GetEnumerator();
				while (Enumerator.MoveNext())
				{
					aggrCost = 0;

					if (Enumerator.Key.ToString() != "Assets")
					{
						NodeKey = ((AssetNode)Enumerator.Value).ID;
						NodeKeyArr = NodeKey.Split("_".ToCharArray());
						// Only IDs with more than three parts and this layer count as asset nodes
						// here; floor and room IDs have three parts.
						if (NodeKeyArr.Length > 3 && Converter.CastToInt(NodeKeyArr[2]) == Lyr)
						{
							AssetFolderNode = ((AssetNode)Enumerator.Value).NodeWeb;
							// A leaf's aggregate is its own cost, or 0 when it has none.
							if (AssetFolderNode.Children.Count == 0)
							{
								if (m_htIndCosts.Contains(NodeKeyArr[1]))
								{
									aggrCost = Converter.CastToDouble(this.m_htIndCosts[NodeKeyArr[1]]);
								}
								if (m_htAggCosts.Contains(NodeKeyArr[1]))
								{
									m_htAggCosts.Remove(NodeKeyArr[1]);
									m_htAggCosts.Add(NodeKeyArr[1], aggrCost);
								}
								else
								{
									m_htAggCosts.Add(NodeKeyArr[1], aggrCost);
								}
							}
							else
							{
								// Otherwise the total starts from the node's own cost and adds
								// each folder's children.
								aggrCost = Converter.CastToDouble(this.m_htIndCosts[NodeKeyArr[1]]);

								if (NodeKeyArr[0] != "96") // Not Building
								{
									foreach (TreeNodeWeb FolderNode in AssetFolderNode.Children)
										UpdateAggregateCosts(FolderNode, ref aggrCost);
								}
								else // Building
								{
									// Building children include floors and rooms as well as
									// folders, so their nested folders are walked one or two
									// levels down to reach the actual child assets.
									foreach (TreeNodeWeb FolderNode in AssetFolderNode.Children)
									{
										if (FolderNode.NodeId.Contains("96R") || FolderNode.NodeId.Contains("96F"))	//Room or Floor
										{
											foreach (TreeNodeWeb childFolderNode in FolderNode.Children)
											{
												if (childFolderNode.NodeId.Contains("96R") || childFolderNode.NodeId.Contains("96F"))	//Room or Floor
												{
													foreach (TreeNodeWeb childNode in childFolderNode.Children)//Get Real Child's AggrCost, root has child Folders and grandchild are realchild
													{
														UpdateAggregateCosts(childNode, ref aggrCost);
													}
												}
												else
												{
													UpdateAggregateCosts(childFolderNode, ref aggrCost);
												}
											}
										}
										else
										{
											UpdateAggregateCosts(FolderNode, ref aggrCost);
										}
									}
								}
								// The indexer replaces any earlier aggregate stored for this key.
								m_htAggCosts[NodeKeyArr[1]] = aggrCost;
							}
						}	// if (NodeKeyArr.Length > 3 && Converter.CastToInt(NodeKeyArr[2]) == Lyr)
					}	// if (Enumerator.Key.ToString() != "Assets")
				}	// while matching children nodes
			} // low to high Layers

			return res;
		}

		/// <summary>
		/// Adds to AggCost each child of one folder, looked up by the key part of the child's ID:
		/// its aggregate if already computed, else its own cost, which is then also written to
		/// m_htAggCosts under that key. Children with neither add nothing.
		/// </summary>
		private void UpdateAggregateCosts(TreeNodeWeb FolderNode, ref double AggCost)
		{
			string[] childNodeKey;
			foreach (TreeNodeWeb ChildFolderNode in FolderNode.Children)
			{
				childNodeKey = ChildFolderNode.NodeId.Split("_".ToCharArray());

				// Aggregates are preferred, so a child with descendants adds its whole subtree.
				if (this.m_htAggCosts.Contains(childNodeKey[1]))
				{
					AggCost += Converter.CastToDouble(this.m_htAggCosts[childNodeKey[1]]);
				}
				else if (this.m_htIndCosts.Contains(childNodeKey[1]))
				{
					AggCost += Converter.CastToDouble(this.m_htIndCosts[childNodeKey[1]]);
					this.m_htAggCosts.Add(childNodeKey[1], AggCost);
				}
			}

			return;
		}
		#endregion
        
		//Clear the DefaultRuleExcute button action
		public override Result DefaultClearRule()
		{
			// Resets the search panel: the type dropdown to the null applet, every SearchEdit_
			// control and the location edits to empty, the date ranges and their check boxes, and
			// the Asset component's values.
			Result res = Result.Success;

			ArrayList arr = new ArrayList();

			// The null applet value also makes SetupLocationFields and BuildTreeRoot treat the
			// type as unset.
			res = SetControlValueContaining("ACAssetParam_ddl", "Welririx.AssetManagement.AssetControl_NULLApplet");
			//Search all controls in Child
			IDictionaryEnumerator myEnumerator = VContext.ControlValues.GetEnumerator();
			while (myEnumerator.MoveNext())
			{
				if (myEnumerator.Key.ToString().IndexOf("SearchEdit_") != -1)
				{
					arr.Add(myEnumerator.Key.ToString());
				}
			}
			// Keys were gathered first and are cleared now, so the control dictionary is not
			// written to while it is being enumerated.
			foreach (object eachKey in arr)
			{
				if (((string)eachKey).IndexOf("SearchEdit_") != -1)
				{
					res = SetControlValue((string)eachKey, "");
				}
			}

			// Clear location fields
			SetControlValueContaining("ebArea", "");
			SetControlValueContaining("ebSubArea", "");
			SetControlValueContaining("ebLocation", "");
			SetControlValueContaining("ebDistrict", "");

            // Clear 'Work Order' Search Range
			this.ClearSearchRangeAndCheckBox("SRCompDate", "cbViewWO");

			// Clear 'Cost' Search Range
			this.ClearSearchRangeAndCheckBox("SRCostDate", "cbViewCosts");

            // Clear the valuation search criteria
            if (IsAssetValuationsLicensed())
            {
                this.ClearSearchRangeAndCheckBox("SRAssetValuations", "cbViewValuations");
            }

			// Clearing the bound Asset component empties the location values GetSearchParams
			// reads.
			IAsset cmpnt = (IAsset)CompList.GetByID("Asset");
			if (cmpnt != null)
			{
				res += cmpnt.Clear();
			}

			return res;
		}

		/// <summary>
		/// Clears a Search Range's values and resets the "view" checkbox.
		/// </summary>
		/// <param name="searchRangeId"></param>
		/// <param name="associatedCheckBoxId"></param>
		private void ClearSearchRangeAndCheckBox(string searchRangeId, string associatedCheckBoxId)
		{
			// Each edit box in the range gets a client command setting it empty; the check box is
			// unchecked only when the range control was found.
			SearchRange searchRange = GetControlValue(searchRangeId) as SearchRange;
			if (searchRange != null)
			{
				foreach (object editBox in searchRange.Items)
				{
					if (editBox is EditBox)
					{
						Page.AddCommand(new CmdSetControlValue(((EditBox)editBox).ID, string.Empty));
					}
				}
				SetControlValueContaining(associatedCheckBoxId, "false");
			}
		}

		#region AddressNode-Alone functions

		//Register for address assets tree node
		public Result LoadNodesForProperty(string TreeName, string ParentNodeID, object oAddrKey)
		{
			// Builds a small asset tree for one address under an outside tree's node ParentNodeID:
			// a root plus one node per asset linked to the address, grouped in type folders, with
			// work orders and costs turned off. Address keys of 1 or less produce nothing.
			Result res = Result.Success;

			// The outside node ID becomes the last part of every node ID built here.
			ParentKeyId = ParentNodeID;

			m_ViewWorkOrders = false;
			m_ViewCosts = false;

			//Type convert to string
			int addrKey = Converter.CastToInt(oAddrKey);
			// The address key is converted first, so a non-numeric key gives whatever
			// Converter.CastToInt returns and fails this test unless it is above 1.
			if (addrKey > 1)
			{
				if (MyCheckList == null || MyCheckList.Count <= 0)
				{
					MyCheckList = null;
					res = GetTreeFromXml();	//if MyCheckList got remove, reget a new xml file
				}

				if (res.IsSuccess)
				{
					if (MyCheckList.Count < 0)
					{
						OpenMessageBox("Check Asset Config XML file");
					}
					else
					{
						AssetNodeInfo root = null;
                        root = (AssetNodeInfo)MyCheckList[AppNumberConstants.Assets.ToString()];
						if (root != null)
						{
							CurrentNode = root.AssetType + "_" + root.DisplayId + "_0_"+ParentKeyId;
							string TreeHaschildrenMoniker = root.Moniker;
							TreeNodeWeb tmpNode = new TreeNodeWeb(CurrentNode, root.DisplayName);
							tmpNode.IconUrl = "none";
							tmpNode.IsSortedByText = true;
							tmpNode.IsInitiallyExpanded = false;

							if (root.DisplyMenu != null)
							{
								ArrayList tmpArr = root.DisplyMenu as ArrayList;
								for (int i = 0; i < tmpArr.Count; i++)
								{
									string menuName = ((AssetMenuInfo)tmpArr[i]).MenuName;
									MenuCommand tmpCmd = new MenuCommand(menuName, "MenuAction");
									tmpCmd.ServerRuleParameter = menuName;
									tmpNode.ContextMenu.Add(tmpCmd);
								}
							}

							AssetNode tmpAssetNode = new AssetNode(CurrentNode, root.DisplayName, AppNumberConstants.Assets.ToString(), tmpNode, AppNumberConstants.Assets.ToString()); //"1");
							_TreeNodes.Add("Assets", tmpAssetNode);

							// The collection is filtered by address only, and each entry supplies
							// its asset's type and key.
							IAssetAddressCollection whereAssets = (IAssetAddressCollection)NewComponent("Welririx.AssetManagement.AssetAddressCollection");
							if (whereAssets != null)
							{
								//Get the asset that meet the address relationship under root, only loads numbers and names
								whereAssets.Address = addrKey;
								res = whereAssets.Load();

								AssetNodeInfo NodeEntryTmp = null;
								// Every asset node gets the Assets constant as its layer part, and
								// no child assets are loaded below these nodes.
								string LayerNo = AppNumberConstants.Assets.ToString(); //"1";

								string NodeIdAfter;
								TreeNodeWeb FolderTmpNode;
								string nodeName;
								TreeNodeWeb NodeTmp;
								ArrayList lstTmp;
								int v2;
								string aryTmp;
								MenuCommand mnuTmp;
								AssetNode nodTmp;
								TreeNodeWeb folTmp;
								foreach (IAssetAddress eachAssetEntry in whereAssets)
								{
									int assetTypeKey = eachAssetEntry.AssetType;
									NodeEntryTmp = FindaNode(assetTypeKey.ToString());

									// The entry's type must be a key in MyCheckList, because its
									// ID and menus are read below.
									NodeIdAfter = eachAssetEntry.AssetType + "_" + eachAssetEntry.Asset.AssetKey + "_" + LayerNo + "_" + ParentKeyId;

									int assetKeyInt = eachAssetEntry.Asset.AssetKey;
									string NodeChkKey = assetKeyInt.ToString();
									if (_TreeNodes.Contains(NodeChkKey))
									{
										continue;	//don't add the node twice!
									}

									//Add Folder Node(s) - Needed for Hoverstack Icon display logic
									if (!_FolderNodes.Contains(eachAssetEntry.AssetType + "_" + 1.ToString()))
									{
										// Create folder node
										FolderTmpNode = new TreeNodeWeb(NodeEntryTmp.ID + "_" + CurrentNode + "_" + ParentKeyId, NodeEntryTmp.ID);
										FolderTmpNode.IconUrl = "none";
										FolderTmpNode.IsSortedByText = true;
										FolderTmpNode.IsInitiallyExpanded = false;
										tmpNode.Children.Add(FolderTmpNode);

										_FolderNodes.Add(NodeEntryTmp.AssetType + "_" + 1.ToString(), FolderTmpNode);
									}

									nodeName = "";
									// Roadway entries show their formatted ID with the entry's
									// feet range; other entries show the plain formatted asset ID.
									if (eachAssetEntry.AssetType == AppNumberConstants.Roadway) //100)
									{
										nodeName = eachAssetEntry.Asset.GetFormattedAssetID(eachAssetEntry.FeetFromEntity, eachAssetEntry.FeetToEntity);
									}
									else
									{
										nodeName = eachAssetEntry.Asset.GetFormattedAssetID();
									}

									NodeTmp = new TreeNodeWeb(NodeIdAfter, nodeName);
									NodeTmp.IconUrl = "page";
									NodeTmp.IsSortedByText = true;//true;
									NodeTmp.MightHaveChildren = false;
									NodeTmp.IsInitiallyExpanded = false;

									if (NodeEntryTmp.DisplyMenu != null)
									{
										lstTmp = NodeEntryTmp.DisplyMenu as ArrayList;
										for (v2 = 0; v2 < lstTmp.Count; v2++)
										{
											aryTmp = ((AssetMenuInfo)lstTmp[v2]).MenuName;
											mnuTmp = new MenuCommand(aryTmp, "MenuAction");
											mnuTmp.ServerRuleParameter = aryTmp;
											NodeTmp.ContextMenu.Add(mnuTmp);
										}
									}

									// The parent node ID is the root built here, and the folder
									// key is the type plus "_1".
									nodTmp = new AssetNode(NodeIdAfter, nodeName, CurrentNode, NodeTmp, NodeEntryTmp.AssetType + "_" + 1.ToString());
									_TreeNodes.Add(NodeChkKey, nodTmp);

									folTmp = (TreeNodeWeb)_FolderNodes[NodeEntryTmp.AssetType + "_" + 1.ToString()];
									folTmp.Children.Add(NodeTmp);
								}

								//"Parent" means parent of the treenode beyond current page (portal.aspx?Page=109)
								Page.AddCommand(new CmdAddTreeNode(TreeName, ParentNodeID, tmpNode, false));

								// An empty root is marked as having no more nodes.
								if (tmpNode.Children.Count <= 0)
								{
									Page.AddCommand(new CmdNoMoreTreeNodes(TreeName, CurrentNode));
								}
							}
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Same as GetDetailInfo, but the node ID and target view come from the caller, for trees
		/// built by LoadNodesForProperty.
		/// </summary>
		public Result GetDetailInfoProperty(string node, string ViewName)
		{
			Result res = Result.Success;

			if (node != null && node.Length > 0)
			{
				res = ShowDetailInfo(node, ViewName);
			}
			else
				res = SwapView(ViewName, PagePath + "/AssetBrowser/AssetNoInfo.ascx");

			return res;
		}

		/// <summary>
		/// Same as MenuAction, with the node ID given by the caller.
		/// </summary>
		public Result MenuActionProperty(string node, string menuId)
		{
			Result res = Result.Success;

			res = PerformMenuAction(node, menuId);

			return res;
		}
		#endregion

		/// <summary>
		/// checks whether the Asset valuations are licenses or not.
		/// </summary>
		/// <returns></returns>
        private bool IsAssetValuationsLicensed()
		{
		    // Checked on every call, unlike the cached work-order checks; it asks for an assigned
		    // license, while InjectCreateWorkOrderOption asks for a purchased one.
		    return this.CurrentUser.HasAssignedServerLicense("Asset Valuation");
		}
	}
}
