/*
 * Builds and refreshes the Life History summary tab of the asset viewer. Rule_swpLifeHistory loads
 * the tab's user control, reloads the current asset, adds the optional recent-activity panels,
 * then reads per-section preference strings of the form "order;ID;visible" to decide which summary
 * boxes to draw and in what order, calling the matching OnLH_Load method after each box. Boxes are
 * stacked vertically by a pixel offset passed by ref through AddGBWithLocalizedString and
 * AddGroupBoxToLifeHistoryPane, so the order of calls sets each box's position.
 * FillOutLifeHistorySummary only calls the loaders again for the current asset, and the preference
 * helpers read the user's AssetLifeHistory settings, treating a missing setting as shown.
 */
using System;
using int32 = System.Int32;
using String = System.String;
using DateTime = System.DateTime;
using Boolean = System.Boolean;
using Unit = System.Web.UI.WebControls.Unit;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Collections;

using Welririx.Core.Prefs;
using Welririx.Core.OracleGlobalization;

using Welririx.Core.Rules;
using Welririx.Core.Search;
using Welririx.Core.UserAttributes;
using Welririx.Core.Exceptions;

using Welririx.UI.Web;

using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Search;
using int16 = System.Int16;
using Welririx.UI.Web.Search.Controls;


namespace Welririx.AssetManagement
{
	public partial class AssetInfoViewerApplet : InfoViewerApplet
    {

        #region LifeHistory

        /// <summary>
        /// Rule handler that draws the Life History tab; keys[0] names the tab passed to FillTab,
        /// so at least one key must be supplied. Work runs in stages, and each stage combines its
        /// Result into rResults with += and later stages run only while IsSuccess still holds. The
        /// method returns whatever Result it has built up, even when it stops early.
        /// </summary>
        public Result Rule_swpLifeHistory(params object[] keys)
        {
            // Starts as success so that a run with nothing to draw still reports success.
            Result rResults = Result.Success;

            //load the dashboard UI for Life History from resource.
            rResults = FillTab("TPViewer", (string)keys[0], PagePath + appletPath + "InfoViewer_LifeHistory.ascx");

            // Everything below adds controls to the loaded user control, so it is skipped when the
            // control could not be placed in the TPViewer tab.
            if (rResults.IsSuccess)
            {
                //Get current asset
                IAsset oAsset = (IAsset)CompList.GetByID(BO_Asset);
                // A separate asset component is created and loaded from its key, so the summary
                // works on a freshly loaded copy rather than on the instance held in CompList.
                IAsset oDummyAsset;

                // NewComponent can return null; in that case nothing is loaded and the whole
                // drawing stage below is skipped.
                oDummyAsset = ServerApplication.NewComponent<IAsset>(CurrentUser);
                if (oDummyAsset != null)
                {
                    oDummyAsset.AssetKey = oAsset.AssetKey;
                    rResults += oDummyAsset.LoadByKey();
                }
                // Both the component and its LoadByKey result must be good before any box is
                // drawn, because every section reads AssetType and other data from this copy.
                if (oDummyAsset != null && rResults.IsSuccess)//If all above successfull
                {
                    // Get a dependent component so we can search for localised text strings in the asset resources
                    IAsset oDependantAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;
                    // Running vertical offset in pixels; each panel and box added below is placed
                    // at the current value and then pushes it down by its own height.
                    int optionsTotalHeight = 0;
                    // These four flags come from GetUserPreference, which treats a missing setting
                    // as true, so the recent-activity panels are shown unless the user has turned
                    // them off.
                    bool bWS = GetUserPreference("bWorkStatus");
                    bool bWO = GetUserPreference("bRecentWorkOrders");
                    bool bSR = GetUserPreference("bRecentServiceRequests");
                    bool bIR = GetUserPreference("bRecentInspections");
                    // Setup the pretty work order part - summary
                    if (bWS && CurrentUser.HasPurchasedServerLicense("Work Management"))
                    {
                        // The flags are passed along with the offset so each panel builder can see
                        // which of the other panels are also being drawn.
                        rResults += CreateLifeHistoryWorkStatusGB(oDummyAsset, ref optionsTotalHeight, bWS, bWO, bSR, bIR);
                    }
                  
                    // Each recent panel is gated both on the previous stage succeeding and on its
                    // own preference plus licence check; a failure in one panel stops all the
                    // panels after it.
                    if (rResults.IsSuccess)
                    {
                        // Setup the pretty work order part - Recent work orders
                        if (bWO && CurrentUser.HasPurchasedServerLicense("Work Management"))
                        {
                            rResults += CreateLifeHistoryRecentWorkOrders(oDummyAsset, ref optionsTotalHeight, bWS, bWO, bSR, bIR);
                        }
                    }
                    
                    if (rResults.IsSuccess)
                    {
                        // Setup the pretty service request part - Recent service requests
                        if (bSR && CurrentUser.HasPurchasedServerLicense("Customer Service"))
                        {
                            rResults += CreateLifeHistoryRecentServiceRequests(oDummyAsset, ref optionsTotalHeight, bWS, bWO, bSR, bIR);
                        }
                    }
                    
                    if (rResults.IsSuccess)
                    {
                        // Setup the pretty inspections part - recent inspections
                        if (bIR) 
                        {
                            // Create it only if user turned the preference on                  

                            bool bRecentInspactionAllowed = false;
                            // Asset types 37 and 110 need the Asset Fleet Management licence
                            // before recent inspections are shown; every other asset type gets
                            // them without that licence.
                            int currenttype = oDummyAsset.AssetType.AssetType;
                            if (currenttype == 37 || currenttype == 110)
                            {
                                if (CurrentUser.HasPurchasedServerLicense("Asset Fleet Management"))   // Fleet Management license
                                {
                                    bRecentInspactionAllowed = true;
                                }
                            }
                            else { bRecentInspactionAllowed = true; }

                            // The flag starts false, so for types 37 and 110 without the licence
                            // the recent inspections panel is simply not drawn and no error is
                            // added to rResults.
                            if (bRecentInspactionAllowed)
                            {
                                rResults += CreateLifeHistoryRecentInspections(oDummyAsset, ref optionsTotalHeight, bWS, bWO, bSR, bIR);
                            }
                        }
                    }
                    
                    // We need to increment the total by the sub heading height (for the button).
                    optionsTotalHeight = (optionsTotalHeight > 0) ? optionsTotalHeight + 42 : optionsTotalHeight;

                    // By this point optionsTotalHeight has had 42 added when any recent panel was
                    // drawn, so the first summary box starts below the sub heading; with no panels
                    // it stays at 0.
                    if (rResults.IsSuccess)
                    {
                        //Get the User preference for displaying applicable LifeHistory tables      
                        string sAssetIndexes = GetPreferences("AssetIndexes");
                        // GetPreferences returns "" when a setting is missing or is not a string,
                        // and the empty string is what the checks below treat as "no saved order,
                        // show by default".
                        string sAssociatedParts = GetPreferences("AssociatedParts");
                        string sContacts = GetPreferences("Contacts");
                        string sFailures = GetPreferences("Failures");
                        string sFuelUsage = GetPreferences("FuelUsage");
                        string sInspections = GetPreferences("Inspections");
                        string sInspectionSchedules = GetPreferences("InspectionSchedules");
                        string sLocationHistory = GetPreferences("LocationHistory");
                        string sMaintenanceSchedules = GetPreferences("MaintenanceSchedules");
                        string sUsage = GetPreferences("Usage");
                        string sUsageAreaHistory = GetPreferences("UsageAreaHistory");
                        string sValuations = GetPreferences("Valuations");
                        string sWarranties = GetPreferences("Warranties");
                        string sWorkOrders = GetPreferences("WorkOrders");
                        string sServiceRequests = GetPreferences("ServiceRequests");
                        string sUsePermits = GetPreferences("UsePermits");
                        string sAssetGroups = GetPreferences("AssetGroups");
                        // add the asset risk event preference
                        string sAssetRiskEvents = GetPreferences("AssetRiskEvents");

                        // Loads the default list of Life History items; the saved preference
                        // strings only override each item's Order value, so items without a saved
                        // preference keep their default order.
                        AssetLHPreferenceConfig oAssetLHPrefConfig = new AssetLHPreferenceConfig();
                        oAssetLHPrefConfig.Load();
                        // Each array keeps the split preference string so the drawing loop can
                        // later read element [2], the visibility flag; the arrays stay null when
                        // the matching preference string is empty.
                        string[] arrloadAssetIndexes = null;
                        string[] arrloadAssociatedParts = null;
                        string[] arrloadContacts = null;
                        string[] arrloadFailures = null;
                        string[] arrloadFuelUsage = null;
                        string[] arrloadInspections = null;
                        string[] arrloadInspectionSchedules = null;
                        string[] arrloadLocationHistory = null;
                        string[] arrloadMaintenanceSchedules = null;
                        string[] arrloadUsage = null;
                        string[] arrloadUsageAreaHistory = null;
                        string[] arrloadValuations = null;
                        string[] arrloadWarranties = null;
                        string[] arrloadWorkOrders = null;
                        string[] arrloadServiceRequests = null;
                        string[] arrloadUsePermits = null;
                        string[] arrloadAssetGroups = null;
                         // add the asset risk event preference
                        string[] arrloadAssetRiskEvents = null;


                        // Save the order in AssetLifeHistory objects ****
                        if (sAssetIndexes != "")
                        {
                            // A saved string splits into order, item ID and visibility, for
                            // example "3;AssetIndexes;true" gives Order 3 to the AssetIndexes
                            // item. At least two parts are needed for the SetOrder call on the
                            // next line.
                            arrloadAssetIndexes = sAssetIndexes.Split(';');
                            // SetOrder finds the item by its ID in element [1] and writes element
                            // [0] as its order; every block below repeats this for one section.
                            SetOrder(ref oAssetLHPrefConfig, arrloadAssetIndexes[0], arrloadAssetIndexes[1]);
                        }
                        if (sAssociatedParts != "")
                        {
                            arrloadAssociatedParts = sAssociatedParts.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadAssociatedParts[0], arrloadAssociatedParts[1]);
                        }
                        if (sContacts != "")
                        {
                            arrloadContacts = sContacts.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadContacts[0], arrloadContacts[1]);
                        }
                        if (sFailures != "")
                        {
                            arrloadFailures = sFailures.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadFailures[0], arrloadFailures[1]);
                        }
                        if (sFuelUsage != "")
                        {
                            arrloadFuelUsage = sFuelUsage.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadFuelUsage[0], arrloadFuelUsage[1]);
                        }
                        if (sInspections != "")
                        {
                            arrloadInspections = sInspections.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadInspections[0], arrloadInspections[1]);
                        }
                        if (sInspectionSchedules != "")
                        {
                            arrloadInspectionSchedules = sInspectionSchedules.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadInspectionSchedules[0], arrloadInspectionSchedules[1]);
                        }
                        if (sLocationHistory != "")
                        {
                            arrloadLocationHistory = sLocationHistory.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadLocationHistory[0], arrloadLocationHistory[1]);
                        }
                        if (sMaintenanceSchedules != "")
                        {
                            arrloadMaintenanceSchedules = sMaintenanceSchedules.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadMaintenanceSchedules[0], arrloadMaintenanceSchedules[1]);
                        }
                        if (sUsage != "")
                        {
                            arrloadUsage = sUsage.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadUsage[0], arrloadUsage[1]);
                        }
                        if (sUsageAreaHistory != "")
                        {
                            arrloadUsageAreaHistory = sUsageAreaHistory.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadUsageAreaHistory[0], arrloadUsageAreaHistory[1]);
                        }
                        if (sValuations != "")
                        {
                            arrloadValuations = sValuations.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadValuations[0], arrloadValuations[1]);
                        }
                        if (sWarranties != "")
                        {
                            arrloadWarranties = sWarranties.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadWarranties[0], arrloadWarranties[1]);
                        }
                        if (sWorkOrders != "")
                        {
                            arrloadWorkOrders = sWorkOrders.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadWorkOrders[0], arrloadWorkOrders[1]);
                        }
                        if (sServiceRequests != "")
                        {
                            arrloadServiceRequests = sServiceRequests.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadServiceRequests[0], arrloadServiceRequests[1]);
                        }

                        if (sUsePermits != "")
                        {
                            arrloadUsePermits = sUsePermits.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadUsePermits[0], arrloadUsePermits[1]);
                        }

                        if (sAssetGroups != "")
                        {
                            arrloadAssetGroups = sAssetGroups.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadAssetGroups[0], arrloadAssetGroups[1]);
                        }
                         // add the asset risk event preference

                        if (sAssetRiskEvents != "")
                        {
                            arrloadAssetRiskEvents = sAssetRiskEvents.Split(';');
                            SetOrder(ref oAssetLHPrefConfig, arrloadAssetRiskEvents[0], arrloadAssetRiskEvents[1]);
                        }

                        // Now we have the config, process it
                        for (int i = 1; i <= oAssetLHPrefConfig.Items.Count; i++)
                        {
                            // Positions run from 1 up to the item count; for each position the
                            // first item in the list whose Order equals it is drawn, and the inner
                            // loop then breaks. A position that no item holds draws nothing, and
                            // an item whose order lies outside 1..Count is never reached.
                            bool bFoundOrder = false;
                            // Items are scanned in list order, so when two items share the same
                            // Order only the one that comes first in the list is drawn for that
                            // position.
                            foreach (AssetLHPreferenceItem oItem in oAssetLHPrefConfig.Items)
                            {
                                // The flag is reset for every position, so a match found for one
                                // position does not carry over into the next.
                                if (oItem.Order == i)
                                {
                                    bFoundOrder = true;
                                }
                                // The branches below are tested only for the item that matched the
                                // current position; each ends with break so that no other item is
                                // looked at for this position.
                                if (bFoundOrder)
                                {
                                    // Each branch pairs the item's ID with its own show rule: a ""
                                    // preference means shown, otherwise element [2] of the saved
                                    // string is parsed as a Boolean, and some sections also need a
                                    // licence, an asset type, or an attribute on the asset.
                                    if (oItem.ID == "AssetIndexes")
                                    {
                                        // Same type rule as the recent inspections panel: asset
                                        // types 37 and 110 need the Asset Fleet Management
                                        // licence, all other types are always allowed.
                                        bool bIndexAllowed = false;
                                        int currenttype = oDummyAsset.AssetType.AssetType;
                                        if (currenttype == 37 || currenttype == 110)
                                        {
                                            if (CurrentUser.HasPurchasedServerLicense("Asset Fleet Management"))   // Fleet Management license
                                            {
                                                bIndexAllowed = true;
                                            }
                                        }
                                        else { bIndexAllowed = true; }
                                        // Unlike the other sections, asset indexes also count as
                                        // shown when the saved string has only two parts, so
                                        // "2;AssetIndexes" shows the box without a third element.
                                        if (bIndexAllowed && (sAssetIndexes == "" || arrloadAssetIndexes.Length <= 2 || Boolean.Parse(arrloadAssetIndexes[2])))
                                        {
                                            //store the indexes of type AssetIndexHistory
                                            IAssetIndexHistory[] tmpAIHIndexes = new IAssetIndexHistory[0];
                                            // Fills the array passed by ref with the asset's
                                            // current index history; the empty array created above
                                            // is what is passed in.
                                            oDummyAsset.GetCurrentIndexes(true, ref tmpAIHIndexes);
                                            // Stores the full list under AIHINDEXES first; the
                                            // filtered list saved further down replaces it under
                                            // the same key.
                                            this.SaveStateValue("AIHINDEXES", tmpAIHIndexes);

                                            // The user may have turned off this set of indexes (they're pretty useless), so let's check it
                                            int iShow = 0;
                                            // Counts only indexes flagged ShowLifeHistory, since
                                            // only those get a label in the box and an entry in
                                            // the saved array.
                                            foreach (IAssetIndexHistory oTmpIndex in tmpAIHIndexes)
                                            {
                                                if (oTmpIndex.Index.ShowLifeHistory) { iShow++; }
                                            }
                                            // Save this to a new array
                                            IAssetIndexHistory[] loadAIHIndexes = new IAssetIndexHistory[iShow];
                                            // Example: with four indexes of which two are flagged,
                                            // iShow is 2, the labels become LBL_AssetIndex0 and
                                            // LBL_AssetIndex1, and loadAIHIndexes holds those two
                                            // in their original order.
                                            if (iShow > 0)
                                            {
                                                // Save the labels that have localized strings to an array
                                                string[] labelCaption = new string[iShow];
                                                // i2 indexes both the label array and the filtered
                                                // index array, so label LBL_AssetIndexN always lines
                                                // up with the Nth shown index.
                                                int i2 = 0;
                                                foreach (IAssetIndexHistory oIndex in tmpAIHIndexes)
                                                {
                                                    if (oIndex.Index.ShowLifeHistory)
                                                    {
                                                        // Label IDs are numbered from 0 in the order the
                                                        // shown indexes appear, giving each one its own
                                                        // control ID for later filling.
                                                        labelCaption[i2] = "LBL_AssetIndex" + i2;
                                                        loadAIHIndexes[i2] = oIndex;
                                                        i2++;
                                                    }
                                                }
                                                // Create the box
                                                rResults += AddGBWithLocalizedString("AssetIndexes", ref optionsTotalHeight, oDependantAsset, labelCaption); 
                                            }
                                            else // To keep the nice UI, still draw the box with no indexes
                                            {
                                                // With no shown indexes a single LBL_AssetIndex
                                                // label is drawn, so the box still appears with its
                                                // normal height and Details button.
                                                rResults += AddGBWithLocalizedString("AssetIndexes", ref optionsTotalHeight, oDependantAsset, "LBL_AssetIndex");
                                            } 
                                            
                                            // Saved as a zero-length array when no index is shown,
                                            // so the stored value is an empty array rather than
                                            // the full unfiltered list.
                                            this.SaveStateValue("AIHINDEXES", loadAIHIndexes); // Save this for later loading
                                            
                                            // The loader runs after the box exists because it
                                            // fills labels that AddGBWithLocalizedString has just
                                            // created.
                                            rResults += OnLH_LoadAssetIndexes(oDummyAsset); // Load the AIH's
                                        }
                                        // Breaks even when the box was not allowed, so a hidden
                                        // section still uses up its position without drawing
                                        // another item in its place.
                                        break;
                                    }


                                    else if (oItem.ID == "AssociatedParts")
                                    {
                                        // Associated parts need the Inventory Control licence, the
                                        // visibility flag, and either a system asset type or an
                                        // AssocParts attribute on this asset.
                                        if (CurrentUser.HasPurchasedServerLicense("Inventory Control") &&
                                           (sAssociatedParts == "" || Boolean.Parse(arrloadAssociatedParts[2])) &&
                                          (oDummyAsset.AssetType.IsSystemType() || HasAttribute("AssocParts", oDummyAsset)))
                                        {
                                            rResults += AddGBWithLocalizedString("AssociatedParts", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_NumAssocParts");
                                            rResults += OnLH_LoadAssociatedParts(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "Contacts")
                                    {
                                        // Contacts have no licence rule; a system asset type or a
                                        // Contacts attribute on the asset is enough once the
                                        // visibility flag allows it.
                                        if ((sContacts == "" || Boolean.Parse(arrloadContacts[2])) &&
                                          (oDummyAsset.AssetType.IsSystemType() || HasAttribute("Contacts", oDummyAsset)))
                                        {
                                            rResults += AddGBWithLocalizedString("Contacts", ref optionsTotalHeight, oDependantAsset, "LBL_NumContacts");
                                            rResults += OnLH_LoadContacts(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "Failures")
                                    {
                                        // Failures depend only on the visibility preference, so
                                        // every asset type can show this box.
                                        if (sFailures == "" || Boolean.Parse(arrloadFailures[2]))
                                        {
                                            rResults += AddGBWithLocalizedString("Failures", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_FailureReport", "LBL_LastNextFailure");
                                            rResults += OnLH_LoadFailures(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "FuelUsage")
                                    {
                                        // Fuel usage is shown for component type codes PEQ, VEH
                                        // and FEQ, or for any asset that has a FuelUsage
                                        // attribute, once the visibility flag allows it.
                                        if ((sFuelUsage == "" || Boolean.Parse(arrloadFuelUsage[2])) &&
                                          (((string)oDummyAsset.AssetType.ComponentTypeCode).CompareTo("PEQ") == 0 ||
                                          ((string)oDummyAsset.AssetType.ComponentTypeCode).CompareTo("VEH") == 0 ||
                                          ((string)oDummyAsset.AssetType.ComponentTypeCode).CompareTo("FEQ") == 0 || HasAttribute("FuelUsage", oDummyAsset)))
                                        {
                                            rResults += AddGBWithLocalizedString("FuelUsage", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_FuelUsed", "LBL_LastFueled");
                                            rResults += OnLH_LoadFuelUsage(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "Inspections")
                                    {
                                        // Inspections use the same licence rule for asset types 37
                                        // and 110 as the recent inspections panel and the asset
                                        // indexes box.
                                        bool bInspectionAllowed = false;
                                        int currenttype = oDummyAsset.AssetType.AssetType;
                                        if (currenttype == 37 || currenttype == 110)
                                        {
                                            if (CurrentUser.HasPurchasedServerLicense("Asset Fleet Management"))   // Fleet Management license
                                            {
                                                bInspectionAllowed = true;
                                            }
                                        }
                                        else { bInspectionAllowed = true; }
                                        // Both the type or licence check and the visibility flag
                                        // must pass before the box and its loader run.
                                        if (bInspectionAllowed && (sInspections == "" || Boolean.Parse(arrloadInspections[2])))
                                        {
                                            rResults += AddGBWithLocalizedString("Inspections", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_NumInspections1", "LBL_LastInspection");
                                            rResults += OnLH_LoadInspections(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "InspectionSchedules")
                                    {
                                        // Inspection schedules repeat the same asset type and
                                        // licence rule before looking at the user's visibility
                                        // setting.
                                        bool bInspectionSchedAllowed = false;
                                        int currenttype = oDummyAsset.AssetType.AssetType;
                                        if (currenttype == 37 || currenttype == 110)
                                        {
                                            if (CurrentUser.HasPurchasedServerLicense("Asset Fleet Management"))   // Fleet Management license
                                            {
                                                bInspectionSchedAllowed = true;
                                            }
                                        }
                                        else { bInspectionSchedAllowed = true; }
                                        if (bInspectionSchedAllowed && (sInspectionSchedules == "" || Boolean.Parse(arrloadInspectionSchedules[2])))
                                        {
                                            rResults += AddGBWithLocalizedString("InspectionSchedules", ref optionsTotalHeight, oDependantAsset,
                                               "LBL_NumInspectionSchedules1", "LBL_NumGroupInspSchedules", "LBL_NextScheduledInspection");
                                            rResults += OnLH_LoadInspectionSchedules(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "LocationHistory")
                                    {
                                        // Location history needs an equipment-type asset as judged
                                        // by IsAssetEquipmentType, or an Install attribute on the
                                        // asset.
                                        if ((sLocationHistory == "" || Boolean.Parse(arrloadLocationHistory[2])) &&
                                          (BaseClassUtil.IsAssetEquipmentType(oDummyAsset.AssetType.AssetType) || HasAttribute("Install", oDummyAsset)))
                                        {
                                            rResults += AddGBWithLocalizedString("LocationHistory", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_NumLocHistories", "LBL_CurrentLocation");
                                            rResults += OnLH_LoadLocationHistory(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "MaintenanceSchedules")
                                    {
                                        // Maintenance schedules depend only on the visibility
                                        // preference; the box gets three labels, so it is drawn
                                        // taller than the two-label boxes.
                                        if (sMaintenanceSchedules == "" || Boolean.Parse(arrloadMaintenanceSchedules[2]))
                                        {
                                            rResults += AddGBWithLocalizedString("MaintenanceSchedules",
                                                ref optionsTotalHeight, oDependantAsset, "LBL_NumMaintenanceSchedules",
                                                "LBL_NumGroupMaintSchedules", "LBL_NextScheduledMaintenance");
                                            rResults += OnLH_LoadUnitMaintenanceSchedules(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "Usage")
                                    {
                                        // Usage needs all three checks: visibility, an equipment
                                        // type or Usage attribute, and EquipmentUsageValidation
                                        // passing for this asset type.
                                        if ((sUsage == "" || Boolean.Parse(arrloadUsage[2])) &&
                                          (BaseClassUtil.IsAssetEquipmentType(oDummyAsset.AssetType.AssetType) || HasAttribute("Usage", oDummyAsset)) &&
                                          EquipmentUsageValidation(oDummyAsset.AssetType.AssetType))
                                        {
                                            rResults += AddGBWithLocalizedString("Usage", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_UsageReport", "LBL_LastUsageVolume");
                                            rResults += OnLH_LoadUsage(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "UsageAreaHistory")
                                    {
                                        // Usage area history is shown for equipment-type assets or
                                        // for assets with a UsageArea attribute.
                                        if ((sUsageAreaHistory == "" || Boolean.Parse(arrloadUsageAreaHistory[2])) &&
                                          (BaseClassUtil.IsAssetEquipmentType(oDummyAsset.AssetType.AssetType) || HasAttribute("UsageArea", oDummyAsset)))
                                        {
                                            rResults += AddGBWithLocalizedString("UsageAreaHistory", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_NumUsageAreas", "LBL_CurrentUsageArea");
                                            rResults += OnLH_LoadUsageAreaHistory(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "Valuations")
                                    {
                                        // Valuations are drawn only when the Asset Valuation
                                        // licence is held.
                                        if ((sValuations == "" || Boolean.Parse(arrloadValuations[2])) &&
                                          (CurrentUser.HasPurchasedServerLicense("Asset Valuation")))
                                        {
                                            rResults += AddGBWithLocalizedString("Valuations", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_NumValuations", "LBL_CurrentValuation");
                                            rResults += OnLH_LoadValuations(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "Warranties")
                                    {
                                        // The preference and item ID here are Warranties, while
                                        // the box, and therefore its button name and icon lookup,
                                        // use Warranty.
                                        if ((sWarranties == "" || Boolean.Parse(arrloadWarranties[2])) &&
                                          (oDummyAsset.AssetType.IsSystemType() || HasAttribute("Warranty", oDummyAsset)))
                                        {
                                            // Passing "Warranty" makes the localized title key
                                            // AssetInfoViewerApplet_WarrantyTitle and the Details
                                            // button ID Warranty.
                                            rResults += AddGBWithLocalizedString("Warranty", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_NumWarranties", "LBL_WarrantyExpire");
                                            rResults += OnLH_LoadWarranty(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "WorkOrders")
                                    {
                                        // Work orders need the Work Management licence, the same
                                        // licence that gates the recent work order panels above.
                                        if (CurrentUser.HasPurchasedServerLicense("Work Management") &&
                                           (sWorkOrders == "" || Boolean.Parse(arrloadWorkOrders[2])))
                                        {
                                            rResults += AddGBWithLocalizedString("WorkOrders", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_NumWorkOrders", "LBL_LastWOActivity");
                                            rResults += OnLH_LoadWorkOrders(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "ServiceRequests")
                                    {
                                        // Service requests need the Customer Service licence as
                                        // well as the visibility flag.
                                        if (CurrentUser.HasPurchasedServerLicense("Customer Service") &&
                                           (sServiceRequests == "" || Boolean.Parse(arrloadServiceRequests[2])))
                                        {
                                            rResults += AddGBWithLocalizedString("ServiceRequests", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_NumServiceRequests", "LBL_LastSRType");
                                            rResults += OnLH_LoadServiceRequests(oDummyAsset);
                                        }
                                        break;
                                    }

                                    else if (oItem.ID == "UsePermits")
                                    {
                                        // Use permits need the CDR licence; with five labels the
                                        // box is 110 + 3 × 28 = 194 pixels tall.
                                        if (CurrentUser.HasPurchasedServerLicense("CDR") &&
                                           (sUsePermits == "" || Boolean.Parse(arrloadUsePermits[2])))
                                        {
                                            rResults += AddGBWithLocalizedString("UsePermits", ref optionsTotalHeight, oDependantAsset,
                                                "LBL_NumUsePermits", "LBL_UsePermitRecentAdded", "LBL_NumUsePermitsLinked", "LBL_NumUsePermitsAssoc", "LBL_UsePermitRecentActivity");
                                            rResults += OnLH_LoadUsePermits(oDummyAsset);
                                        }
                                        break;
                                    }

                                    else if (oItem.ID == "AssetGroups")
                                    {
                                        // Convert.ToBoolean is used here in place of
                                        // Boolean.Parse, but it reads the same third element of
                                        // the saved string.
                                        if (sAssetGroups == "" || Convert.ToBoolean(arrloadAssetGroups[2]))
                                        {
                                            rResults += AddGBWithLocalizedString("AssetGroups", ref optionsTotalHeight, oDependantAsset, "LBL_AssetGroups");
                                            rResults += OnLH_LoadAssetGroups(oDummyAsset);
                                        }
                                        break;
                                    }


                                    else if (oItem.ID == "AssetRiskEvents")
                                    {
                                        // Asset risk events need the Strategic Asset Management
                                        // licence and the visibility flag.
                                        if (CurrentUser.HasPurchasedServerLicense("Strategic Asset Management") &&
                                           (sAssetRiskEvents == "" || Convert.ToBoolean(arrloadAssetRiskEvents[2])))
                                        {
                                            rResults += AddGBWithLocalizedString("AssetRiskEvents", ref optionsTotalHeight, oDependantAsset, "LBL_AssetRiskEvents");
                                            rResults += OnLH_LoadAssetRiskEvents(oDummyAsset);
                                        }
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            // Returns the combined Result of every stage that ran; an early failure ends drawing
            // but is still returned to the caller.
            return rResults;
        }

        /// <summary>
        /// Writes the parsed order onto every item whose ID equals sItem. An ID that matches no
        /// item changes nothing, and the config is changed in place.
        /// </summary>
        public void SetOrder(ref AssetLHPreferenceConfig oAssetLHPrefConfig, string sOrder, string sItem)
        {
            foreach (AssetLHPreferenceItem oItem in oAssetLHPrefConfig.Items)
            {
                if (oItem.ID == sItem)
                {
                    // The order text is turned into a number by Converter.CastToInt; the drawing
                    // loop only uses values from 1 to the item count.
                    oItem.Order = Converter.CastToInt(sOrder);
                }
            }   
        }

        /// <summary>
        /// Reruns the per-section loaders for the current asset without adding any boxes, so it
        /// relies on the labels drawn earlier by Rule_swpLifeHistory still being on the page.
        /// </summary>
        public Result FillOutLifeHistorySummary()
        {
            Result rResults = Result.Success;

            //Make sure current asset id is initial
            IAsset oAsset = (IAsset)CompList.GetByID(BO_Asset);

            // Nothing is loaded when the asset is not in CompList, and the result stays success.
            if (oAsset != null)
            {
                // Each section is gated by GetUserPreference, which is true when the setting is
                // missing or when its saved string has fewer than three parts.
                if (GetUserPreference("WorkOrders")) rResults += OnLH_LoadWorkOrders(oAsset);

                // Asset indexes are always reloaded, and this call's Result is not added to
                // rResults.
                OnLH_LoadAssetIndexes(oAsset);
                if (GetUserPreference("MaintenanceSchedules")) rResults += OnLH_LoadUnitMaintenanceSchedules(oAsset);
                if (GetUserPreference("InspectionSchedules")) rResults += OnLH_LoadInspectionSchedules(oAsset);
                if (GetUserPreference("Failures")) rResults += OnLH_LoadFailures(oAsset);
                if (GetUserPreference("Warranties")) rResults += OnLH_LoadWarranty(oAsset);
                if (GetUserPreference("Contacts")) rResults += OnLH_LoadContacts(oAsset);
                if (GetUserPreference("AssocParts")) rResults += OnLH_LoadAssociatedParts(oAsset);
                if (GetUserPreference("Valuations") && CurrentUser.HasPurchasedServerLicense("Asset Valuation"))
                    rResults += OnLH_LoadValuations(oAsset);
                if (GetUserPreference("Inspections")) rResults += OnLH_LoadInspections(oAsset);

                // Fuel usage is reloaded only for the component type codes that also get the fuel
                // box when drawing, without the attribute check used there.
                string componentCode = oAsset.AssetType.ComponentTypeCode;
                if (componentCode.CompareTo("PEQ") == 0 ||
                    componentCode.CompareTo("VEH") == 0 ||
                    componentCode.CompareTo("FEQ") == 0)
                {
                    if (GetUserPreference("FuelUsage")) rResults += OnLH_LoadFuelUsage(oAsset);
                }

                // Location, usage area and usage reloads apply only to equipment-type assets;
                // usage also needs EquipmentUsageValidation to pass.
                if (BaseClassUtil.IsAssetEquipmentType(oAsset.AssetType.AssetType))
                {
                    if (GetUserPreference("LocationHistory")) rResults += OnLH_LoadLocationHistory(oAsset);
                    if (GetUserPreference("UsageAreaHistory")) rResults += OnLH_LoadUsageAreaHistory(oAsset);
                    if (EquipmentUsageValidation(oAsset.AssetType.AssetType) && GetUserPreference("Usage"))
                        rResults += OnLH_LoadUsage(oAsset);
                }

                // Inspection activity and work status are also reloaded when their preferences
                // allow it.
                if (GetUserPreference("InspectionActivities")) rResults += OnLH_LoadInspectionActivityGrid(oAsset);
                if (GetUserPreference("bWorkStatus")) rResults += OnLH_LoadWorkStatus(oAsset);

            }

            return rResults;
        }
#endregion

       #region Preferences
        /// <summary>
        /// Reads one raw AssetLifeHistory preference string, such as "order;ID;visible", for use by
        /// the ordering code above.
        /// </summary>
        private string GetPreferences(string str)
        {
            string retVal = "";
            // Settings are read from the Welririx8 / AssetLifeHistory group of the current user's
            // preferences, keyed by section name.
            object o = CurrentUser.Preferences.Get("Welririx8", "AssetLifeHistory", str);
            // Any missing or non-string value becomes "", which callers treat as "no saved order,
            // show by default".
            if (o != null && o is string)
            {
                retVal = (string)o;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the specified summary information preference
        /// </summary>
        /// <param name="summaryInfo">information section</param>
        /// <returns>bool - true(default)/false - visibility of section display</returns>
        private bool GetUserPreference(string summaryInfo)
        {
            // Default true: a missing setting, or one that is neither bool nor string, leaves the
            // section shown.
            bool bRetVal = true;
            object o = CurrentUser.Preferences.Get("Welririx8", "AssetLifeHistory", summaryInfo);
            // A bool setting is used as it is; a string setting is read in the same
            // "order;ID;visible" form as GetPreferences.
            if (o != null)
            {
                if (o is bool)
                    bRetVal = (bool)o;
                // Example: "4;Failures;false" splits into three parts and the third parses to
                // false, so the result is false; "4;Failures" has only two parts and stays true.
                if (o is string)
                {
                    string str = (string)o;
                    string[] arr = null;
                    arr = str.Split(new char[] { ';' });
                    // Only a third element that parses to false hides the section; true or extra
                    // parts leave the default in place.
                    if (arr.Length > 2 && !Boolean.Parse(arr[2]))
                    {
                        bRetVal = false;
                    }
                }
            }
            else
            {
                bRetVal = true;
            }
            return bRetVal;
        }
        #endregion


        #region Asset Interactions
        /// <summary>
        /// Builds the localized box title from the section name, for example "Contacts" gives the
        /// key AssetInfoViewerApplet_ContactsTitle, then draws the box with the given label IDs and
        /// moves top_pos down.
        /// </summary>
        public Result AddGBWithLocalizedString(string title, ref int top_pos, IAsset oDummyAsset, params string[] strings )
        {
            Result rResults = Result.Success;

            // Get the localized string from the asset resources
            string gbTitle = "AssetInfoViewerApplet_" + title + "Title";
            // Get the LifeHistory title specific localized string 
            rResults += ServerApplication.Strings.LoadLocalString(ref gbTitle, oDummyAsset, gbTitle);

            // title also becomes the button name, which sets the Details button ID, its rule
            // parameter and the icon choice.
            rResults += AddGroupBoxToLifeHistoryPane(gbTitle, title, ref top_pos, strings);
          
            //Add a pad after each summary detail box

            top_pos = top_pos + 5;
            // The extra 5 pixels keep a gap between boxes; they are added even when the box could
            // not be placed in the group area.
            return rResults;
        }
     
        /// <summary>
        /// Draws one summary box at TOP_pos with one empty bulleted label per entry in labels and a
        /// Details button, then adds the box's height to TOP_pos. The labels start empty and are
        /// filled later by the matching loader.
        /// </summary>
        public Result AddGroupBoxToLifeHistoryPane(string gbTitle, string buttonName, ref int TOP_pos, params string[] labels)
        {
            // Label rows start 57 pixels below the top of the box and each further row sits 20
            // pixels lower.
            int tOP = 57;
            string tempOuterVal;
            int outerTempI = 0;
            int iBottom = 0;

            Result rResults = Result.Success;

            // The tile panel item is the box itself; every label template and the button are added
            // to it before it goes into the group area.
            ipsTilePanelItem gaIPTPI = new ipsTilePanelItem();
            //Set group box title
            gaIPTPI.Title = gbTitle;

            // getIconClass picks the icon from the button name, falling back to "notes" for names
            // it does not list.
            gaIPTPI.IconUrl = getIconClass(buttonName);

            TextTemplate ttTT;
            Label LABELTemp;

            //Draw all the labels
            foreach (string label in labels)
            {
                // Each label gets its own template so it can be placed by its own TOP style inside
                // the box.
                ttTT = new TextTemplate();
                LABELTemp = new Label();
                LABELTemp.Text = "";
                LABELTemp.ID = label;
                // Label and template widths come from the m_LABELWIDTH and m_TEMPLATEWIDTH fields.
                LABELTemp.Width = Unit.Pixel(m_LABELWIDTH);
                LABELTemp.AllowInternalLineBreak = false;
                ttTT.Labels.Add(LABELTemp);
                ttTT.Template = "{img:BulletImage.gif}{0}";
                ttTT.Width = Unit.Pixel(m_TEMPLATEWIDTH);
                ttTT.Style.Add("LEFT", "40px");
                ttTT.AllowInternalLineBreak = false;
                // Example: three labels are placed at 57px, 77px and 97px.
                tempOuterVal = tOP.ToString() + "px";
                ttTT.Style.Add("TOP", tempOuterVal);
                outerTempI++;

                // outerTempI counts the labels drawn so far, so this is true only for the last
                // one.
                if (outerTempI == labels.Length)
                {
                    ttTT.ID = buttonName;
                }

                // Moves down one 20-pixel row for the next label.
                tOP = tOP + 20;
                gaIPTPI.Controls.Add(ttTT);
            }

            // Create our 'Details' button
            Button buttonDetailsTemp = new Button();
            // The button's ID and its rule parameter both carry the section name, so one
            // OnLHDetailButtonClick rule can tell which box was clicked.
            buttonDetailsTemp.ID = buttonName;
            // Clicking runs the OnLHDetailButtonClick server rule.
            buttonDetailsTemp.ClickRuleId = "OnLHDetailButtonClick";
            buttonDetailsTemp.ServerRuleParameter = buttonName;
            buttonDetailsTemp.UpImageUrl = "Details.gif";
            buttonDetailsTemp.DownImageUrl = "Details_pressed.gif";
            buttonDetailsTemp.OverImageUrl = "Details_mouseover.gif";
            buttonDetailsTemp.ButtonText = "Details";

            // The header button strings are set to the same section name as the button.
            gaIPTPI.HeaderButtonStrings = buttonName; ;
            gaIPTPI.Controls.Add(buttonDetailsTemp);

            gaIPTPI.FollowsRightEdge = true;

            //Calculate the offset
            if (outerTempI > 2)
            {
                // Height is 110 pixels for up to two labels, plus 28 for each further label; three
                // labels give 110 + 28 = 138.
                iBottom = 110 + ((outerTempI - 2) * 28);
            }
            else
            {
                iBottom = 110;
            }

            // The row spacing of 20 is smaller than the 28 added per label, so boxes with many
            // labels get extra room at the bottom.
            gaIPTPI.Height = Unit.Pixel(iBottom);

            //Set options to be ABSOLUTE and positioned from top
            gaIPTPI.Style.Add("POSITION", "absolute");
            // Absolute positioning at TOP_pos is what stacks boxes one below another inside the
            // group area.
            tempOuterVal = TOP_pos.ToString() + "px";
            gaIPTPI.Style.Add("TOP", tempOuterVal);

            //Add the whole box to the IPTP
            GroupArea LH_GroupArea = (GroupArea)FindControl("LH_GroupArea");
            // The group area comes from the loaded Life History control; if it is missing the box
            // is not added and TOP_pos is left unchanged.
            if (LH_GroupArea != null)
            {
                LH_GroupArea.Controls.Add(gaIPTPI);

                //Record how tall this control is
                TOP_pos = TOP_pos + iBottom;
            }
            else
            {
                // NoDataFound is added to the result, which can stop the later stages in
                // Rule_swpLifeHistory.
                rResults += Result.NoDataFound;
            }

            return rResults;
        }

        /// <summary>
        /// Maps a section or button name to the icon class shown in the box header.
        /// </summary>
        private string getIconClass(string name)
        {
            // Names not listed, such as FuelUsage or LocationHistory, fall through to the default.
            switch (name)
            {
                case "Failures":
                    return "alert";
                case "AssetIndexes":
                    return "development";
                case "AssociatedParts":
                    return "tools";
                case "Contacts":
                    return "group";
                case "Inspections":
                    return "rule";
                case "InspectionSchedules":
                case "MaintenanceSchedules":
                    return "schedule";
                case "Valuations":
                    return "compensation";
                case "WorkOrders":
                case "ServiceRequests":
                    return "campaign";
                case "UsePermits":
                    return "book";
                case "AssetGroups":
                    return "folder";
                case "Warranty":
                case "AssetRiskEvents":
                    return "notes";
                // Warranty, AssetRiskEvents and any other name all use "notes".
                default:
                    return "notes";
            }
        }
        #endregion

         #region Assistant Methods
        /// <summary>
        /// Sets the text of a control by ID, used by loaders to fill labels drawn in the summary
        /// boxes.
        /// </summary>
        public Result SetLabelText(string labelName, string text)
        {
            Result res = Result.Success;
            // A direct cast: a control found under that ID must be a Label.
            Label tmpLabel = (Label)(this.FindControl(labelName));
            if (tmpLabel != null)
            {
                tmpLabel.Text = text;
            }
            else
            {
                // When no control has exactly this ID, SetControlValueContaining is asked to set
                // the value instead, and its Result is combined into the returned one.
                res += this.SetControlValueContaining(labelName, text);
            }
            return res;
        }
        #endregion

    }
}
