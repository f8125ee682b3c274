/*
 * Drives a multi-page wizard that creates one asset. The wizard's component lives in the applet's
 * component list under the ID given by m_ASSET, which subclasses supply along with the create and
 * add page URLs. An InitView overload opens the create page, and InitialLoad binds that page's
 * grids under the asset ID and adds the detail-page extensions that apply to this asset type.
 * Popup child applets edit the asset's collections and call back to refresh their grids. The asset
 * code, type, parent flag, associated-asset keys, UOM XML and next contact and fuel-usage keys
 * survive postbacks through the Save, Retrieve and CleanUp state methods, which must use the same
 * keys.
 */
using System;
using System.Xml;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Attachments;
using Welririx.Core.Prefs;

using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Welririx.Inventory;
using Welririx.Property;
using Welririx.Property.Setup;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Shared base for asset-creation applets; a subclass overrides m_ASSET, CreatePageURL and
    /// AddPageURL, which all return empty strings here, to point the wizard at its own component
    /// and pages.
    /// </summary>
    public class AssetManagementApplet : ChildVisualApplet
    {
        #region Internal Member Declarations

        /// <summary>
        /// Appended to ServerApplication.Path by LoadUOMXMLDocument, so it needs the leading slash.
        /// </summary>
        protected const string CONFIGFILENAME = "/AssetManagement.config";

        /// <summary>
        /// State keys: each must match in SaveStateSettings, RetrieveStateSettings and
        /// CleanUpStateSettings, or a value is lost or left behind between requests.
        /// </summary>
        private const string m_ASSETTYPE = "_AssetType";
        private const string m_ASSETCODE = "_AssetCode";
        private const string m_CREATEPAGE = "_CreatePage";
        private const string m_ADDPAGE = "_AddPage";
        private const string m_ISPARENT = "_IsParent";
        private const string m_ASSOCLIST = "_AssocList";
        private const string m_UOMCONFIG = "_UOMConfig";
        private const string m_CONTACTKEY = "_ContactKey";
        private const string m_FUELUSAGEKEY = "_FuelUsageKey";

        /// <summary>
        /// Compared with nActionFlag in GetGridCellData: this value reads the grid's added rows,
        /// and any other value reads its updated rows.
        /// </summary>
        public const int m_nActionAdd = 1;
        public const int m_nActionUpd = 2;

        /// <summary>
        /// Below 1 until InitialLoad first runs; InitialLoad uses this to tell a new wizard from a
        /// return visit.
        /// </summary>
        protected int m_AssetCode;
        /// <summary>
        /// Name of the asset type's key property, or empty when the asset is not a parent;
        /// UpdateAssocAssets builds a property path from it.
        /// </summary>
        protected string m_AssetType;
        protected bool m_IsParent;
        /// <summary>
        /// Units-of-measure config kept as an XML string so it can go into state;
        /// LoadUOMDropDownBox parses it again each time it is used.
        /// </summary>
        protected string m_UOMConfig;
        /// <summary>
        /// Next key handed to the contact child applet for a new contact; InitialLoad starts it at
        /// 2 and OnContactLoadGrid advances it.
        /// </summary>
        protected int m_ContactKey;
        /// <summary>
        /// Next key for a new fuel-usage row, started at 2 by InitialLoad and advanced by
        /// OnFuelUsageLoadGrid.
        /// </summary>
        protected int m_FuelUsageKey;
        /// <summary>
        /// Keys of the assets picked for association, held as boxed ints with no duplicates;
        /// RefreshAssetGrid shows them, and UpdateAssocAssets links them to the saved asset.
        /// </summary>
        protected ArrayList m_AssocAssetList = new ArrayList();

        /// <summary>
        /// Set by the InitView overloads and saved to state with the window flags below.
        /// </summary>
        protected bool IsNewWindow = false;
        public bool _IsModalWindow = false;

        /// <summary>
        /// Component-list ID of the asset being built; every collection property and grid binding
        /// below uses it as its root.
        /// </summary>
        protected virtual string m_ASSET
        {
            get { return ""; }
        }

        #endregion

        #region Public Properties

        public virtual string CreatePageURL
        {
            get { return ""; }
        }

        public virtual string AddPageURL
        {
            get { return ""; }
        }

        /// <summary>
        /// Like the other collection properties, reads a property path from the wizard's component;
        /// if m_ASSET names no component, oAsset is null and the call throws.
        /// </summary>
        public virtual object PerfIndCollection
        {
            get
            {
                IComponent oAsset = base.CompList.GetByID(m_ASSET);
                return oAsset.GetProperty("Asset.PerformanceIndicators");
            }
        }

        public object WarrantyCollection
        {
            get
            {
                IComponent oAsset = base.CompList.GetByID(m_ASSET);
                return oAsset.GetProperty("Asset.Warranties");
            }
        }

        public object ContactCollection
        {
            get
            {
                IComponent oAsset = base.CompList.GetByID(m_ASSET);
                return oAsset.GetProperty("Asset.AssetContacts");
            }
        }

		public object FuelUsageCollection
		{
			get
			{
				IComponent oAsset = base.CompList.GetByID(m_ASSET);
				return oAsset.GetProperty("Asset.FuelUsages");
			}
		}

		public object AssetTiresCollection
		{
			get
			{
				IComponent oAsset = base.CompList.GetByID(m_ASSET);
				return oAsset.GetProperty("Asset.AssetTires");
			}
		}

        public object LightLuminairCollection
        {
            get
            {
                IComponent oAsset = base.CompList.GetByID(m_ASSET);
                return oAsset.GetProperty("Asset.LightLuminairs");
            }
        }

        public object LightBracketCollection
        {
            get
            {
                IComponent oAsset = base.CompList.GetByID(m_ASSET);
                return oAsset.GetProperty("Asset.LightBrackets");
            }
        }
        #endregion 

        #region State Settings

        /// <summary>
        /// Reads back what SaveStateSettings stored, casting each value to the type it was saved
        /// as.
        /// </summary>
        protected override Result RetrieveStateSettings()
        {
            //get base state settings
            Result result = base.RetrieveStateSettings();
            //get the associated asset list
            m_AssocAssetList = (ArrayList) GetStateValue(m_ASSOCLIST);
            //get the asset code
            m_AssetCode = (int)GetStateValue(m_ASSETCODE);
            //get the asset type
            m_AssetType = (string)GetStateValue(m_ASSETTYPE);
            //get if the asset is parent
            m_IsParent = (bool)GetStateValue(m_ISPARENT);
			//get the uom config document
			m_UOMConfig = (string) GetStateValue(m_UOMCONFIG);
            //get the contact key
            m_ContactKey = (int)GetStateValue(m_CONTACTKEY);
            //get the fuel usage key
            m_FuelUsageKey = (int)GetStateValue(m_FUELUSAGEKEY);
            // These two use literal keys rather than the constants above; SaveStateSettings and
            // CleanUpStateSettings use the same literals.
            IsNewWindow = (bool)GetStateValue("IsNewWindow");
            _IsModalWindow = (bool)GetStateValue("IsModalWindow");
            return result;

        }

        /// <summary>
        /// The final flag is only passed to the base class; every field is saved either way.
        /// </summary>
        protected override void SaveStateSettings(bool final)
        {
            //save base
            base.SaveStateSettings(final);
            //save the associated asset list
            SaveStateValue(m_ASSOCLIST, m_AssocAssetList);
            //save the asset code
            SaveStateValue(m_ASSETCODE, this.m_AssetCode);
            //save the asset type
            SaveStateValue(m_ASSETTYPE, this.m_AssetType);
            //save if the asset is parent
            SaveStateValue(m_ISPARENT, this.m_IsParent);
			//save the uom config document
			SaveStateValue(m_UOMCONFIG, this.m_UOMConfig);
            //save the contact key count
            SaveStateValue(m_CONTACTKEY, this.m_ContactKey);
            //save the fuel usage key count
            SaveStateValue(m_FUELUSAGEKEY, this.m_FuelUsageKey);
            SaveStateValue("IsNewWindow", IsNewWindow);
            SaveStateValue("IsModalWindow", _IsModalWindow);
        }

        /// <summary>
        /// Clears every key SaveStateSettings writes so a finished wizard leaves nothing in state.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            //clear out the base state settings
            base.CleanUpStateSettings();
            //clear out the associated asset list
            ClearStateValue(m_ASSOCLIST);
            //clear out the asset code
            ClearStateValue(m_ASSETCODE);
            //clear out the asset type
            ClearStateValue(m_ASSETTYPE);
            //clear out if parent
            ClearStateValue(m_ISPARENT);
			//clear out UOM config
			ClearStateValue(m_UOMCONFIG);
            //clear out the contact key
            ClearStateValue(m_CONTACTKEY);
            //clear out the fuel usage key
            ClearStateValue(m_FUELUSAGEKEY);
            ClearStateValue("IsNewWindow");
            ClearStateValue("IsModalWindow");
        }

        #endregion

        #region Public Event Handlers

        /// <summary>
        /// Same-window entry: loads the UOM config, turns off batch saving and auto-load on the
        /// asset so the new record is not treated as dirty or reloaded, then switches to the create
        /// page only if the config loaded.
        /// </summary>
        public override Result InitView()
        {
            Result res = LoadUOMXMLDocument();
            this.IsNewWindow = false;
            this._IsModalWindow = false;
            // Turn off dirty flag
            IBaseAsset oBaseAsset = (IBaseAsset)base.CompList.GetByID(this.m_ASSET);
            if (oBaseAsset != null)
            {
                // Adds the Ignore bit with |= so the other batch flags already set are kept.
                oBaseAsset.Asset.BatchFlags |= ComponentBatchFlags.Ignore;
                oBaseAsset.Asset.AutoLoad = false;
            }
            if (res.IsSuccess)
            {
                //set the view for the wizard to open.
                res = SetViewPage(CreatePageURL);
            }
            return res;

        }

        /// <summary>
        /// New-window entry; no window opens if the config fails to load or the component is
        /// missing, and the failed or success result is returned as is.
        /// </summary>
        public Result InitView(bool openAsModal)
        {
            Result res = LoadUOMXMLDocument();
            if (res.IsSuccess)
            {
                this.IsNewWindow = true; 
                // Turn off dirty flag
                IBaseAsset oBaseAsset = (IBaseAsset) base.CompList.GetByID(this.m_ASSET);
                if (oBaseAsset != null)
                {
                    oBaseAsset.Asset.BatchFlags |= ComponentBatchFlags.Ignore;
                    oBaseAsset.Asset.AutoLoad = false;

                    if (openAsModal)
                    {
                        _IsModalWindow = true;
                        // Modal and normal windows share the same 1000 by 636 size; only the modal
                        // one gets the localized "CreateAsset" title.
                        res = base.OpenModalWindow(CreatePageURL, 1000, 636, base.LoadLocalString("CreateAsset"));                        
                    }
                    else
                    {
                        _IsModalWindow = false;
                        //set the view for the wizard to open.
                        res = base.OpenWindow(CreatePageURL, 1000, 636);                        
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Duplicate entry: copies oDupComp into the wizard's component and oDupAssetComp into its
        /// Asset, then clears identity fields so the copy saves as a new record.
        /// </summary>
        public virtual Result InitView(IComponent oDupComp, IComponent oDupAssetComp)
        {
            Result res = LoadUOMXMLDocument();

            UserPreferences oPrefs = base.CurrentUser.Preferences;
            // The user's new-window preference decides IsNewWindow here, unlike the other InitView
            // overloads, which set it outright.
            this.IsNewWindow = oPrefs.OpenNewWindows;
            this._IsModalWindow = false;

            IComponent oParent = (IComponent) base.CompList.GetByID(this.m_ASSET);
            if (oParent != null)
            {
                oParent.AutoLoad = false;
                res = oParent.CopyFrom(oDupComp, false, false);

                IAsset oNewAsset = (IAsset) oParent.GetProperty("Asset");
                IAsset oSrcAsset = (IAsset) oDupComp.GetProperty("Asset");
                if (oNewAsset != null && oSrcAsset != null)
                {
                    oNewAsset.AutoLoad = false;
                    oNewAsset.CopyFrom(oDupAssetComp, false, false);
                    // ID and ID2 get the framework's null default and the line number a single
                    // space, so none of the copy's identifying values match the source.
                    oNewAsset.ID = Welririx.Core.Business.NullDefault.StringDefault;
                    oNewAsset.ID2 = Welririx.Core.Business.NullDefault.StringDefault;
                    oNewAsset.ParallelLineNumber = " ";
                    // Every asset key on the copy and its unit IDs is reset to 1, and the unit ID
                    // types to 1, so no link to the source record's keys remains.
                    oNewAsset.AssetKey = 1;
                    oNewAsset.UnitIDAsset.AssetKey = 1;
                    oNewAsset.UnitID2Asset.AssetKey = 1;
                    oNewAsset.UnitIDType.AssetType = 1;
                    oNewAsset.UnitID2Type.AssetType = 1;
                    // The child collections are rebuilt from oSrcAsset, the Asset of oDupComp, not
                    // from oDupAssetComp.
                    res += DuplicateCollections(oNewAsset, oSrcAsset);
                }

                //set the view for the wizard to open.
                res += base.OpenWindow(CreatePageURL);
            }

            return res;
        }

        /// <summary>
        /// Rebuilds each child collection of the source on the destination from fresh components,
        /// adding each step's Result into res. Warranties, contacts, performance indicators and
        /// safety messages get new keys numbered 1 upward per collection; for example, three source
        /// warranties become keys 1, 2 and 3.
        /// </summary>
        protected virtual Result DuplicateCollections(IAsset oDestAsset, IAsset oSrcAsset)
        {
            Result res = Result.Success;
            int KeyCnt = 1;

            // Attachments Collection
            //attachment
            foreach (IAssetAttachment oSrcAttachment in oSrcAsset.AssetAttachments)
            {
                // An attachment keeps only its ID and key, so the copy points at the same stored
                // attachment rather than copying it.
                IAssetAttachment oAttachment = 
                    (IAssetAttachment) base.NewComponent("Welririx.AssetManagement.AssetAttachment");
                oAttachment.Attachment.AttachmentID = oSrcAttachment.Attachment.AttachmentID;
                oAttachment.Attachment.AttachmentKey = oSrcAttachment.Attachment.AttachmentKey;
                res += oDestAsset.AssetAttachments.Add(oAttachment);
            }

            ////Warranty Collection
            KeyCnt = 1;
            foreach (IAssetWarranty oSrc in oSrcAsset.Warranties)
            {
                IAssetWarranty oWarranty = (IAssetWarranty)base.NewComponent("Welririx.AssetManagement.AssetWarranty");
                res += oWarranty.CopyFrom(oSrc, false);
                oWarranty.Warranty = KeyCnt ++;
                res += oDestAsset.Warranties.Add(oWarranty);
            }

            ////Contact Collection
            KeyCnt = 1;
            
            foreach (IAssetContact oSrc in oSrcAsset.AssetContacts)
            {
                IAssetContact oContact = 
                    (IAssetContact) base.NewComponent("Welririx.AssetManagement.AssetContact");
                res += oContact.CopyFrom(oSrc, false);
                oContact.AssetContactKey = KeyCnt ++;
                res += oDestAsset.AssetContacts.Add(oContact);
            }

            //associated parts Collection
            foreach (IAssociatedPart oSrcPart in oSrcAsset.AssociatedParts)
            {
                // The part key is read before CopyFrom and written back after it, so the copy
                // keeps pointing at the same catalog part.
                int SrcPartKey = oSrcPart.Part.PartKey;
                IAssociatedPart oPart = (IAssociatedPart)base.NewComponent("Welririx.AssetManagement.AssociatedPart");
                res += oPart.CopyFrom(oSrcPart, false);
                oPart.Part.PartKey = SrcPartKey;
                res += oDestAsset.AssociatedParts.Add(oPart);
            }

            //name plate information collection
            foreach (INameplateInformation oSrcNamePlate in oSrcAsset.NamePlates)
            {
                INameplateInformation oNamePlate = (INameplateInformation)base.NewComponent("Welririx.AssetManagement.NameplateInformation");
                // The nameplate code is kept across CopyFrom in the same way as the part key
                // above.
                string strCode = oSrcNamePlate.NamePlate.Code;
                res += oNamePlate.CopyFrom(oSrcNamePlate, false);
                oNamePlate.NamePlate.Code = strCode;
                res += oDestAsset.NamePlates.Add(oNamePlate);
            }

            ////Performance Indicator Collection
            KeyCnt = 1;
            foreach (IAssetPerformanceIndicator oSrc in oSrcAsset.PerformanceIndicators)
            {
                IAssetPerformanceIndicator oPerformanceInd = (IAssetPerformanceIndicator)
                    base.NewComponent("Welririx.AssetManagement.AssetPerformanceIndicator");
                res += oPerformanceInd.CopyFrom(oSrc, false);
                oPerformanceInd.PerformanceKey = KeyCnt ++;
                res += oDestAsset.PerformanceIndicators.Add(oPerformanceInd);
            }

			// Safety Message Collection
			KeyCnt = 1;
			foreach (IAssetSafetyMessages oSrc in oSrcAsset.SafetyMessages)
			{
				IAssetSafetyMessages oSafetyMessage = (IAssetSafetyMessages)
					base.NewComponent("Welririx.AssetManagement.AssetSafetyMessages");
				res += oSafetyMessage.CopyFrom(oSrc, false);
				oSafetyMessage.SafetyMessageKey = KeyCnt++;
				res += oDestAsset.SafetyMessages.Add(oSafetyMessage);
			}

            return res;
        }

		
		/// <summary>
		/// Runs on every page load of the wizard. It sets up the asset code on the first call,
		/// binds and shows or hides the create page's grids, adds the detail-page extensions and
		/// ends with the base InitialLoad.
		/// </summary>
		public Result InitialLoad(int AssetCode)
		{
			Result res = Result.Success;
            // Built once here and used both to read the key property and to supply the moniker for
            // the partial-entry grid columns below.
            IAssetType oAssetType = ServerApplication.NewComponent<IAssetType>();
            //if the current page is not the create page, mark the applet as changed
			if (CreatePageURL.IndexOf(Page.ViewPage) < 0)
			{
				// The test asks whether the current view page name occurs inside the create page
				// URL; any other page marks the applet as changed.
				IsClean = false;
			}
			//if _AssetCode is not initialized, it means this is a new process.
			if (m_AssetCode < 1)
			{
				// New-wizard defaults: the contact and fuel-usage counters start at 2 and the
				// asset is a non-parent until the type says otherwise.
				m_ContactKey = 2;
				m_FuelUsageKey = 2;
				m_AssetCode = AssetCode;
				m_AssetType = "";
				m_IsParent = false;
                oAssetType.AssetType = AssetCode;
                // An asset type counts as a parent when its key property is not empty, except for
                // code 96, which never does.
                if (AssetCode != 96 && !string.IsNullOrEmpty(oAssetType.KeyProperty))
				{
                    m_AssetType = oAssetType.KeyProperty;
					m_IsParent = true;					
				}
			}
			
			//if the current page is the create page, then bind the grid controls
			if (CreatePageURL.IndexOf(Page.ViewPage) >= 0)
			{
				//bind the required and view-only control to the state
                Grid gWarrRule = (Grid)FindControl("gWarranty");
                if (gWarrRule != null) {
                    // Prefixing the component ID roots the grid's relative bind in this wizard's
                    // component: with an ID of X and a bind of Y the grid binds to X.Y.
                    gWarrRule.Bind = m_ASSET + "." + gWarrRule.Bind;
                }

                Grid gContactRule = (Grid)FindControl("gContact");
                if (gContactRule != null) {
                    gContactRule.Bind = m_ASSET + "." + gContactRule.Bind;
                }
				// The associated-parts grid is bound only when the user has the Inventory Control
				// server license; without it the grid is hidden.
				Grid gAssocRule = (Grid)FindControl("gAssocPrt");
				if (gAssocRule != null)
				{
					if (base.CurrentUser.HasPurchasedServerLicense("Inventory Control"))
					{
						if (gAssocRule != null)
						{
							gAssocRule.Bind = m_ASSET + "." + gAssocRule.Bind;
							// Set the moniker for the PartNo column to allow for partial number entry.
							gAssocRule.Columns["gcPrtNo"].Moniker = oAssetType.ComponentMoniker;
						}
					}
					else
					{
						gAssocRule.Visible = false;
					}
				}
				
				Grid gFuelUsage = (Grid)FindControl("gFuelUsage");
				Grid gTires = (Grid)FindControl("gTires");
				// Both the fuel-usage and tires grids must exist; they are bound for asset codes
				// 110, 3 and 37 and hidden for all other codes.
				if(gFuelUsage != null && gTires != null)
				{
					if(m_AssetCode == 110 || 
						m_AssetCode == 3 ||
						m_AssetCode == 37)
					{
						gFuelUsage.Bind = m_ASSET+"."+gFuelUsage.Bind;
						gTires.Bind = m_ASSET+"."+gTires.Bind;
					}
					else
					{
						gFuelUsage.Visible = false;
						gTires.Visible = false;
					}
				}

                Grid gNamePlates = (Grid)FindControl("gNamePlates");
                if (gNamePlates != null)
                {
                    // Nameplates apply only to equipment and miscellaneous asset types; other
                    // types hide the grid.
                    if (BaseClassUtil.IsAssetEquipmentType(m_AssetCode) ||
                        BaseClassUtil.IsAssetMiscellaneousType(m_AssetCode))
                    {
                        gNamePlates.Bind = m_ASSET + "." + gNamePlates.Bind;
                        // Set the moniker for the first column to allow for partial number entry.
                        gNamePlates.Columns[0].Moniker = oAssetType.ComponentMoniker;
                    }
                    else
                    {
                        gNamePlates.Visible = false;
                    }
                }

                Grid gPerfInd = (Grid)FindControl("gPerfInds");
                if (gPerfInd != null)
                {
                    gPerfInd.Bind = m_ASSET + "." + gPerfInd.Bind;
                }

                Grid oBracket = (Grid)FindControl("gdBracket");
                if (oBracket != null)
                {
                    oBracket.Bind = m_ASSET + "." + oBracket.Bind;
                }

                Grid oLuminair = (Grid)FindControl("gdLuminair");
                if (oLuminair != null)
                {
                    oLuminair.Bind = m_ASSET + "." + oLuminair.Bind;
                }
                // Safety Message Grid
                Grid gSafetyMessage = (Grid)FindControl("gdSafetyMessage");
                if (gSafetyMessage != null)
                {
                    // Unlike the other grids, the safety-message bind is rooted at the component's
                    // Asset property.
                    gSafetyMessage.Bind = m_ASSET + ".Asset." + gSafetyMessage.Bind;
                    // Set the moniker for the Code column to allow for partial number entry.
                    gSafetyMessage.Columns["gcSafetyCode"].Moniker = oAssetType.ComponentMoniker;
                }

                // Only parent assets can have associated assets, so the grid is hidden for the
                // rest.
                if (!m_IsParent)
                {
                    Grid gAssoc = (Grid)FindControl("gAssocAssets");
                    if (gAssoc != null)
                    {
                        gAssoc.Visible = false;
                    }
                }
                else
                {
                    //refresh the asset list in case the user went forth and back on the add page. we dont want to loose any selections
                    res = RefreshAssetGrid();
                }
			}

            // Detail-page extensions are skipped when an earlier step failed and on both
            // asset-location popup pages.
            if (res.IsSuccess)
            {
                // Not called for the asset location popup pages
                if ((Page.ViewPage.CompareTo("AssetLocationPopup.aspx") != 0) &&
                    (Page.ViewPage.CompareTo("AssetLocationPopup2.aspx") != 0))
                {
                    res += CheckDetailPages();
                }
            }
			
			// The base load runs even after a failure, and its result is added to the earlier one.
			res += base.InitialLoad();
            return res;
		}

        /// <summary>
        /// ResourceId is both the string to look up, passed by reference, and the default text, and
        /// the localized result comes back in myString.
        /// </summary>
        public string GetLocalString(string ResourceId)
        {
            string myString = ResourceId;
            base.LoadLocalString(ref myString, myString);
            return myString;
        }
    
        /// <summary>
        /// Detail pages are extra controls configured per asset type; they are loaded and added
        /// only when at least one record matches.
        /// </summary>
        public Result CheckDetailPages()
        {
            Result result = Result.Success;

            IAssetDetailPageCollection oPages = (IAssetDetailPageCollection)base.NewComponent("Welririx.AssetManagement.AssetDetailPageCollection");
            if (oPages != null)
            {
                result = LoadDetailPageRecords(oPages);
                if (result.IsSuccess && oPages.Count > 0)
                {
                    result = AddDetailRecords(oPages);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the filter (AssetType = current code OR AssetType = 1) as a nested OR group
        /// joined by AND to the outer filter.
        /// </summary>
        private Result LoadDetailPageRecords(IAssetDetailPageCollection pages)
        {
            Result result = Result.Success;

            //First, sift for the which records qualify for collection            
            //Set up the where filter
            DBOperativeCollection oOperativeCollMaster = new DBOperativeCollection();
            //Set up the operative collection, pass it through to the new DBOperativeCollection
            DBOperativeCollection oOperativeCollOR = new DBOperativeCollection();
            oOperativeCollOR.Add(new IDOperativeByCommonID("AssetManagement",
                "AssetDetailPage.AssetType", ComparisonOperator.Equal, m_AssetCode));

            //Added to include all asset type.
            oOperativeCollOR.Add(new IDOperativeByCommonID("AssetManagement",
                "AssetDetailPage.AssetType", ComparisonOperator.Equal, 1));

            oOperativeCollMaster.Add(
                new IDOpNestCollection(oOperativeCollOR,
                Concatinator.Or, Concatinator.And));

            //Sort it in the order, ascending in order to make
            //the insert on the page appear in the order as listed in sort order
            DBOperativeCollection oCollSort = new DBOperativeCollection();
            // Ascending display order makes AddDetailRecords add the controls in the configured
            // order.
            oCollSort.Add(new IDOperativeByCommonID("AssetManagement",
                "AssetDetailPage.DisplayOrder", OrderByDirection.Ascending));

            result = pages.Load(null, oOperativeCollMaster, oCollSort);
            return result;
        }

        //This method to add the detail records (AgencyPageExtensions) collection
        private Result AddDetailRecords(IAssetDetailPageCollection pages)
        {
            Result result = Result.Success;
            //Specific asset type portion
            ArrayList rgControlN = new ArrayList();

            //All Asset Type portion
            ArrayList rgControlY = new ArrayList();
            AgencyPageExtensionColl oColl = null;

            string controlName;
            DateTime dtEffective = Welririx.Core.Business.NullDefault.DateTimeDefault;
            DateTime dtExpire = Welririx.Core.Business.NullDefault.DateTimeDefault;

            foreach (IAssetDetailPage oDetailPage in pages)
            {
                controlName = oDetailPage.ClassName;
                if (controlName.Trim() != "")
                {
                    // Check the date range for the metadata
                    dtEffective = oDetailPage.EffectiveDate;
                    dtExpire = oDetailPage.ExpireDate;
                    // A default date means no bound on that side: a page with no effective date
                    // and an expire date of today still qualifies, and one that expired yesterday
                    // does not.
                    if ((dtEffective == Welririx.Core.Business.NullDefault.DateTimeDefault ||
                        dtEffective <= ServerApplication.GetDateToday()) &&
                        (dtExpire == Welririx.Core.Business.NullDefault.DateTimeDefault ||
                        dtExpire >= ServerApplication.GetDateToday()))                      
                    {
                        if (IsValidThroughFormula(oDetailPage))
                        {
                            //Sorting detail pages by specific asset type (i.e. 110) + 
                            //or by AssetType.AllAssetTyp
                            if (oDetailPage.AssetType.AssetType <= 1)
                            {
                                rgControlY.Add(controlName);
                            }
                            else
                            {
                                rgControlN.Add(controlName);
                            }
                        }
                    }
                }
            }

            //Handle ClassName for Specific Asset
            if (rgControlN.Count > 0)
            {
                IComponent oAsset = base.CompList.GetByID(m_ASSET);
                if (oAsset != null)
                {
                    result = ServerApplication.GetPageExtensionCollection(rgControlN, ref oColl);
                    if (oColl != null && result.IsSuccess)
                    {
                        foreach (AgencyPageExtension oDetailPageEx in oColl)
                        {
                            //this logic handles asset that is Agency defined
                            if (oAsset is IAgencyDefinedAsset)
                            {
                                // For an agency-defined asset the extension is parented to its
                                // default asset and given the "AgencyDefinedAsset" list ID instead
                                // of the wizard's component.
                                oDetailPageEx.ParentComponent = ((IAgencyDefinedAsset)oAsset).GetDefaultAsset();
                                oDetailPageEx.ParentCompListID = "AgencyDefinedAsset";                                        
                            }
                            else
                            {
                                oDetailPageEx.ParentComponent = oAsset;
                            }                                        
                        }
                        result = ServerControlUtils.AddPageExtensionCollection(
                            oColl, CreatePageURL, ((Page)Page).Form);
                    }
                }
            }

            //Handle  ClassName for All Asset Type
            if (rgControlY.Count > 0)
            {
                IComponent oAsset = base.CompList.GetByID(m_ASSET);
                if (oAsset != null)
                {
                    result = ServerApplication.GetPageExtensionCollection(rgControlY, ref oColl);
                    if (oColl != null && result.IsSuccess)
                    {
                        foreach (AgencyPageExtension oDetailPageEx in oColl)
                        {
                            // All-type extensions always get the component's Asset as parent,
                            // whatever the asset's kind.
                            oDetailPageEx.ParentComponent = oAsset.GetProperty("Asset");
                        }
                        result = ServerControlUtils.AddPageExtensionCollection(
                            oColl, CreatePageURL, ((Page)Page).Form);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A page passes when it has no event handler (key 1 or less), when the handler returns
        /// null, or when its return value converts to true; a failed call throws ResultException
        /// instead of returning false.
        /// </summary>
        private bool IsValidThroughFormula(IAssetDetailPage detailPage)
        {

            bool validPage = true;
            if (detailPage.EventHandler.HandlerKey > 1)
			{
                Result result = Result.Success;

                IBaseAsset baseAsset = base.CompList.GetById<IBaseAsset>(m_ASSET);
                // The current asset code is written into the component before the handler runs, so
                // the handler sees the type being created.
                baseAsset.AssetType.AssetType = m_AssetCode;

                object invokeResult;
                // Type-specific pages get the whole base asset, or the default asset when
                // agency-defined; all-type pages get only the inner Asset, the same split
                // AddDetailRecords uses for parents.
                if (detailPage.AssetType.AssetType > 1)
                {
                    if (baseAsset is IAgencyDefinedAsset)
                    {
                        result = ServerApplication.InvokeSpecificEvent(detailPage.EventHandler.HandlerKey, 
                            base.CurrentUser, out invokeResult, ((IAgencyDefinedAsset)baseAsset).GetDefaultAsset());
                    }
                    else
                    {
                        result = ServerApplication.InvokeSpecificEvent(detailPage.EventHandler.HandlerKey,
                            base.CurrentUser, out invokeResult, baseAsset);
                    }
                }
                else
                {
                    result = ServerApplication.InvokeSpecificEvent(detailPage.EventHandler.HandlerKey,
                        base.CurrentUser, out invokeResult, baseAsset.Asset);
                }

                if (!result.IsSuccess) { throw new ResultException(result); }

                if (invokeResult != null)
                {
                    // Convert.ToBoolean takes values such as true, a nonzero number or the string
                    // "True"; a value it cannot convert throws.
                    validPage = Convert.ToBoolean(invokeResult);
                }
            }
            return validPage;
        }

        public Result OnPrevFromStructural()
        {
            Result result = Result.Success;
            // The path walks up from PagePath to the sibling AssetManagementApplet folder, the
            // same target OnNextFromCreateAsset uses.
            result = base.SetViewPage(base.PagePath + "/../AssetManagementApplet/AssetAddPage.aspx");
            return result;
        }

        public virtual Result OnNextFromCreateAsset()
        {
            Result retVal = Result.Success;

            retVal = SetViewPage(PagePath + "/../AssetManagementApplet/AssetAddPage.aspx");

            return retVal;
        }

        public Result OnPrevFromAddPage()
        {
            return base.SetViewPage(this.CreatePageURL);
        }

        public Result OnNextFromAddPage()
        {
            return base.SetViewPage(this.AddPageURL);
        }

		public Result OnAssocAssetsAdd()
		{
			// The asset code is passed so the popup can offer suitable assets; OnAssetPopupClose
			// gets the selection.
			return base.CallChildApplet("Welririx.AssetManagement.AssocAssetPopupApplet", new EventDelegate(this.OnAssetPopupClose), m_AssetCode);
		}

		/// <summary>
		/// Accepts either a GridState of selected rows or one asset key; an int of 1 or less and
		/// any other value add nothing, but the grid is still refreshed.
		/// </summary>
		public Result OnAssetPopupClose(params object[] key)
		{
			Result res = Result.Success;
			object orgParam;
			int[] iKeys = null;
			if (key != null && key.Length > 0)
			{
				orgParam = key[0];
				if (orgParam is GridState)  
				{
					// If the user selected records from the popup grid, then the parm
					// passed back to this event is a GridState object.
					iKeys = GetSelectedKeys((GridState) orgParam);
				}
				else if (orgParam is int && ((int) orgParam) > 1)  
				{
					// If a single asset key was passed back, use it directly.
					iKeys = new int[1];
					iKeys[0] = (int) orgParam;
				}
			}
			if (iKeys != null && iKeys.Length > 0)
			{
                // Build Assoc Asset list
                foreach (int iKey in iKeys)
                {
					// The Contains check keeps the list free of duplicates when the same asset is
					// picked again.
					if (!m_AssocAssetList.Contains(iKey))
					{
						m_AssocAssetList.Add(iKey);
					}
                }
			}
			res += RefreshAssetGrid();
            // Note - we do not want to update the Assoc Assets in the Audit here.
            // We do it when the Asset Pages are all completed. See OnAddingCompleted(),
            // which calls UpdateAssocAssets.

			return res;
		}

		// NOTE: Because the Delete button will be disabled on the AssetList grid,
		// if all records are deleted, this event will never get triggered, and 
		// the grid will not be cleared.
		public Result OnAssocAssetsDel()
		{
			// This default is replaced by the RefreshAssetGrid result below, which always runs.
			Result res = Result.NoDataFound;	// Default to no action
			// The grid that raised the event supplies its own state as the control value.
			object param = GetControlValue(VContext.SourceID);
			if (param is GridState)
			{
                // Remove the deleted values
                // If the grid is fully deleted, then we need to reset the array list to nothing (new instance).
                ArrayList colDel = ((GridState)param).DeletedKeys;
                // Removes every deleted key in DeletedKeys from the list.
                foreach (object oDelKey in colDel)
                {
                    if (m_AssocAssetList.Contains(oDelKey))
                    {
						m_AssocAssetList.Remove(oDelKey);
                    }
                }
                    // Note - we do not want to update the Assoc Assets in the Audit here.
                    // We do it when the Asset Pages are all completed. See OnAddingCompleted(),
                    // which calls UpdateAssocAssets.
			}
			// Rebuilds the grid from the list so the remaining rows match m_AssocAssetList.
			res = RefreshAssetGrid();
			
			return res;
		}

		/// <summary>
		/// Loads each associated asset by key and rebuilds the grid from those records. The
		/// DataTable's columns, named after the grid's column IDs, must stay in the same order as
		/// the values in each row.
		/// </summary>
		protected Result RefreshAssetGrid()
		{
			Result res = Result.Success;
			GridState gs = (GridState)GetControlValue("gAssocAssets");
			DataTable dt = new DataTable();
			dt.Columns.Add("gcAssetType", typeof(string));
			dt.Columns.Add("gcFromType", typeof(string));
			dt.Columns.Add("gcFromID", typeof(string));
			dt.Columns.Add("gcToType", typeof(string));
			dt.Columns.Add("gcToID", typeof(string));
			dt.Columns.Add("gcParLineNo", typeof(string));
			dt.Columns.Add("gcDescription", typeof(string));
			dt.Columns.Add("gcExpired", typeof(DateTime));
			dt.Columns.Add("gcQualifier", typeof(string));
			dt.Columns.Add("gcAssetsKey", typeof(int));

            if (m_AssocAssetList != null && m_AssocAssetList.Count > 0)
            {
				IAsset oAssets;
                foreach (int iKey in m_AssocAssetList)
                {
					oAssets = (IAsset) base.NewComponent("Welririx.AssetManagement.Asset");
					oAssets.AssetKey = iKey;
                    res = oAssets.LoadByKey();
					// Values follow the column order above: type, from type and ID, to type and
					// ID, line number, description, expiry, qualifier and key.
					dt.Rows.Add( new object[]{
								 oAssets.AssetType.Description,
								 oAssets.UnitIDType.Description,
								 oAssets.ID,
								 oAssets.UnitID2Type.Description,
								 oAssets.ID2,
								 oAssets.ParallelLineNumber,
								 oAssets.UnitDesc,
								 oAssets.ExpireDate,
								 oAssets.AddressQualifier,
								 oAssets.AssetKey});
                }
            }
            // With no grid state yet, the data goes to the grid control directly; any non-null
            // list passes the Count test, so an empty list adds an empty table.
            if (gs == null)
			{
				Grid gr = (Grid)FindControl("gAssocAssets");
				if (gr != null && m_AssocAssetList != null && m_AssocAssetList.Count >= 0)
				{
					gr.AddData(dt, false);
				}
			}
			else if (gs != null)
			{
				 // Existing grid state is cleared first and refilled only when keys remain, so
				 // deleting every association leaves the grid empty.
				 gs.ClearData();
                 if (m_AssocAssetList != null && m_AssocAssetList.Count > 0)
                 {
					gs.AddData(dt, false);
                 }
			}
			return res;

		}
        //set the assocCode attribute to asset
        protected Result UpdateAssocAssets(int AddedKey)
        {
            Result res = Result.Success;
            if (m_IsParent)
            {
                foreach (int param in m_AssocAssetList)
                {
                    IAsset oAssets = (IAsset)base.NewComponent("Welririx.AssetManagement.Asset");
                    if (oAssets != null)
                    {
                        oAssets.AssetKey = param;
                        oAssets.LoadByKey();
                        // The generic asset is loaded only to learn its type code, which selects
                        // the moniker of the specific component that holds the link property.
                        String strMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(oAssets.AssetType.AssetType);
                        IComponent oAssetType = base.NewComponent(strMoniker);
                        if (oAssetType != null)
                        {
                            oAssetType.SetProperty("AssetKey", param);
                            //load complete asset object
                            oAssetType.LoadByKey();
                            // set the value
                            oAssetType.SetProperty(m_AssetType + ".AssetKey", AddedKey);
                            //save the asset information
                            res += oAssetType.Update();
                        }
                    }
                }
            }
            return res;
        }

		/// <summary>
		/// Returns null when no rows are selected; otherwise one key per selected row, from the
		/// first cell whose bind ends in "AssetKey". A row with no such cell leaves 0 in its slot,
		/// and a cell value that is not an integer makes int.Parse throw.
		/// </summary>
		private int[] GetSelectedKeys(GridState Grid)
		{
			int[] keys = null;
			if (Grid.SelectedRows.Count > 0)
			{
				keys = new int[Grid.SelectedRows.Count];
				int i=0;
				foreach (GridState.GridRow row in Grid.SelectedRows)
				{
					foreach (GridState.GridCell cell in row.Cells)
					{
						// Find the Web Control for this cell in the DOM by the Column.ID
						if (cell.Column.ID != null && cell.Column.Bind.EndsWith("AssetKey"))
						{
							keys[i++] = int.Parse(cell.Value.ToString());
							break; // exit foreach
						}
					}
				}
			}
			return keys;
		}

        /// <summary>
        /// This method returns the cell value of a specific grid control row.
        /// </summary>
        /// <param name="sBind">Target Control's Bind Attribute</param>
        /// <param name="sGridName">Grid Name</param>
        /// <param name="nActionFlag">Action Flag (Example: 1-New 2-Update 3-Delete 0-Unknown)</param>
        /// <returns>Data value of the specific control</returns>
        public object GetGridCellData(string sBind, string sGridName, int nActionFlag)
        {
            // The empty string is also the return value when the grid is not found or the row
            // count is not exactly one.
            object objValue = "";
            string sActualGridName = "";

            if ((sGridName != null) && (sGridName.Length > 0) && (sGridName != null))
            {
                // Grid IDs in the control values carry a decorated prefix, so the grid is found by
                // suffix.
                sActualGridName = GetGridName(sGridName);

                if (sActualGridName.Length > 0)
                {
                   GridState oState = GetControlValue(sActualGridName) as GridState;
                   if (oState != null)
                   {
                       GridState.GridRowCollection data = null;

                       if (nActionFlag == AssetManagementApplet.m_nActionAdd)
                       {
                           data = oState.AddedRows;
                       }
                       else
                       {
                           data = oState.UpdatedRows;
                       }

                       // Only a single added or updated row is read; with none or several rows the
                       // method returns the empty string.
                       if (data.Count == 1)  // Normal Screens
                       {                                   
                           foreach (GridState.GridCell cell in data[0].Cells)
                           {
                               if (cell.Column.ID != null && cell.Column.Bind.CompareTo(sBind) == 0)
                               {
                                   objValue = cell.Value;
                                   break;
                               }
                           }
                       }
                   }
                }
            }
            return objValue;
        }
		
		/// <summary>
		/// Returns the first control-value key ending with sName, in the dictionary's enumeration
		/// order, or an empty string when none matches.
		/// </summary>
		private string GetGridName(string sName)
		{
			string sGridName = "";
			string sTemp = "";
			IDictionaryEnumerator oEnum = base.VContext.ControlValues.GetEnumerator();
			if (oEnum != null)
			{
				while (oEnum.MoveNext())
				{
					sTemp = oEnum.Key.ToString();
					if (sTemp.EndsWith(sName))
					{
						sGridName = sTemp;
						break;
					}
				}
			}
			return sGridName;
		}

        /// <summary>
        /// For the safety-message grid, rows are bound only when CheckExpireDate does not return
        /// NoDataFound. After binding, any message still at sort order 0 takes the collection
        /// count, so a new row joining two existing ones gets order 3.
        /// </summary>
        protected override Result BindAddedGridRows(GridState grid, out bool bContinue)
        {
            Result result = Result.Success;
            // Stays false on the safety-message path when the expiry check fails, because the base
            // method never runs to set it.
            bContinue = false;
            if (grid.ID.IndexOf("gdSafetyMessage") > -1)
            {
                result = CheckExpireDate(grid, "gcSafetyExpireDate");
                if (!result.IsNoDataFound)
                {
                    result += base.BindAddedGridRows(grid, out bContinue);
                    IAssetSafetyMessagesCollection oCol = (IAssetSafetyMessagesCollection)grid.DataSource;
                    foreach (IAssetSafetyMessages oSafetyMessage in oCol)
                    {
                        if (oSafetyMessage.SortOrder == 0)
                        {
                            oSafetyMessage.SortOrder = oCol.Count;
                        }
                    }
                }
            }
            else
            {
                result = base.BindAddedGridRows(grid, out bContinue);
            }
            return result;
        }

        protected override Result BindDeletedGridRows(GridState gs)
        {
            Result result = Result.Success;
            // IndexOf greater than 0 needs "SafetyMessage" to appear after the start of the ID, as
            // it does in a decorated ID.
            if (gs.ID.IndexOf("SafetyMessage") > 0)
            {
                int iSortNumDel = 0;
                if (gs.DeletedKeys.Count > 0)
                {
                    // Only the first deleted key is looked up, and its sort order is read before
                    // the base method removes the row.
                    int iDelKey = (int)gs.DeletedKeys[0];
                    IAssetSafetyMessagesCollection oColl = (IAssetSafetyMessagesCollection)gs.DataSource;
                    foreach (IAssetSafetyMessages oSafetyMessage in oColl)
                    {
                        if (oSafetyMessage.SafetyMessageKey == iDelKey)
                        {
                            iSortNumDel = oSafetyMessage.SortOrder;
                            break;
                        }
                    }
                }
                result += base.BindDeletedGridRows(gs);

                IAssetSafetyMessagesCollection oCol2 = (IAssetSafetyMessagesCollection)gs.DataSource;
                // Entries after the deleted one move down by one in both sort order and key; for
                // example, orders 1 to 4 with order 2 deleted leave 1, 2 and 3. If the key was not
                // found, iSortNumDel stays 0 and every entry above 0 moves down.
                foreach (IAssetSafetyMessages oSafetyMessage in oCol2)
                {
                    if (oSafetyMessage.SortOrder > iSortNumDel)
                    {
                        oSafetyMessage.SortOrder -= 1;
                        oSafetyMessage.SafetyMessageKey -= 1;
                    }
                }
            }
            else
            {
                result += base.BindDeletedGridRows(gs);
            }
            return result;
        }

		/// <summary>
		/// Fills a drop-down from the UOM entries under the MeasureType element in the stored
		/// config; nothing is added when the control or config is missing.
		/// </summary>
		protected Result LoadUOMDropDownBox(string ControlID, string MeasureType)
		{
			Result retVal = Result.Success;


			DropDownBox dropDown = (DropDownBox)FindControl(ControlID);

			if ( dropDown != null && this.m_UOMConfig != null )
			{
				XmlDocument myDoc = new XmlDocument();
				myDoc.LoadXml(this.m_UOMConfig);

				XmlNodeList uomList = myDoc.SelectNodes("//" + MeasureType + "/UNITSOFMEASURE/UOM");
				foreach ( XmlNode uomNode in uomList )
				{
                    // The value attribute becomes the item's value and the name attribute is
                    // localized for display; an entry whose localized name is empty is left out.
                    string uomKey   = uomNode.Attributes["value"].Value;
                    string uomValue = AssetUnitsOfMeasure.GetLocalizedUOMName(MeasureType, uomNode.Attributes["name"].Value);

                    if (uomValue != "")
                        dropDown.Items.Add(new DropDownItem(uomValue, uomKey, ""));
                }
		
				// The last item added has an empty first argument and "None" as its second, and
				// the default is set to "None", so no unit is preselected.
				dropDown.Items.Add(new DropDownItem("","None",""));
				dropDown.DefaultValue = "None";

			}

			return retVal;
		}

		/// <summary>
		/// Reads the config file from the application path and keeps its OuterXml in m_UOMConfig
		/// for the drop-down loaders.
		/// </summary>
		public Result LoadUOMXMLDocument()
		{
			Result retVal = Result.Success;

			XmlDocument AssetConfig = null;
			retVal = Welririx.Core.XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + CONFIGFILENAME, ref AssetConfig);
			this.m_UOMConfig = AssetConfig.OuterXml;

			return retVal;
		}


        #region  Performance Indicator Events

        public Result OnPerfIndsAdd()
        {
            Result result = Result.Success;
            // The child applet returns through OnPerfIndsLoadGrid, which refreshes the grid.
            result = base.CallChildApplet("Welririx.AssetManagement.AddCollPerfIndsSetupApplet",
                                                      new EventDelegate(OnPerfIndsLoadGrid));
            return result;
        }

        public Result OnPerfIndsUpd(string PerfCode)
        {
            Result result = Result.Success;
            result =
                base.CallChildApplet("Welririx.AssetManagement.UpdateCollPerfIndsSetupApplet", new EventDelegate(OnPerfIndsLoadGrid), PerfCode);
            return result;
        }

        /// <summary>
        /// Removes from the asset's performance-indicator collection each item whose code matches a
        /// deleted grid key, compared as strings.
        /// </summary>
        public Result OnPerfIndsDel()
        {
            Result result = Result.Success;
            GridState gs = (GridState)GetControlValueContaining("gPerfInds");
            IAssetPerformanceIndicatorCollection oPICollection =
                    (IAssetPerformanceIndicatorCollection)PerfIndCollection;
            //Now do actual deletion when we know of existence of collection
            if (oPICollection != null && gs != null)
            {
                // loop through deleted rows list for grid and remove corresponding items from the collection
                foreach (object oKey in gs.DeletedKeys)
                {
                    foreach (IAssetPerformanceIndicator oPerfInd in oPICollection)
                    {
                        if (oPerfInd.Code.Code == oKey.ToString())
                        {
                            result = oPICollection.Remove(oPerfInd);
                            // The break stops enumerating the collection straight after a removal
                            // and moves to the next deleted key.
                            break;
                        }
                    }
                }
            }
            return result;
        }

        public Result OnPerfIndsLoadGrid(params object[] val)
        {
            Result result = Result.Success;
            GridState gs = (GridState)GetControlValueContaining("gPerfInds");
            if (gs != null)
            {
                // Refresh(true) reloads the grid from its bound collection so the child applet's
                // changes show.
                gs.Refresh(true);
            }
            return result;
        }

        #endregion

        #region Warranty Event Handlers

        public Result OnWarrantyAdd()
        {
            Result result = Result.Success;
            base.CallChildApplet("Welririx.AssetManagement.AssetWarrantyCollApplet", new EventDelegate(OnWarrantyLoadGrid));
            return result;
        }

        public Result OnWarrantyUpdate(string sNumber)
        {
            Result result = Result.Success;
            base.CallChildApplet("Welririx.AssetManagement.AssetWarrantyCollApplet", new EventDelegate(OnWarrantyLoadGrid), sNumber);
            return result;
        }

        public Result OnWarrantyLoadGrid(params object[] val)
        {
            Result result = Result.Success;
            GridState gs = (GridState)GetControlValueContaining("gWarranty");
            if (gs != null)
            {
                result += gs.Refresh(true);
            }
            return result;
        }

        #endregion

        #region Contact Event Handlers

        public Result OnContactAdd()
        {
            Result result = Result.Success;
            // m_ContactKey goes to the child applet as the key for the new contact, and true marks
            // an add; updates pass the existing key and false.
            base.CallChildApplet("Welririx.AssetManagement.AssetContactCollApplet", new EventDelegate(OnContactLoadGrid), m_ContactKey, true);
            return result;
        }

        public Result OnContactUpdate(int AssetContactKey)
        {
            Result result = Result.Success;
            base.CallChildApplet("Welririx.AssetManagement.AssetContactCollApplet", new EventDelegate(OnContactLoadGrid), AssetContactKey, false);
            return result;
        }

        public Result OnContactLoadGrid(params object[] val)
        {
            Result result = Result.Success;
            // The counter advances on every return from the contact applet, after updates as well
            // as adds, so a key is never handed out twice.
            m_ContactKey++;
            GridState gs = (GridState)GetControlValueContaining("gContact");
            if (gs != null)
            {
                result += gs.Refresh(true);
            }
            return result;
        }

        #endregion

		#region Part Lot / Serial Loc Event Handlers

		/// <summary>
		/// Opens the part popup.
		/// </summary>
		/// <returns>Result.</returns>
		public Result OpenPartPopup()
		{
			// The current text of the cell that raised the event is passed as the starting part
			// number to search.
			object orgPartNumber = GetControlValueContaining(VContext.SourceID);
			string partNumber = orgPartNumber.ToString();
			return base.CallChildApplet("Welririx.Inventory.Setup.PartPopupApplet", new EventDelegate(this.PartPopupClosed), partNumber);
		}

		/// <summary>
		/// Parts the popup closed.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <returns>Result.</returns>
		public Result PartPopupClosed(params object[] info)
		{
			Result retVal = Result.Success;
			// A Boolean first value stands for no selection, so nothing changes; otherwise the
			// value is taken as the chosen part number.
			if (info != null && info.Length > 0 && !(info[0] is Boolean))
			{
				string sPartNo = info[0].ToString();
				string sPartDesc = "";
				IPartCatalog oParts = (IPartCatalog) base.NewComponent("Welririx.Inventory.PartCatalog");
				if (oParts != null)
				{
					oParts.PartNumber = sPartNo;
					retVal += oParts.Load();
					// The description is used only when the catalog load found the part; otherwise
					// the blank description is written.
					if (retVal.IsSuccess && !retVal.IsNoDataFound)
					{
						sPartDesc = oParts.Description;
					}
				}
				// Both values go into the grid's row being edited (_EDITOR_RECORD_) rather than
				// into a saved row.
				string targetControl = GetDecoratedName("gAssocPrt");
                //get the grid state
                GridState gs = (GridState)GetControlValue(targetControl);
                //set the part number code value
                gs.SetCellValue("_EDITOR_RECORD_", gs.Columns["gcPrtNo"], sPartNo);
                gs.SetCellValue("_EDITOR_RECORD_", gs.Columns["gcPrtDesc"], sPartDesc);
			}
			return retVal;
		}

		#endregion

		#region Fuel Usage Event Handlers
		/// <summary>
		/// Called when [fuel add].
		/// </summary>
		/// <returns>The result of an operation.</returns>
		public Result OnFuelAdd()
		{
			Result result = Result.Success;
			//Next get the load the most pertinent UOM in order to send to the
			//Fuel Usage Collection.
			IComponent oAsset = base.CompList.GetByID(m_ASSET);
			if (oAsset != null)
			{
				// The asset's total-usage unit is passed on to the fuel-usage applet, with a
				// single space standing in for an empty code.
				string uom =  ((object)oAsset.GetProperty("TotalUsageUOM.Code")).ToString();
				if (uom == null || uom == "")
				{
					//This must not be null
					uom = " ";

				}
				// Arguments are the next fuel-usage key, the unit and true for add; OnFuelUpdate
				// passes the row's key and false.
				base.CallChildApplet("Welririx.AssetManagement.AssetFuelUsageCollApplet", 
					new EventDelegate(OnFuelUsageLoadGrid),
					m_FuelUsageKey, uom, true);
			}

			return result;
		}

		/// <summary>
		/// Called when [fuel update].
		/// </summary>
		/// <param name="FuelUsageKey">The fuel usage key.</param>
		/// <returns>The result of an operation.</returns>
		public Result OnFuelUpdate(int FuelUsageKey)
		{
			Result result = Result.Success;
			IComponent oAsset = base.CompList.GetByID(m_ASSET);
			if (oAsset != null)
			{
				string uom =  ((object)oAsset.GetProperty("TotalUsageUOM.Code")).ToString();
				if (uom == null || uom == "")
				{
					//This must not be null
					uom = " ";
				}
				base.CallChildApplet("Welririx.AssetManagement.AssetFuelUsageCollApplet",
					new EventDelegate(OnFuelUsageLoadGrid), FuelUsageKey, uom, false);

			}

			return result;
		}

		/// <summary>
		/// Called when [fuel usage load grid].
		/// </summary>
		/// <param name="val">The val.</param>
		/// <returns>The result of an operation.</returns>
		public Result OnFuelUsageLoadGrid(params object[] val)
		{
			Result result = Result.Success;
			// Advances the next fuel-usage key on every return, the same way OnContactLoadGrid
			// does.
			m_FuelUsageKey++;
			GridState gs = (GridState)GetControlValueContaining("gFuelUsage");
			if (gs != null)
			{
				result += gs.Refresh(true);
			}
			return result;
		}
		#endregion
		
		#region Tire Event Handlers

		/// <summary>
		/// Called when [on tires add].
		/// </summary>
		/// <returns></returns>
		public Result OnTiresAdd()
		{
			Result result = Result.Success;
			IComponent oAsset = base.CompList.GetByID(m_ASSET);
			if (oAsset != null)
			{
				// TotalUsage is unboxed straight to double; a value of any other type throws.
				double currentUsage = (double)oAsset.GetProperty("TotalUsage");
				base.CallChildApplet("Welririx.AssetManagement.AssetTiresCollApplet", new EventDelegate(this.OnTiresLoadGrid), currentUsage);
			}
			return result;
		}

		/// <summary>
		/// Called when [on tires update].
		/// </summary>
		/// <param name="sPosition">The s position.</param>
		/// <returns></returns>
		public Result OnTiresUpdate(string sPosition)
		{
			Result result = Result.Success;
			IComponent oAsset = base.CompList.GetByID(m_ASSET);
			if (oAsset != null)
			{
				double currentUsage = (double)oAsset.GetProperty("TotalUsage");
				// The position identifies the tire to edit; the current usage is passed as for an
				// add.
				base.CallChildApplet("Welririx.AssetManagement.AssetTiresCollApplet", new EventDelegate(this.OnTiresLoadGrid), sPosition, currentUsage);
			}

			return result;
		}

		/// <summary>
		/// Called when [on tires load grid].
		/// </summary>
		/// <param name="val">The val.</param>
		/// <returns></returns>
		public Result OnTiresLoadGrid(params object[] val)
		{
			Result result = Result.Success;

			GridState gs = (GridState)GetControlValueContaining("gTires");
			if (gs != null)
			{
				result += gs.Refresh(true);
			}
			return result;
		}

		#endregion

        #region Light Asset Type Event

        /// <summary>
        /// Checks only the first added row's expiry cell. It returns NoDataFound when there is no
        /// added row, or when the text is not a date or is a date earlier than today, and for the
        /// last two it also sets a localized validation message on that cell. BindAddedGridRows
        /// binds rows only when this is not NoDataFound.
        /// </summary>
        public Result CheckExpireDate(GridState grid, string expireColumn)
        {
            Result result = Result.Success;
            if(grid != null && grid.AddedRows.Count>0)
            {
                string strDate = Converter.CastToString(grid.AddedRows[0].Cells[expireColumn].Value);
                DateTime expireDate = NullDefault.DateTimeDefault;
                // A one-character or empty value counts as no date. Other text that is not a
                // date is rejected.
                bool invalidDate = false;
                if (strDate.Length > 1)
                {
                    invalidDate = !DateTime.TryParse(strDate, out expireDate);
                }
                // A value of one character or less keeps the null default and passes.
                if (invalidDate || (expireDate < ServerApplication.GetDateToday() && expireDate != NullDefault.DateTimeDefault))
                {

                    result = Result.NoDataFound;
                    // The asset component is created only as the context used to look up the
                    // message text.
                    IAsset oSafetyMsgType = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", base.CurrentUser) as IAsset;
                    string msg = "AssetManagementApplet_SafetyMessage_InvalidExpireDate";
                    result += ServerApplication.Strings.LoadLocalString(ref msg, oSafetyMsgType, msg);
                    // The grid!column target shows the message on the expiry column of the grid.
                    result += base.SetValidationMessage(grid.ID + "!" + expireColumn, msg);

                }
            }
            else
            {
                result = Result.NoDataFound;
            }
            return result;
        }

        public Result OnAddLightBracket()
        {
            Result result = Result.Success;
            result = base.CallChildApplet("Welririx.AssetManagement.LightBracketCollApplet",
                                                  new EventDelegate(OnLightBracketLoadGrid));
            return result;
        }

        public Result OnAddLightLuminair()
        {
            Result result = Result.Success;
            result = base.CallChildApplet("Welririx.AssetManagement.LightLuminairCollApplet",
                                                  new EventDelegate(OnLightLuminairLoadGrid));
            return result;
        }

        public Result OnUpdateLightBracket(string sBracketNumber)
        {
            Result result = Result.Success;
            result = base.CallChildApplet("Welririx.AssetManagement.LightBracketCollApplet",
                                                  new EventDelegate(OnLightBracketLoadGrid), sBracketNumber);
            return result;
        }

        public Result OnUpdateLightLuminair(string sLuminairNumber)
        {
            Result result = Result.Success;
            result = base.CallChildApplet("Welririx.AssetManagement.LightLuminairCollApplet",
                                                  new EventDelegate(OnLightLuminairLoadGrid), sLuminairNumber);
            return result;
        }

        /// <summary>
        /// Removes bracket items whose number matches a deleted grid key as a string, stopping the
        /// inner loop after each removal as in OnPerfIndsDel.
        /// </summary>
        public Result OnDeleteLightBracket()
        {
            Result result = Result.Success;
            GridState gs = (GridState)GetControlValueContaining("gdBracket");
            Street.ILightBracketCollection oBracketCollection =
                    (Street.ILightBracketCollection)LightBracketCollection;
            //Now do actual deletion when we know of existence of collection
            if (oBracketCollection != null && gs != null)
            {
                // loop through deleted rows list for grid and remove corresponding items from the collection
                foreach (object oKey in gs.DeletedKeys)
                {
                    foreach (Street.ILightBracket oBracket in oBracketCollection)
                    {
                        if (oBracket.BracketNumber == oKey.ToString())
                        {
                            result = oBracketCollection.Remove((IComponent) oBracket);
                            break;
                        }
                    }
                }
            }
            return result;
        }

        public Result OnDeleteLightLuminair()
        {
            Result result = Result.Success;
            GridState gs = (GridState)GetControlValueContaining("gdLuminair");
            Street.ILightLuminairCollection oLuminairCollection =
                    (Street.ILightLuminairCollection)LightLuminairCollection;
            //Now do actual deletion when we know of existence of collection
            if (oLuminairCollection != null && gs != null)
            {
                // loop through deleted rows list for grid and remove corresponding items from the collection
                foreach (object oKey in gs.DeletedKeys)
                {
                    foreach (Street.ILightLuminair oLuminair in oLuminairCollection)
                    {
                        if (oLuminair.LuminairNumber == oKey.ToString())
                        {
                            result = oLuminairCollection.Remove((IComponent)oLuminair);
                            break;
                        }
                    }
                }
            }
            return result;
        }

        public Result OnLightBracketLoadGrid(params object[] val)
        {
            Result result = Result.Success;
            GridState gs = (GridState)GetControlValueContaining("gdBracket");
            if (gs != null)
            {
                gs.Refresh(true);
            }
            return result;
        }

        public Result OnLightLuminairLoadGrid(params object[] val)
        {
            Result result = Result.Success;
            GridState gs = (GridState)GetControlValueContaining("gdLuminair");
            if (gs != null)
            {
                gs.Refresh(true);
            }
            return result;
        }

        #endregion

        public Result OnManufacturerPopup()
        {
            Result result = Result.Success;
            // The current manufacturer text is passed so the popup can start from it.
            string thisText = (string)GetControlValContaining("ebManufacturer");
            result = CallChildApplet("Welririx.Resources.ManufacturerPopupApplet",
                                                    new EventDelegate(OnManufacturerPopupClosed), thisText);
            return result;

        }

        /// <summary>
        /// Writes the first returned value, as text, into the decorated manufacturer box; an empty
        /// or null parameter list changes nothing.
        /// </summary>
        public Result OnManufacturerPopupClosed(params object[] parameters)
        {
            Result res = Result.Success;
            if (parameters != null && parameters.Length > 0)
            {
                string strTxt = parameters[0].ToString();
                string targetControl = GetDecoratedName("ebManufacturer");
                res +=  SetControlValue(targetControl, strTxt);           
            }
            return res;
        }

        /// <summary>
        /// Accepts the address popup's return without acting on it.
        /// </summary>
        public Result OnAddressPopupClosed(int key)
        {
            return Result.Success;
        }

        // Event handler for map drawer
        public Result OnMapDrawerSetLocation(IComponent SelectedComp)
        {
            // Every early exit returns Success, so a missing selection, component or asset leaves
            // the asset unchanged and raises no error.
            Result result = Result.Success;
            if (SelectedComp == null)
            {
                return result;
            }

            IComponent oComp = base.CompList.GetByID(m_ASSET);
            if (oComp == null)
            {
                return result;
            }

            IAsset oFeeAcct = (IAsset)oComp.GetProperty("Asset");
            if (oFeeAcct == null)
            {
                return result;
            }

            // The selected component's primary key is cast to int and stored on the asset as an
            // address or parcel key; any other component type is ignored.
            int iSelectedKey = Converter.CastToInt(SelectedComp.PrimaryKey);
            if (SelectedComp is IAddress)
            {
                oFeeAcct.Address.AddressKey = iSelectedKey;
                // When an address child applet is open, it gets the same key through
                // OnAddrPopupClose so it shows the chosen address.
                VisualDelegate child = FindChild("Welririx.Property.AddressFullApplet");
                if (child != null)
                {
                    result = CallChildApplet(child, "OnAddrPopupClose", iSelectedKey);
                }
            }
            else if (SelectedComp is IParcel)
            {
                oFeeAcct.Parcel.ParcelKey = iSelectedKey;
            }
            return result;
        }       
        #endregion
    }
}
