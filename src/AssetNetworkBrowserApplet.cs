using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Network;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;

// *********************************************
// AssetNetworkBrowserApplet.cs
// Server Code for Represent the applet that handles all network browser opperations
// *********************************************
namespace Welririx.AssetManagement
{
    /// <summary>
    /// Represent the applet that will be responsible for searching for
    /// certain assets and display them in the browser tree
    /// </summary>
    public class AssetNetworkBrowserApplet : VisualApplet
    {
        /// <summary>
        /// Key of the asset the browser opens on. InitView sets it and it is kept in state between
        /// requests.
        /// </summary>
        private int m_OriginalKey = 1;
        private const string _actionButton = "btnAction";
        /// <summary>
        /// Distinct asset type codes of the mains listed so far, in the order first seen. More than
        /// one entry makes the group inspection rules ask the user to pick a type.
        /// </summary>
        private System.Collections.ArrayList m_MainTypes = new System.Collections.ArrayList();    // This arraylist is used to contain the asset type of the main items that are displayed in the trre control.
		private const string _actionMenuItemGPUpstream		= "ActionGPUpstream";
		private const string _actionMenuItemGPDwnstream		= "ActionGPDwnstream";
		private const string _actionMenuItemGIUpstream		= "ActionGIUpstream";
		private const string _actionMenuItemGIDwnstream		= "ActionGIDwnstream";
        /// <summary>
        /// Maps a main's asset key to "D" (found downstream) or "U" (found upstream). The group
        /// project, group inspection and map rules read this tag.
        /// </summary>
        System.Collections.Hashtable m_VisibleMains = new System.Collections.Hashtable();    // Visible Mains are the mains (not spurs) displayed on in the tree.
        /// <summary>
        /// Same key-to-tag shape as m_VisibleMains. A key sits in only one of the two tables,
        /// because MainsShown and MainsHidden move entries between them.
        /// </summary>
        System.Collections.Hashtable m_CollapsedMains = new System.Collections.Hashtable();     // Collapsed Mains are the main items that are collapsed (collapsed mainitems have their spurs hidden...they need to be shown on a map )
        /// <summary>
        /// Maps an asset type code, as a string, to the icon and display name for that type. It is
        /// built once by InitialLoad.
        /// </summary>
        System.Collections.Hashtable m_NodeDetailList;

        public struct ResultCodesApplet
        {
            public static long XMLParseError = -8004001L;
        }

        /// <summary>
        /// Method to store the state of properties and variables. This Method is 
        /// called when the state of the server is beginnin
        /// </summary>
        /// <param name="final"></param>
        protected override void SaveStateSettings(bool final)
        {   
            // These keys must match the ones read in RetrieveStateSettings and cleared in
            // CleanUpStateSettings.
            SaveStateValue("_OriginalKey", m_OriginalKey);
            SaveStateValue("_NodeDetailList", m_NodeDetailList);
            SaveStateValue("_VisibleMains", m_VisibleMains);
            SaveStateValue("_CollapsedMains", m_CollapsedMains);
            SaveStateValue("_MainTypes", m_MainTypes);
            base.SaveStateSettings(final);
        }
        /// <summary>
        /// Method to retrieve the state of properties being save into cache
        /// </summary>
        /// <returns></returns>
        protected override Result RetrieveStateSettings()
        {
            // Each value is cast straight to its saved type, so the types here must match what
            // SaveStateSettings stores.
            m_OriginalKey = (int)GetStateValue("_OriginalKey");
            m_NodeDetailList = (System.Collections.Hashtable)GetStateValue("_NodeDetailList");
            m_VisibleMains = (System.Collections.Hashtable)GetStateValue("_VisibleMains");
            m_CollapsedMains = (System.Collections.Hashtable)GetStateValue("_CollapsedMains");
            m_MainTypes = (System.Collections.ArrayList)GetStateValue("_MainTypes");
            return base.RetrieveStateSettings();
        }

        protected override void CleanUpStateSettings()
        {
            ClearStateValue("_OriginalKey");
            ClearStateValue("_NodeDetailList");
            ClearStateValue("_VisibleMains");
            ClearStateValue("_CollapsedMains");
            ClearStateValue("_MainTypes");
            // _Direction and _AssetList are written by the group inspection rules, not by
            // SaveStateSettings, so they are cleared here as well.
            ClearStateValue("_Direction");
            ClearStateValue("_AssetList");
            base.CleanUpStateSettings();
        }
        /// <summary>
        /// This is the Init method for this specific applet.
        /// </summary>
        /// <param name="key">Originating Key object.</param>
        /// <returns>Result</returns>
        public Result InitView(object key)
        {
            Result result = Result.Success;
            m_OriginalKey = Converter.CastToInt(key);
            // The window opens on AssetNetworkBrowser.aspx, and InitialLoad builds the tree root
            // for that page.
            result = base.OpenWindow(base.PagePath + @"/AssetNetworkBrowser.aspx", 1000, 636);
            return result;
        }
        /// <summary>
        /// Sets up the network browser or the asset type prompt, depending on the page shown.
        /// </summary>
        /// <returns>Result</returns>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;

			if (Page.ViewPage == "AssetNetworkBrowser.aspx")
			{
				// The type table is built only once, so later loads of the page reuse the stored
				// one.
				if (m_NodeDetailList == null || m_NodeDetailList.Count <= 0)
				{
					m_NodeDetailList = new System.Collections.Hashtable();
					IAssetList l_AssetList = (IAssetList)ServerApplication.Resolve<IAssetList>();
					l_AssetList.ListId = "AllAssets";
					IAssetTypeCollection l_AssetTypeCollection = l_AssetList.CreateAssetTypeList();
					System.Collections.Generic.IEnumerable<IAssetType> purchasedAssetTypes = l_AssetTypeCollection.PurchasedAssetTypes;
					foreach (IAssetType l_refAssetType in purchasedAssetTypes)
					{
						// Type code 101 gets no entry in the type table.
						if (l_refAssetType.AssetType != 101)
						{
							NetworkBrowserNode l_Node = new NetworkBrowserNode();
							l_Node.Icon = l_refAssetType.BrowserNode.TreeIcon;
							// The configured-asset icon and system type icons are stored as
							// relative paths, so they get the image path prefix. Other icons are
							// used as stored.
							if (l_refAssetType.BrowserNode.TreeIcon.Equals(@"\AssetManagement\AssetBrowser\20x20_ConfiguredAsset.gif"))
							{
								l_Node.Icon = this.Page.ImagePath + l_refAssetType.BrowserNode.TreeIcon;
							}
							if (l_refAssetType.IsSystemType())
							{
								l_Node.Icon = this.Page.ImagePath + l_refAssetType.BrowserNode.TreeIcon;
							}
							l_Node.AssetType = l_refAssetType.AssetType.ToString();
							l_Node.ID = l_refAssetType.FullDisplayName;
							// Hashtable.Add throws on a duplicate key, so each purchased type must
							// have a distinct code.
							m_NodeDetailList.Add(l_Node.AssetType, l_Node);
						}
					}
				}

				// Setup the Network Browser
				NetworkBrowser l_NetworkBrowser = (NetworkBrowser)FindControl("NetworkBrowser");
				if (l_NetworkBrowser != null)
				{
					// Get the Original Network item.
					IAsset l_Asset = (IAsset)this.NewComponent("Welririx.AssetManagement.Asset");
					if (l_Asset != null)
					{
						l_Asset.AssetKey = m_OriginalKey;
						result = l_Asset.LoadByKey();
						if (result.IsSuccess && !result.IsNoDataFound)
						{
							//Set the Parent Node data.
							NetworkBrowserNode l_Node = (NetworkBrowserNode)m_NodeDetailList[l_Asset.AssetType.AssetType.ToString()];
							l_NetworkBrowser.OriginalNodeId = m_OriginalKey.ToString();
							l_NetworkBrowser.OriginalNodeType = GetNetworkType(l_Asset.AssetType.AssetType);
							l_NetworkBrowser.OriginalNodeIconUrl = l_Node.Icon;
							l_NetworkBrowser.OriginalNodeDisplayText = l_Asset.AssetType.Description + " : " + l_Asset.ID;
							// Assets of the water family hide all four group project and group
							// inspection menu actions.
							if (l_Asset.AssetType.Family.Id == "water")
							{
								// Hide the Group Project and Group Inspection Actions
								result += this.Page.AddCommand(new CmdSetActionButtonCommandsVisibility(_actionButton, true, _actionMenuItemGPUpstream, false));
								result += this.Page.AddCommand(new CmdSetActionButtonCommandsVisibility(_actionButton, true, _actionMenuItemGPDwnstream, false));
								result += this.Page.AddCommand(new CmdSetActionButtonCommandsVisibility(_actionButton, true, _actionMenuItemGIUpstream, false));
								result += this.Page.AddCommand(new CmdSetActionButtonCommandsVisibility(_actionButton, true, _actionMenuItemGIDwnstream, false));
							}
						}
					}
				}
			}
			else if(Page.ViewPage == "CreateGroupInspectionPrompt.aspx")
			{
				RadioButtonArray l_AssetTypes	= (RadioButtonArray)FindControl("rbaAssets");
				if (l_AssetTypes != null)
				{
					IAssetType l_AssetTypeObj = (IAssetType)this.NewComponent("Welririx.AssetManagement.AssetType");
					// One radio choice per main type seen, in the order the types were first
					// found.
					foreach ( int assetType in m_MainTypes)
					{
						l_AssetTypeObj.AssetType = assetType;
						l_AssetTypeObj.LoadByKey();

						RadioChoice l_choice = new RadioChoice();
						l_choice.Value		= assetType.ToString();
						l_choice.DisplayText	= l_AssetTypeObj.Description;
						l_AssetTypes.Choices.Add(l_choice);
					}
					// The first choice is preselected, so the prompt always opens with a value
					// chosen.
					l_AssetTypes.Value = l_AssetTypes.Choices[0].Value;
				}
			}
            return result;
        }

        /// <summary>
        /// Add the next level of the asset network. This rule is called when a node
        /// is expanded. It will get the connections for the selected node.
        /// </summary>
        /// <param name="sNodeId"></param>
        /// <returns></returns>
        public Result OnExpandNodeRule(string sNodeId)
        {
            Result result = Result.Success;
            CmdNetworkViewerPopulate l_cmdNetwork_Populate = new CmdNetworkViewerPopulate("NetworkBrowser", sNodeId);
			// These resource keys give format patterns: {0} is the upstream ID, {1} the downstream
			// ID, and {2} the parallel line number.
			string l_sMainID = "MainID";
			string l_sMainIDPar = "MainIDPar";

			LoadLocalString(ref l_sMainID, l_sMainID);
			LoadLocalString(ref l_sMainIDPar, l_sMainIDPar);
			string l_szTreeDesc = "";

            //Check for downstream nodes
            IAssetCollection l_Assets = (IAssetCollection)this.NewComponent("Welririx.AssetManagement.AssetCollection");
            if (l_Assets != null)
            {
                // Downstream connections are those whose UnitIDAsset is the expanded node. A null
                // ExpireDate limits the query to connections still in service.
                Welririx.Core.Data.DBOperativeCollection l_DownstreamCriteria = new Welririx.Core.Data.DBOperativeCollection();
                string l_szFamilyID = "AssetManagement";
                string l_szFieldAlias = "Asset.UnitIDAsset";
                l_DownstreamCriteria.Add(new Welririx.Core.Data.IDOperativeByCommonID(l_szFamilyID, l_szFieldAlias, Welririx.Core.Data.ComparisonOperator.Equal, sNodeId));
                l_szFieldAlias = "Asset.ExpireDate";
                l_DownstreamCriteria.Add(new Welririx.Core.Data.IDOperativeByCommonID(l_szFamilyID, l_szFieldAlias, Welririx.Core.Data.ComparisonOperator.IsNull, null));
                result = l_Assets.Load(l_DownstreamCriteria);
                foreach (IAsset l_Asset in l_Assets)
                {
                    // The icon comes from the far end's type, UnitID2Asset, because that is the
                    // node being added.
                    NetworkBrowserNode l_Node = (NetworkBrowserNode)m_NodeDetailList[l_Asset.UnitID2Asset.AssetType.AssetType.ToString()];
                    string l_sIcon = l_Node.Icon;
                    Welririx.Core.Network.NetworkType l_ChildType = GetNetworkType(l_Asset.UnitID2Asset.AssetType.AssetType);
                    Welririx.Core.Network.NetworkType l_ParentType = GetNetworkType(l_Asset.AssetType.AssetType);
                    string l_szParentNodeId = l_Asset.UnitID2Asset.AssetKey.ToString();
                    string l_szParentDescription = l_Asset.UnitID2Asset.AssetType.Description + " : " + l_Asset.UnitID2Asset.ID;
					// The parallel pattern is used only when the line number has non-blank text.
					if (l_Asset.ParallelLineNumber.Trim().Length > 0)
                        l_szTreeDesc = string.Format(l_sMainIDPar, l_Asset.UnitIDAsset.ID, l_Asset.UnitID2Asset.ID, l_Asset.ParallelLineNumber);
					else
						l_szTreeDesc = string.Format(l_sMainID, l_Asset.UnitIDAsset.ID, l_Asset.UnitID2Asset.ID);
                    // The last argument is false for downstream entries and true for upstream
                    // ones. The two network types are also passed in swapped positions compared
                    // with the upstream call.
                    l_cmdNetwork_Populate.Items.Add(new NetworkConnection(l_Asset.AssetKey.ToString(), l_szTreeDesc, l_ParentType, l_szParentNodeId, l_szParentDescription, l_ChildType, l_sIcon, false));

                    // Keep track of the list of main assets that have been shown to the user
                    if (m_VisibleMains.Contains(l_Asset.AssetKey) == false)
                    {
                        m_VisibleMains.Add(l_Asset.AssetKey, "D");
                    }
                    if (m_MainTypes.Contains(l_Asset.AssetType.AssetType) == false)
                    {
                        m_MainTypes.Add(l_Asset.AssetType.AssetType);
                    }
                }
            }

            //Check for upstream nodes
            l_Assets.Clear(); 
            {
                if (l_Assets != null)
                {
                    Welririx.Core.Data.DBOperativeCollection l_UpstreamCriteria = new Welririx.Core.Data.DBOperativeCollection();
                    string l_szFamilyID = "AssetManagement";
                    // Upstream connections are those whose UnitID2Asset is the expanded node.
                    string l_szFieldAlias = "Asset.UnitID2Asset";
                    l_UpstreamCriteria.Add(new Welririx.Core.Data.IDOperativeByCommonID(l_szFamilyID, l_szFieldAlias, Welririx.Core.Data.ComparisonOperator.Equal, sNodeId));
                    l_szFieldAlias = "Asset.ExpireDate";
                    l_UpstreamCriteria.Add(new Welririx.Core.Data.IDOperativeByCommonID(l_szFamilyID, l_szFieldAlias, Welririx.Core.Data.ComparisonOperator.IsNull, null));
                    result = l_Assets.Load(l_UpstreamCriteria);
                    foreach (IAsset l_Asset in l_Assets)
                    {
                        // The icon comes from UnitIDAsset here, the upstream end.
                        NetworkBrowserNode l_Node = (NetworkBrowserNode)m_NodeDetailList[l_Asset.UnitIDAsset.AssetType.AssetType.ToString()];
                        string l_sIcon = l_Node.Icon;
                        Welririx.Core.Network.NetworkType l_ParentType = GetNetworkType(l_Asset.UnitIDAsset.AssetType.AssetType);
                        Welririx.Core.Network.NetworkType l_ChildType = GetNetworkType(l_Asset.AssetType.AssetType);
                        string l_szParentNodeId = l_Asset.UnitIDAsset.AssetKey.ToString();
                        string l_szParentDescription = l_Asset.UnitIDAsset.AssetType.Description + " : " + l_Asset.UnitIDAsset.ID;
						if (l_Asset.ParallelLineNumber.Trim().Length > 0)
							l_szTreeDesc = string.Format(l_sMainIDPar, l_Asset.UnitIDAsset.ID, l_Asset.UnitID2Asset.ID, l_Asset.ParallelLineNumber);
						else
							l_szTreeDesc = string.Format(l_sMainID, l_Asset.UnitIDAsset.ID, l_Asset.UnitID2Asset.ID);
                        l_cmdNetwork_Populate.Items.Add(new NetworkConnection(l_Asset.AssetKey.ToString(), l_szTreeDesc, l_ChildType, l_szParentNodeId, l_szParentDescription, l_ParentType, l_sIcon, true));

                        // Keep track of the list of main assets that have been shown to the user
                        if (m_VisibleMains.Contains(l_Asset.AssetKey) == false)
                        {
                            m_VisibleMains.Add(l_Asset.AssetKey, "U");
                        }
                        if (m_MainTypes.Contains(l_Asset.AssetType.AssetType) == false)
                        {
                            m_MainTypes.Add(l_Asset.AssetType.AssetType);
                        }
                    }
                }

                // Both directions go to the client in one populate command for the expanded node.
                result = this.Page.AddCommand(l_cmdNetwork_Populate);
                return result;
            }
        }

        /// <summary>
        /// Receives the request to zoom. It will open the main view for the
        /// selected asset.
        /// </summary>
        /// <param name="sNodeId">Asset that should be opened.</param>
        /// <returns>Result.</returns>
        public Result OnZoomAssetRule(string sNodeId)
        {
            Result result = Result.Success;
            int l_iNodeId = Converter.CastToInt(sNodeId);
            result = OpenApplet(@"Welririx.AssetManagement.AssetInfoViewerApplet",
                l_iNodeId);
            return result;
        }

        /// <summary>
        /// Receives the request to zoom. It will open the main view for the
        /// selected asset.
        /// </summary>
        /// <param name="sNodeId">Asset that should be opened.</param>
        /// <returns>Result.</returns>
        public Result OnZoomMainRule(string sNodeId)
        {
            Result result = Result.Success;
            int l_iNodeId = Converter.CastToInt(sNodeId);
            result = OpenApplet(@"Welririx.AssetManagement.AssetInfoViewerApplet",
                l_iNodeId);
            return result;
        }

        /// <summary>
        /// Gets the network type based on the moniker on the Asset.
        /// </summary>
        /// <param name="AssetType">The asset type code whose moniker gives the network - Sewer, Water, Storm, etc.</param>
        /// <returns>The network type.</returns>
        private NetworkType GetNetworkType(int AssetType)
        {
            NetworkType l_network = new NetworkType();
            string moniker = BaseClassUtil.GetAssetMonikerFromTypeCode(AssetType);
            moniker = moniker.Replace(@"Welririx.AssetManagement.", "");
            // The stripped moniker must still contain a dot, or Substring receives a length of -1
            // and throws.
            moniker = moniker.Substring(0, moniker.IndexOf("."));
            switch (moniker)
            {
                case "Sewer":
                    l_network = NetworkType.WasteWater;
                    break;
                case "Storm":
                    l_network = NetworkType.StormWater;
                    break;
                case "IndWaste":
                    l_network = NetworkType.IndWasteWater;
                    break;
                case "Water":
                    l_network = NetworkType.WaterDistribution;
                    break;
            }
            return l_network;
        }

        /// <summary>
        /// Takes a list of mains the client has expanded again and moves them from collapsed back
        /// to visible, keeping their D or U tag.
        /// </summary>
        public Result MainsShown(string sMains)
        {
            string[] l_holder = NetworkUtilities.UnescapeMainsList(sMains);
            foreach (string s in l_holder)
            {
                int l_intholder = Converter.CastToInt(s);
                string l_sValue = "";
                if (m_CollapsedMains.Contains(l_intholder) == true)
                {
                    l_sValue = m_CollapsedMains[l_intholder].ToString();
                    m_CollapsedMains.Remove(l_intholder);
                    // The entry is added only if the key is absent, since Hashtable.Add throws on
                    // a duplicate key.
                    if (m_VisibleMains.Contains(l_intholder) == false)
                    {
                        m_VisibleMains.Add(l_intholder, l_sValue);
                    }
                }
            }
            return Result.Success;
        }

        /// <summary>
        /// The reverse of MainsShown: mains the client collapsed leave the visible table with their
        /// tag.
        /// </summary>
        public Result MainsHidden(string sMains)
        {
            string[] l_holder = NetworkUtilities.UnescapeMainsList(sMains);
            foreach (string s in l_holder)
            {
                int l_intholder = Converter.CastToInt(s);
                string l_sValue = "";
                if (m_VisibleMains.Contains(l_intholder) == true)
                {
                    l_sValue = m_VisibleMains[l_intholder].ToString();
                    m_VisibleMains.Remove(l_intholder);
                    if (m_CollapsedMains.Contains(l_intholder) == false)
                    {
                        m_CollapsedMains.Add(l_intholder, l_sValue);
                    }
                }
            }
            return Result.Success;
        }

        /// <summary>
        /// This rule opens up the map window a list of main tyoe assets that need to be
        /// diplayed on the map.
        /// </summary>
        /// <param name="p_sMapID">The ID of the map that need to be opened.</param>
        /// <returns></returns>
        public Result OpenMapWindow(string p_sMapID)
        {
            // Only visible mains are sent to the map. Collapsed ones are left out.
            Result result = Result.Success;
            System.Collections.ArrayList l_VisibleMains = new System.Collections.ArrayList();
            System.Collections.IDictionaryEnumerator l_Enum = m_VisibleMains.GetEnumerator();
            while (l_Enum.MoveNext())
            {
                DirectMapDrawerCallItem l_Item = new DirectMapDrawerCallItem();
                l_Item.Key = l_Enum.Key;
                l_Item.Moniker = "Welririx.AssetManagement.Asset";
                l_VisibleMains.Add(l_Item);
            }
            result += CallChildApplet("Welririx.GIS.MainMapApplet", null, p_sMapID, l_VisibleMains);
            return result;
        }

        /// <summary>
        /// Open the Group Project Creator applet and pass the main items to be 
        /// included in the group project and direction. This is for both up and 
        /// down stream Group Projects.
        /// </summary>
        /// <returns>Result.</returns>
		public Result RuleGPForAll()
		{
			Result result = Result.Success;

			// Now open the Group Project Creator applet
			System.Collections.ArrayList l_lsMains = new System.Collections.ArrayList();
			// All visible mains are included, whatever their direction tag.
			System.Collections.IDictionaryEnumerator l_Enum = m_VisibleMains.GetEnumerator();
			while (l_Enum.MoveNext())
			{
				l_lsMains.Add(l_Enum.Key);
			}
			result += CallChildApplet("Welririx.WorkManagement.GroupProjectCreatorApplet", null, l_lsMains);

			return result;
		}

		/// <summary>
		/// Open the Group Project Creator applet and pass the main items to be 
		/// included in the group project and direction. This is for Downstream
		/// Group projects.
		/// </summary>
		/// <returns>Result.</returns>
		public Result RuleGPForDS()
		{
			Result result = Result.Success;

			// Now open the Group Project Creator applet
			System.Collections.ArrayList l_lsMains = new System.Collections.ArrayList();
			System.Collections.IDictionaryEnumerator l_Enum = m_VisibleMains.GetEnumerator();
			while (l_Enum.MoveNext())
			{
				// Only mains tagged "D" during expansion are passed on.
				if (l_Enum.Value.ToString() == "D")
					l_lsMains.Add(l_Enum.Key);
			}
			result += CallChildApplet("Welririx.WorkManagement.GroupProjectCreatorApplet", null, l_lsMains);

			return result;
		}

		/// <summary>
		/// Open the Group Project Creator applet and pass the main items to be 
		/// included in the group project and direction. This is for Upstream
		/// Group projects.
		/// </summary>
		/// <returns>Result.</returns>
		public Result RuleGPForUS()
		{
			Result result = Result.Success;

			// Now open the Group Project Creator applet
			System.Collections.ArrayList l_lsMains = new System.Collections.ArrayList();
			System.Collections.IDictionaryEnumerator l_Enum = m_VisibleMains.GetEnumerator();
			while (l_Enum.MoveNext())
			{
				// Only mains tagged "U" are passed on.
				if (l_Enum.Value.ToString() == "U")
					l_lsMains.Add(l_Enum.Key);
			}
			result += CallChildApplet("Welririx.WorkManagement.GroupProjectCreatorApplet", null, l_lsMains);

			return result;
		}

        /// <summary>
        /// Open the Group Inspection applet and pass the main items to be included
        /// in the group inspection to be created. Upstream and Downstream
        /// </summary>
        /// <returns>Result.</returns>
		public Result RuleInspForAll()
		{
			Result result = Result.Success;
			System.Collections.ArrayList l_lsMains = new System.Collections.ArrayList();
			// With more than one main type, the user picks a type in a modal prompt. The direction
			// is saved for RuleSelectAssetType, which runs after the prompt.
			if(m_MainTypes.Count>1)
			{
                this.SaveStateValue("_Direction","All");
				string l_sTitle = "SelectAssetTitle";
				LoadLocalString(ref l_sTitle, l_sTitle);
				OpenModalWindow(this.PagePath + @"/CreateGroupInspectionPrompt.aspx", 400, 336, l_sTitle);
			}
			else if (m_MainTypes.Count > 0)
			{
				// Now open the Group Inspection Creator applet
				System.Collections.IDictionaryEnumerator l_Enum = m_VisibleMains.GetEnumerator();
				while (l_Enum.MoveNext())
				{
					l_lsMains.Add(l_Enum.Key);
				}
				// With a single main type, that type and all visible mains go straight to the
				// inspection creator.
				result += CallChildApplet("Welririx.AssetManagement.CreateGroupInspectionApplet", null, (int)m_MainTypes[0], l_lsMains);
			}

            return result;
        }

        /// <summary>
        /// Open the Group Inspection applet and pass the main items to be included
        /// in the group inspection to be created. Upstream Only.
        /// </summary>
        /// <returns>Result.</returns>
        public Result RuleInspForUS()
        {
            Result result = Result.Success;
            System.Collections.ArrayList l_lsMains = new System.Collections.ArrayList();
            if(m_MainTypes.Count>1)
            {
                // "Up" is matched against the "U" tag in RuleSelectAssetType.
                this.SaveStateValue("_Direction","Up");
                string l_sTitle = "SelectAssetTitle";
                LoadLocalString(ref l_sTitle, l_sTitle);
                OpenModalWindow(this.PagePath + @"/CreateGroupInspectionPrompt.aspx", 400, 336, l_sTitle);
            }
            else if (m_MainTypes.Count > 0)
            {
            // Now open the Group Inspection Creator applet
            System.Collections.IDictionaryEnumerator l_Enum = m_VisibleMains.GetEnumerator();
            while (l_Enum.MoveNext())
            {
                if (l_Enum.Value.ToString() == "U")
                    l_lsMains.Add(l_Enum.Key);
            }
            result += CallChildApplet("Welririx.AssetManagement.CreateGroupInspectionApplet", null, (int)m_MainTypes[0], l_lsMains); 
            }

            return result;
        }

        /// <summary>
        /// Open the Group Inspection applet and pass the main items to be included
        /// in the group inspection to be created. Downstream Only.
        /// </summary>
        /// <returns>Result.</returns>
        public Result RuleInspForDS()
        {
            Result result = Result.Success;
            System.Collections.ArrayList l_lsMains = new System.Collections.ArrayList();
            if(m_MainTypes.Count>1)
            {
                // "Down" is matched against the "D" tag in RuleSelectAssetType.
                this.SaveStateValue("_Direction","Down");
                string l_sTitle = "SelectAssetTitle";
                LoadLocalString(ref l_sTitle, l_sTitle);
                OpenModalWindow(this.PagePath + @"/CreateGroupInspectionPrompt.aspx", 400, 336, l_sTitle);
            }
            else if (m_MainTypes.Count > 0)
            {
				// Now open the Group Inspection Creator applet
				System.Collections.IDictionaryEnumerator l_Enum = m_VisibleMains.GetEnumerator();
				while (l_Enum.MoveNext())
				{
					if (l_Enum.Value.ToString() == "D")
						l_lsMains.Add(l_Enum.Key);
				}
				result += CallChildApplet("Welririx.AssetManagement.CreateGroupInspectionApplet", null, (int)m_MainTypes[0], l_lsMains);
			}

            return result;
        }

		public Result RuleSelectAssetType()
		{
			Result result = Result.Success;
			Result l_SelectResult = Result.Success;
			System.Collections.ArrayList l_lsMains = new System.Collections.ArrayList();
			// Reads the direction saved by RuleInspForAll, RuleInspForUS or RuleInspForDS, as
			// "All", "Up" or "Down".
			string l_sDirection = GetStateValue("_Direction").ToString();

			string l_nAssetTypeVal = GetControlValue("rbaAssets").ToString();
			//Check to make sure that the user selected a valid option
			if(l_nAssetTypeVal != "")
			{
				//build a list of mains that match the selected asset type
				IAsset l_Asset = (IAsset)this.NewComponent("Welririx.AssetManagement.Asset");
				System.Collections.IDictionaryEnumerator l_Enum = m_VisibleMains.GetEnumerator();
				while (l_Enum.MoveNext())
				{
					// The direction filter is applied first. Each remaining main is then loaded to
					// compare its asset type with the chosen one.
					if ((l_sDirection=="Down" && l_Enum.Value.ToString()=="D") || (l_sDirection=="Up" && l_Enum.Value.ToString()=="U") || (l_sDirection=="All"))
					{
						// The single asset component is reused for every key, so it is cleared
						// before each load.
						l_Asset.Clear();
						l_Asset.AssetKey = Converter.CastToInt(l_Enum.Key);
						l_SelectResult += l_Asset.LoadByKey();
						if( l_SelectResult.IsSuccess && !l_SelectResult.IsNoDataFound )
						{
							if( l_Asset.AssetType.AssetType == Converter.CastToInt(l_nAssetTypeVal))
								l_lsMains.Add(l_Enum.Key);
						}
					}
				}

				if( result.IsSuccess )
				{
					// The list goes into state because OpenGroupInspectionCreate runs on a later
					// call, after the modal view closes.
					this.SaveStateValue("_AssetList", l_lsMains);
					
					// Closing the prompt names OpenGroupInspectionCreate and passes the chosen
					// type code to it.
					CloseModalView("OpenGroupInspectionCreate", Converter.CastToInt(l_nAssetTypeVal));
				}
			}
			return result;
		}

		public Result OpenGroupInspectionCreate(int AssetTypeVal)
		{
			Result result = Result.Success;
			// Reads the list saved by RuleSelectAssetType for this selection.
			System.Collections.ArrayList l_lsMains = (System.Collections.ArrayList)this.GetStateValue("_AssetList");
			result += CallChildApplet("Welririx.AssetManagement.CreateGroupInspectionApplet", null, AssetTypeVal, l_lsMains);
			return result;
		}

		public Result RuleCancelAssetType()
		{
			Result result = Result.Success;
			// Closes the prompt without starting a group inspection.
			result = CloseModalView(false);

			return result;
		}
    }
}
