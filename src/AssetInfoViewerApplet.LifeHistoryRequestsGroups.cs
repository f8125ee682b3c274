/*
 * Builds the life-history summary panel of an asset info viewer. Each OnLH_Load* method here reads
 * one kind of history for a given asset (service requests, use permits, group memberships, risk
 * events), writes localized counts and summaries into named labels, and folds each step's Result
 * into the one it returns. OnLHDetailButtonClick records the chosen section in the shared
 * m_LifeHistorySummary field and opens a detail child applet, passing OnLifeHistoryRefresh as its
 * event delegate. When that delegate runs, it loads a fresh copy of the current asset and uses the
 * same field to call only the matching loader, so the field must be set before the child applet is
 * called. The private inspection helpers find open-inspection counts and scheduled inspection
 * dates from asset and group schedules.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Business.Rules;
using Welririx.Core.Data;
using Welririx.Core.Internal;
using Welririx.Core.Logging;
using Welririx.Core.Security;
using Welririx.Core.Validation;
using Welririx.CRM;
using Welririx.CDR;
using Welririx.UI;
using Welririx.UI.Base;
using Welririx.UI.Tags;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Filtering;
using Welririx.UI.Web.State;
namespace Welririx.AssetManagement
{
    public partial class AssetInfoViewerApplet : InfoViewerApplet
    {
        /// <summary>
        /// Fills the Service Request Life History Summary.
        /// </summary>
        public Result OnLH_LoadServiceRequests(IAsset oAsset)
        {
            // The result starts as Success and collects the outcomes of the localization and label
            // calls; the collection load itself is not added to it.
            Result result = Result.Success;
            string strLabel = "";

            int nUnresolvedSR = 0;
            bool bFirst = false;

            // A new, unloaded asset component is created only to pass as the context argument to
            // every LoadLocalString call below; no data is read from it.
            IAsset life = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;
            // With an explicit cast, a null return stays null and the whole section is skipped,
            // leaving both labels untouched and Success returned; a non-null object of another
            // type throws InvalidCastException.
            IServiceRequestCollection oSRCollection = (IServiceRequestCollection)NewComponent("Welririx.CRM.ServiceRequestCollection");

            // ********** Service Request Count **********
            if (oSRCollection != null)
            {
                // The filter and the descending ResolvedDateTime order must be set before Load.
                // The order is what lets the second loop below treat the first resolved request it
                // meets as the most recently resolved one.
                oSRCollection.Asset = oAsset.AssetKey;
                oSRCollection.SetOrderBy(new object[] { "ResolvedDateTime", OrderByDirection.Descending });
                oSRCollection.Load();

                if (oSRCollection.Count > 0)
                {
                    // Count the number of unresolved SR's
                    foreach (IServiceRequest oSR in oSRCollection)
                    {
                        // Only requests with IsResolved false are counted. For example, five
                        // requests of which two are resolved give a count of 3; an empty
                        // collection gives 0.
                        if (oSR.IsResolved == false)
                            nUnresolvedSR++;
                    }
                }
                
                // Display the number of unresolved Service Requests for this Asset
                strLabel = "AssetInfoViewerApplet_LH_SRCount";
                // This overload takes the resource key through ref and replaces it with the
                // formatted text, so strLabel holds display text after the call. The unresolved
                // count is the single format argument.
                result += ServerApplication.Strings.LoadLocalString(ref strLabel, life, strLabel, nUnresolvedSR.ToString());
                result += SetLabelText("LBL_NumServiceRequests", strLabel);

                // ********** Last Service Request Type and Date Resolved **********
                if (oSRCollection.Count > 0)
                {
                    // Requests are enumerated newest-resolved first, so the first resolved one
                    // found is shown and the loop stops at once. Unresolved requests are skipped
                    // wherever they fall in the order.
                    foreach (IServiceRequest oSR in oSRCollection)
                    {
                        if (oSR.IsResolved == true)
                        {
                            // bFirst records that a resolved request was displayed. It stays false
                            // when the collection is empty or nothing is resolved, and that
                            // selects the fallback text below.
                            bFirst = true;

                            if (bFirst == true)
                            {
                                DateTime dtDate = oSR.ResolvedDateTime;
                                strLabel = "AssetInfoViewerApplet_LH_SRSummary";
                                // The summary is formatted from the request type's name and the
                                // short date of ResolvedDateTime, in that order.
                                result += ServerApplication.Strings.LoadLocalString(ref strLabel, life, strLabel, oSR.RequestType.RequestType, dtDate.ToShortDateString());
                                SetLabelText("LBL_LastSRType", strLabel);
                                break;
                            }
                        }
                    }
                }

                // This is reached when no request was resolved, including when none exist. The
                // alternate resource key is loaded with no format arguments.
                if (bFirst == false)
                {
                    strLabel = "AssetInfoViewerApplet_LH_SRSummary2";
                    result += ServerApplication.Strings.LoadLocalString(ref strLabel, life, strLabel);
                    SetLabelText("LBL_LastSRType", strLabel);

                }
            }

            return result;
        }
        /// <summary>
        /// OnLH_LoadUsePermits.
        /// </summary>
        
		public Result OnLH_LoadUsePermits(IAsset oAsset)
        {
            // result is overwritten by the first CDR call below, so this initial value is never
            // the one returned.
            Result result = Result.Success;
            IAsset life = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;

 			// The three tables start empty and are filled by reference: one with the asset's own
 			// records and two with records of associated assets.
 			DataTable dtPrimaryAssetCDRInfo = new DataTable();
            DataTable dtAssocAssetCDRInfo = new DataTable();
			DataTable dtAssocAssetCDRNoActivity = new DataTable();

         // These resource keys are reused as variables: each is overwritten with its formatted
         // text once loaded.
         string strLabelUsePermitCountPrimary = "AssetInfoViewerApplet_LH_UsePermitCountPrimary";   
         string strLabelUsePermitSummary      = "AssetInfoViewerApplet_LH_UsePermitSummary";
         string strLabelUsePermitCountLinked  = "AssetInfoViewerApplet_LH_UsePermitCountLinked";
         string strLabelUsePermitCountAssoc   = "AssetInfoViewerApplet_LH_UsePermitCountAssoc";
         string strLabelUsePermitSummary2     = "AssetInfoViewerApplet_LH_UsePermitSummary2";
		 
       // These are the names of the labels that receive the counts and the two summaries.
       string strLblNumUsePermits          = "LBL_NumUsePermits"; 
	   string strLblUsePermitRecentAdded   = "LBL_UsePermitRecentAdded"; 
	   string strLblNumUsePermitsLinked    = "LBL_NumUsePermitsLinked"; 
	   string strLblNumUsePermitsAssoc	   = "LBL_NumUsePermitsAssoc"; 
	   string strLblUsePermitRecentActivity= "LBL_UsePermitRecentActivity";

       // The primary call assigns result instead of adding to it, so any earlier state is dropped.
       // Each call passes the module family name as a string.
       result = oAsset.GetCDRInfoForPrimaryAsset(true, CDRProductFamily.Cdrmodule.ToString(), ref dtPrimaryAssetCDRInfo);
       // The two associated-asset calls differ only in the second boolean argument. The first
       // fills the table shown on the Linked count label, the second the one shown on the Assoc
       // count label.
       result += oAsset.GetCDRInfoForAssociatedAsset(true, true, CDRProductFamily.Cdrmodule.ToString(), ref dtAssocAssetCDRInfo);
	   result += oAsset.GetCDRInfoForAssociatedAsset(true, false, CDRProductFamily.Cdrmodule.ToString(), ref dtAssocAssetCDRNoActivity);
		
	   // This overload returns the formatted text instead of using ref. Each count label shows its
	   // table's row count, so an empty table shows 0.
	   strLabelUsePermitCountPrimary = ServerApplication.Strings.LoadLocalString(strLabelUsePermitCountPrimary, life, new string[] { dtPrimaryAssetCDRInfo.Rows.Count.ToString() });
       result += SetLabelText(strLblNumUsePermits, strLabelUsePermitCountPrimary);
       strLabelUsePermitCountLinked = ServerApplication.Strings.LoadLocalString(strLabelUsePermitCountLinked, life, new string[] { dtAssocAssetCDRInfo.Rows.Count.ToString() });
       result += SetLabelText(strLblNumUsePermitsLinked, strLabelUsePermitCountLinked);
       strLabelUsePermitCountAssoc = ServerApplication.Strings.LoadLocalString(strLabelUsePermitCountAssoc, life, new string[] { dtAssocAssetCDRNoActivity.Rows.Count.ToString() });
       result += SetLabelText(strLblNumUsePermitsAssoc, strLabelUsePermitCountAssoc);

	   // The two summary branches test the same row count independently. With no primary records,
	   // both fall back to fixed "none" texts.
	   if (dtPrimaryAssetCDRInfo.Rows.Count > 0)
       {
                // Sorting the DefaultView leaves the table's Rows order unchanged. Row 0 of the
                // view is the most recently added record, and its application number, type
                // description, module and added date fill the summary.
                dtPrimaryAssetCDRInfo.DefaultView.Sort = "AddedDateTime DESC";
                DataRow dr = dtPrimaryAssetCDRInfo.DefaultView[0].Row;
                strLabelUsePermitSummary = ServerApplication.Strings.LoadLocalString(strLabelUsePermitSummary, life, dr["ApplicationNumber"].ToString(),
                                                                                    dr["ApplicationTypeDesc"].ToString(),
                                                                                    dr["CDRModule"].ToString(),
                                                                                    dr["AddedDateTime"].ToString());

                result += SetLabelText(strLblUsePermitRecentAdded, strLabelUsePermitSummary);
       } else {
                strLabelUsePermitSummary = ServerApplication.Strings.LoadLocalString("AssetInfoViewerApplet_LH_UsePermitNoneAdded", life);
                result += SetLabelText(strLblUsePermitRecentAdded, strLabelUsePermitSummary);
       }
		
       // The same view is sorted again, this time by LastActivityDateTime, so row 0 is now the
       // record with the latest activity. It can be a different record from the one shown above.
       if (dtPrimaryAssetCDRInfo.Rows.Count > 0)
       {
                dtPrimaryAssetCDRInfo.DefaultView.Sort = "LastActivityDateTime DESC";
                DataRow dr = dtPrimaryAssetCDRInfo.DefaultView[0].Row;
                string  activityDate = "";
                // Both columns are read as text and parsed. A DBNull value becomes an empty
                // string, and DateTime.Parse rejects it with a FormatException.
                DateTime lastActivityDT = DateTime.Parse(dr["LastActivityDateTime"].ToString());
                DateTime addedDT = DateTime.Parse(dr["AddedDateTime"].ToString());
                // The later of the two dates is shown. For example, activity on day 10 and added
                // on day 12 shows day 12; activity on day 15 shows day 15. Both are formatted with
                // DateTime.ToString in the current culture.
                activityDate = (lastActivityDT < addedDT) ? addedDT.ToString() : lastActivityDT.ToString();
                strLabelUsePermitSummary2 = ServerApplication.Strings.LoadLocalString(strLabelUsePermitSummary2, life, dr["ApplicationNumber"].ToString(),
                                                                                      dr["ApplicationTypeDesc"].ToString(),
                                                                                      dr["CDRModule"].ToString(),
                                                                                      activityDate);
                result += SetLabelText(strLblUsePermitRecentActivity, strLabelUsePermitSummary2);
       } else {
                // With no primary records, the no-activity resource key is loaded without
                // arguments.
                strLabelUsePermitSummary2 = ServerApplication.Strings.LoadLocalString("AssetInfoViewerApplet_LH_UsePermitNoActivity", life);
                result += SetLabelText(strLblUsePermitRecentActivity, strLabelUsePermitSummary2);
       }

            return result;
        }
        /// <summary>
        /// OnLH_LoadAssetGroups
        /// </summary>
        public Result OnLH_LoadAssetGroups(IAsset oAsset)
        {
            // Both query failure and label failure end up in result. The count stays 0 unless a
            // row comes back.
            Result result = Result.Success;
            string strLabel = "";

            int nTotalGroups = 0;

            // This asset component is again used only as the localization context.
            IAsset life = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", this.CurrentUser) as IAsset;

            DataSet Dset = new DataSet();
            DBParameterCollection paramsSRTYPAttr = new DBParameterCollection();
            // The query counts the group membership rows whose CompKey equals the asset key. The
            // key is written into the SQL text, and the parameter collection stays empty.
            string strBOAssetGroup = "SELECT Count( GroupItemKey )";
            strBOAssetGroup += " FROM AssetManagement.GRPCOMP";
            strBOAssetGroup += " WHERE CompKey = " + oAsset.AssetKey;

            // ExecSQL runs on the current user's provider, and its result decides below whether
            // the count is shown or the section is hidden.
            result += DataServices.ExecSQL(this.CurrentUser.GetProvider(), strBOAssetGroup, paramsSRTYPAttr, ref Dset);
            // The guard covers a returned DataSet with no table or no row. In that case
            // nTotalGroups stays 0, and a successful result still shows "0".
            if (Dset.Tables.Count > 0 && Dset.Tables[0].Rows.Count > 0)
            {
                // The count is the first column of the only row, converted by Converter.CastToInt.
                nTotalGroups = Converter.CastToInt(Dset.Tables[0].Rows[0].ItemArray[0]);
            }

            // On success the count is localized into LBL_AssetGroups. On failure, a page command
            // hides the section's text template, whose name is decorated with this applet's
            // prefix, and the label is left unchanged.
            if (result.IsSuccess)
            {
                // Display Asset Group Count
                strLabel = "AssetInfoViewerApplet_AssetGroups_Count";
                result += ServerApplication.Strings.LoadLocalString(ref strLabel, life, strLabel, nTotalGroups.ToString());
                result += SetLabelText("LBL_AssetGroups", strLabel);
            }
            else
            {
                result += Page.AddCommand(new CmdSetTextTemplateVisibility(this.GetDecoratedName("AssetGroups"), false));
                strLabel = "";
            }

            return result;
        }
        /// <summary>
        /// Follows the same pattern as the asset group count, against the risk event table. It
        /// counts FailKey rows for the asset, shows the count in LBL_AssetRiskEvents when the query
        /// succeeds, and otherwise hides the AssetRiskEvents text template through a page command.
        /// </summary>
        public Result OnLH_LoadAssetRiskEvents(IAsset oAsset)
        {
            Result result = Result.Success;
            string strLabel = "";
            int nTotalRiskEvts = 0;
            IAsset life = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", this.CurrentUser) as IAsset;
            DBParameterCollection paramsSRTYPAttr = new DBParameterCollection();
            DataSet Dset = new DataSet();
            string strBOAssetRiskEvts = "SELECT Distinct Count( FailKey )";
            strBOAssetRiskEvts += " FROM AssetManagement_Risk_Mgmt.RISKEVENT";
            strBOAssetRiskEvts += " WHERE CompKey = " + oAsset.AssetKey;

            // A failed query makes result unsuccessful, which leads to the hide branch below even
            // if a row was read.
            result += DataServices.ExecSQL(this.CurrentUser.GetProvider(), strBOAssetRiskEvts, paramsSRTYPAttr, ref Dset);
            if (Dset.Tables.Count > 0 && Dset.Tables[0].Rows.Count > 0)
            {
                // The first column of the first row is taken as the count. Without a table or row,
                // the count stays 0.
                nTotalRiskEvts = Converter.CastToInt(Dset.Tables[0].Rows[0].ItemArray[0]);
            }
            
            if (result.IsSuccess)
            {
                // Display Asset Risk Events Count
                strLabel = "AssetInfoViewerApplet_AssetRiskEvents_Count";
                result += ServerApplication.Strings.LoadLocalString(ref strLabel, life, strLabel, nTotalRiskEvts.ToString());
                result += SetLabelText("LBL_AssetRiskEvents", strLabel);
            }
            else
            {
                result += Page.AddCommand(new CmdSetTextTemplateVisibility(this.GetDecoratedName("AssetRiskEvents"), false));
                strLabel = "";
            }
            return result;
        }
        /// <summary>
        /// Fills the Work Status Summary.
        /// </summary>
        public Result OnLH_LoadWorkStatus(IAsset oAsset)
        {
            // Returns Success without reading data or setting any label, so enabling the work
            // status preference changes nothing on screen.
            Result result = Result.Success;

            return result;
        }
        /// <summary>
        /// Gets the Number of Open Inspection and the Next Scheduled Inspection
        /// </summary>
        private Result GetNumOpenInspectionsAndNextInspectionDate(string CompID, int AssetKey, string strInspectionType, out DateTime dtNextInspection, out int nOpenInspections)
        {
            Result result = Result.Success;
            // The seed lies a thousand years in the past, so the first real scheduled date
            // compares later and replaces it.
            dtNextInspection = DateTime.Now.AddYears(-1000);
            bool bValuesFound = false;
            nOpenInspections = 0;
            // CompID is a state key: its stored value is the string ID used to find the component
            // in CompList. A non-string state value makes this cast throw.
            string CompKey = (string)GetStateValue(CompID);
            IComponent Comp = CompList.GetByID(CompKey);


            // result has not changed since it was initialized, so in practice only a missing
            // component skips the scan. Both outputs then keep their defaults, and the date
            // becomes the null default below.
            if ((Comp != null) && (result.IsSuccess) && (!result.IsNoDataFound))
            {
                // strInspectionType is used as a property name on the component. The as-cast
                // yields null when that property is not a component collection, and the scan is
                // skipped.
                IComponentCollection Inspections = Comp.GetProperty(strInspectionType) as IComponentCollection;
                
                if (Inspections != null)
                {
                    foreach (IComponent Inspection in Inspections)
                    {                    
                        //Check if Inspection is Completed (Need CompletedDateTime Property)                      
                        DateTime CompDate = (DateTime)Inspection.GetProperty("CompletedDateTime");
                        if (CompDate == NullDefault.DateTimeDefault)
                        {
                            nOpenInspections++;
                        }

                        //Check Next Inspection Date (Need Scheduled DateTime Property)
                        DateTime Scheddate = (DateTime)Inspection.GetProperty("ScheduledDateTime");
                        // The test keeps the later date whenever Scheddate is after the current
                        // value, so the loop ends with the latest scheduled date. For schedules on
                        // days 5, 9 and 2 it returns day 9.
                        if (dtNextInspection.CompareTo(Scheddate) < 0)
                        {
                            dtNextInspection = Scheddate;
                            bValuesFound = true;
                        }
                    }
                }
            }

            // When no date beat the seed, the output becomes the null default, so callers never
            // see the thousand-year-old seed.
            if (!bValuesFound)
            {
                dtNextInspection = NullDefault.DateTimeDefault;
            }


            return result;
        }
        private Result GetInspections(int assetType, int AssetKey, string strInspectionSrc, string orderBy, out IComponentCollection inspColl)
        {
            // On return inspColl is null unless a collection component was created. Callers must
            // check it as well as the result.
            Result result = Result.Success;
            inspColl = null;

            // The collection's moniker comes from the asset type and the inspection source. An
            // empty or null moniker ends with NoDataFound and no collection.
            String inspectionBO = BaseClassUtil.GetAssetInspectionTableMoniker(assetType, strInspectionSrc);
            if (!String.IsNullOrEmpty(inspectionBO))
            {

                // The component name is the moniker with "Collection" appended, created for the
                // current user.
                inspColl = (IComponentCollection)NewComponent(inspectionBO + "Collection", CurrentUser);
                if (inspColl != null)
                {
                    // The asset filter, then the ordering, then Load run in that order, and each
                    // runs only while result is still successful. A failed filter therefore skips
                    // ordering and loading.
                    result += ((IComponent)inspColl).SetProperty(BO_Asset, AssetKey);
                    if (result.IsSuccess)
                    {
                        // orderBy names the property that sorts the inspections, always
                        // descending.
                        result += inspColl.SetOrderBy(new object[] { orderBy, OrderByDirection.Descending });
                    }
                    if (result.IsSuccess)
                    {
                        result += inspColl.Load();
                    }
                }
                else
                {
                    // A null component is reported as NoDataFound instead of an error.
                    result += Result.NoDataFound;
                }
            }
            else
            {
                result += Result.NoDataFound;
            }

            return result;
        }
        private Result GetNextScheduledInspection(out string InspType, out DateTime dtScheduled, IAsset oAsset)
        {
            Result result = Result.Success;

            #region Asset Inspection

            String strNextAssetInspType = "";
            // Each candidate date and both outputs default to today. With no inspection type found
            // on either side, the caller gets an empty type and today's date.
            DateTime dtAssetScheduled = ServerApplication.GetDateToday();

            String strNextGrpInspType = "";
            DateTime dtGrpScheduled = ServerApplication.GetDateToday();

            InspType = "";
            dtScheduled = ServerApplication.GetDateToday();

            // nIDNum is passed by ref and receives the key of the next asset inspection schedule;
            // the initial value 1 is only what is passed in.
            int nIDNum = 1;
            IInspectionScheduleCollection oInspSched = NewComponent<IInspectionScheduleCollection>();
            // result is assigned here and assigned again by the group lookup, so the method
            // returns only the group lookup's outcome.
            result = oInspSched.GetNextScheduledInspection(ref nIDNum, oAsset.AssetKey);
            if (result.IsSuccess && !result.IsNoDataFound)
            {
                IInspectionSchedule sched = (IInspectionSchedule)NewComponent("Welririx.AssetManagement.InspectionSchedule", CurrentUser);
                sched.InspectionScheduleKey = nIDNum;
                // The schedule's own load result is not checked. Its asset type, inspection source
                // and inspection type are read right after.
                sched.LoadByKey();

                int assetType = sched.Asset.AssetType.AssetType;
                String inspectionSource = sched.InspectionSource.ToString();
                int nInspection = sched.InspectionType;

                // The inspection type component's moniker depends on the asset type and the
                // inspection source. It is loaded by InspectionTypeKey to get the type's display
                // name.
                string BO = BaseClassUtil.GetAssetInspectionTypeTableMoniker(assetType, inspectionSource);
                IComponent oInsp = NewComponent(BO, CurrentUser);
                oInsp.SetProperty("InspectionTypeKey", nInspection);
                result = oInsp.LoadByKey();

                // The scheduled date is taken even when the type lookup fails, but the type name
                // then stays empty, so the processing below ignores this asset schedule.
                dtAssetScheduled = sched.ScheduledDateTime;
                if (result.IsSuccess && !result.IsNoDataFound)
                {
                    strNextAssetInspType = oInsp.GetProperty("InspectionType").ToString();
                }
            }
            #endregion


            #region Group Inspection
            IGroupInspectionScheduleCollection oGrpInspSched = NewComponent<IGroupInspectionScheduleCollection>();
            // The group lookup fills both its date and its type name through ref. If it finds
            // nothing they keep today's date and an empty string.
            result = oGrpInspSched.GetNextGroupScheduledInspection(ref dtGrpScheduled, ref strNextGrpInspType, oAsset.AssetKey);
            #endregion

            #region Processing
            // When both sides have a type, the earlier date wins and a tie goes to the asset
            // schedule. For example, asset on day 8 and group on day 6 gives the group type and
            // day 6. When only one side has a type, that side is used. When neither has one, the
            // defaults stay.
            if ((strNextAssetInspType.Trim() != "") && (strNextGrpInspType.Trim() != ""))
            {
                if (dtAssetScheduled <= dtGrpScheduled)
                {
                    InspType = strNextAssetInspType;
                    dtScheduled = dtAssetScheduled;
                }
                else
                {
                    InspType = strNextGrpInspType;
                    dtScheduled = dtGrpScheduled;
                }
            }
            else if ((strNextAssetInspType.Trim() != "") && (strNextGrpInspType.Trim() == ""))
            {
                InspType = strNextAssetInspType;
                dtScheduled = dtAssetScheduled;
            }
            else if ((strNextAssetInspType.Trim() == "") && (strNextGrpInspType.Trim() != ""))
            {
                InspType = strNextGrpInspType;
                dtScheduled = dtGrpScheduled;
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Refreshes the Life History Summary Section
        /// </summary>
        public Result OnLifeHistoryRefresh(params object[] key)
        {
            // Each loader's Result is added into this one, so a failure in any section shows up in
            // the returned value.
            Result result = Result.Success;

            // The displayed asset is taken from the component list under BO_Asset. A component of
            // another type makes this cast throw.
            IAsset life = (IAsset)CompList.GetByID(BO_Asset);
            // A separate instance with the same key is loaded below, so the section loaders read
            // fresh data and do not disturb the component bound to the viewer.
            IAsset life2 = ServerApplication.NewComponent<IAsset>(CurrentUser);

            life2.AssetKey = life.AssetKey;
            // Outside edit mode, the viewer's own component is cleared, keyed with the asset key
            // through m_COMPKEY, and reloaded, so the main view shows changes made in the child
            // applet. In edit mode the displayed component is left as it is.
            if (!m_infoviewerEditMode)
            {
                string componentName = ((string)GetStateValue("InfoViewerComponentName"));
                IComponent comp = CompList.GetByID(componentName);

                if (comp != null)
                {
                    result += comp.Clear();
                    result += comp.SetProperty(m_COMPKEY, life.AssetKey);
                    result += comp.LoadByKey();
                }
            }

                if(life2 != null)
                {
                    // Load runs after AssetKey is set above, so the fresh instance is filled for
                    // the same asset.
                    life2.Load();

                    // Asset Maintenance Scheduling
                    if (string.Compare(m_LifeHistorySummary, "MaintenanceSchedules") == 0)
                    {
                        result += OnLH_LoadUnitMaintenanceSchedules(life2);
                    }

                    // Asset Inspection Scheduling
                    if (string.Compare(m_LifeHistorySummary, "InspectionSchedules") == 0)
                    {
                        result += OnLH_LoadInspectionSchedules(life2);
                    }

                    // Asset Failures
                    if (string.Compare(m_LifeHistorySummary, "Failures") == 0)
                    {
                        result += OnLH_LoadFailures(life2);
                    }

                    // Asset Warranties
                    if (string.Compare(m_LifeHistorySummary, "Warranty") == 0)
                    {
                        result += OnLH_LoadWarranty(life2);
                    }

                    // Asset Contacts
                    if (string.Compare(m_LifeHistorySummary, "Contacts") == 0)
                    {
                        result += OnLH_LoadContacts(life2);
                    }

                    // Asset AssocParts
                    if (string.Compare(m_LifeHistorySummary, "AssociatedParts") == 0)
                    {
                        result += OnLH_LoadAssociatedParts(life2);
                    }

                    // Asset Usage
                    if (string.Compare(m_LifeHistorySummary, "Usage") == 0)
                    {
                        result += OnLH_LoadUsage(life2);
                    }

                    // Asset Evaluations
                    if (string.Compare(m_LifeHistorySummary, "Valuations") == 0)
                    {
                        // Valuations reload only when the user has the purchased server license;
                        // otherwise that section stays as it was.
                        if (CurrentUser.HasPurchasedServerLicense("Asset Valuation"))
                        {
                            result += OnLH_LoadValuations(life2);
                        }
                    }

                    // Asset Inspections
                    if (string.Compare(m_LifeHistorySummary, "Inspections") == 0)
                    {
                        // The inspection list and the inspection activity grid each reload only if
                        // their own user preference is on, so both, one or neither may refresh.
                        if (GetUserPreference("Inspections"))
                        {
                            result += OnLH_LoadInspections(life2);
                        }

                        if (GetUserPreference("InspectionActivities"))
                        {
                            result += OnLH_LoadInspectionActivityGrid(life2);
                        }
                    }

                    // Asset Fuel Unit Usage
                    if (m_LifeHistorySummary.CompareTo("FuelUsage") == 0)
                    {
                        result += OnLH_LoadFuelUsage(life2);

                        // For fuel usage, the viewer component is reloaded again whatever the edit
                        // mode, and ToWindow then pushes its data into the page.
                        string componentName = ((string)GetStateValue("InfoViewerComponentName"));

                        IComponent comp = CompList.GetByID(componentName);
               
                        result += comp.LoadByKey();
                        ToWindow(VContext.Data);
                    }

                    // Asset Location History
                    if (string.Compare(m_LifeHistorySummary, "LocationHistory") == 0)
                    {
                        result += OnLH_LoadLocationHistory(life2);
                    }

                    // Asset Usage Area History
                    if (string.Compare(m_LifeHistorySummary, "UsageAreaHistory") == 0)
                    {
                        result += OnLH_LoadUsageAreaHistory(life2);
                    }

                    // Asset Work Orders-----------
                    if (m_LifeHistorySummary.CompareTo("WorkOrders") == 0)
                    {
                        if (GetUserPreference("WorkOrders"))
                        {
                            result += OnLH_LoadWorkOrders(life2);
                        }

                        // OnLH_LoadWorkStatus currently returns Success without changing the page,
                        // so this preference has no visible effect.
                        if (GetUserPreference("bWorkStatus"))
                        {
                            // Load Work Status Summary
                            result += OnLH_LoadWorkStatus(life2);
                        }
                        

                    }

                    // Asset Service Requests---------
                    if (m_LifeHistorySummary.CompareTo("ServiceRequests") == 0)
                    {
                        result += OnLH_LoadServiceRequests(life2);
                    }

                    // Asset Use Permits---------
                    if (m_LifeHistorySummary.CompareTo("UsePermits") == 0)
                    {
                        result += OnLH_LoadUsePermits(life2);
                    }

                    // Asset Asset Group-------------------
                    if (m_LifeHistorySummary.CompareTo("AssetGroups") == 0)
                    {
                        result += OnLH_LoadAssetGroups(life2);
                    }

                    // Asset Asset Risk EventsTotal-------------------
                    if (m_LifeHistorySummary.CompareTo("AssetRiskEvents") == 0)
                    {
                        result += OnLH_LoadAssetRiskEvents(life2);
                    }

                    // Asset Indexes
                    if (m_LifeHistorySummary.CompareTo("AssetIndexes") == 0)
                    {
                        // The asset index section is refreshed by running the life-history tab
                        // rule with the tab name as its argument, instead of a dedicated loader.
                        result += Rule_swpLifeHistory(new object[] { "tpLifeHistory" });
                    }
                }

            return result;
        }
        /// <summary>
        /// Processes the Click of the Details Button Command.
        /// </summary>
        public Result OnLHDetailButtonClick(String buttonName)
        {
            // If the button name matches none of the known sections, nothing opens,
            // m_LifeHistorySummary keeps its previous value, and Success is returned.
            Result result = Result.Success;

            // Asset Maintenance Scheduling
            if (string.Compare(buttonName, "MaintenanceSchedules") == 0)
            {
                // The section name must be stored before the child applet is called, because
                // OnLifeHistoryRefresh reads m_LifeHistorySummary to decide which section to
                // reload.
                m_LifeHistorySummary = "MaintenanceSchedules";
                // Each child applet gets its own argument list. Most take the asset key, some add
                // the asset code, a moniker or the edit-rights flag, and this branch assigns
                // result instead of adding to it.
                result = CallChildApplet("Welririx.AssetManagement.AssetMaintenanceScheduleApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_AssetCode, m_HasEditRights });
            }

            // Asset Inspection Scheduling
            if (string.Compare(buttonName, "InspectionSchedules") == 0)
            {
                m_LifeHistorySummary = "InspectionSchedules";
                result = CallChildApplet("Welririx.AssetManagement.AssetInspectionSchedulesApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_AssetCode, m_HasEditRights });
            }

            // Asset Failures
            if (string.Compare(buttonName, "Failures") == 0)
            {
                m_LifeHistorySummary = "Failures";
                result = CallChildApplet("Welririx.AssetManagement.AssetFailuresApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey });
            }

            // Asset Warranties
            if (string.Compare(buttonName, "Warranty") == 0)
            {
                m_LifeHistorySummary = "Warranty";
                result = CallChildApplet("Welririx.AssetManagement.AssetWarrantiesApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_HasEditRights });
            }

            // Asset Contacts
            if (string.Compare(buttonName, "Contacts") == 0)
            {
                m_LifeHistorySummary = "Contacts";
                result = CallChildApplet("Welririx.AssetManagement.AssetContactsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_HasEditRights });
            }

            // Asset Associated Parts
            if (string.Compare(buttonName, "AssociatedParts") == 0)
            {
                m_LifeHistorySummary = "AssociatedParts";
                result = CallChildApplet("Welririx.AssetManagement.AssetAssocPartsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_HasEditRights });
            }


            // Asset Usage
            if (string.Compare(buttonName, "Usage") == 0)
            {
                m_LifeHistorySummary = "Usage";

                // The moniker derived from the asset code is used only by the general usage applet
                // in the final else branch.
                string strMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(m_AssetCode);

                // Three asset codes get meter-specific readings applets. For each, holding the
                // meter management license selects one applet and not holding it selects another.
                if (m_AssetCode == 23) // Sewer Meter Asset
                {
                    if (CurrentUser.HasLicense("Water Meter Management"))
                    {
                        result = CallChildApplet("Welririx.AssetManagement.SMTRReadingsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_HasEditRights });
                    }
                    else
                    {
                        result = CallChildApplet("Welririx.AssetManagement.SewerMeterReadingsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_HasEditRights });
                    }
                }
                else if (m_AssetCode == 88) // Storm Meter Asset
                {
                    if (CurrentUser.HasLicense("Water Meter Management"))
                    {
                        result = CallChildApplet("Welririx.AssetManagement.STMTReadingsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_HasEditRights });
                    }
                    else
                    {
                        result = CallChildApplet("Welririx.AssetManagement.StormMeterReadingsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_HasEditRights });
                    }
                }
                else if (m_AssetCode == 42) // Water Meter Asset
                {
                    if (CurrentUser.HasLicense("Water Meter Management"))
                    {
                        result = CallChildApplet("Welririx.AssetManagement.WMTRReadingsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_HasEditRights });
                    }
                    else
                    {
                        result = CallChildApplet("Welririx.AssetManagement.WaterMeterReadingsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_HasEditRights });
                    }
                }
                else
                {
                    // Every other asset code opens the general usage applet, which also receives
                    // the moniker.
                    result = CallChildApplet("Welririx.AssetManagement.AssetUsageApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, strMoniker, m_HasEditRights });
                }

            }

            // Asset Valuations
            if (string.Compare(buttonName, "Valuations") == 0)
            {
                m_LifeHistorySummary = "Valuations";
                result = CallChildApplet("Welririx.AssetManagement.AssetValuationApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_AssetCode, m_HasEditRights });
            }

            // Asset Inspections
            if (string.Compare(buttonName, "Inspections") == 0)
            {
                m_LifeHistorySummary = "Inspections";
                result = CallChildApplet("Welririx.AssetManagement.AssetInspectionsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_AssetCode });
            }

            // Asset FuelUsage
            if (string.Compare(buttonName, "FuelUsage") == 0)
            {
                m_LifeHistorySummary = "FuelUsage";

                // Fuel usage needs the viewer's current component to work out the unit of work
                // passed to the child applet.
                string componentName = ((string)GetStateValue("InfoViewerComponentName"));

                // Gets the component from the component list and ensures it's assigned to be the current component.
                IComponent comp = CompList.GetByID(componentName);

                // Without a component, no applet opens, although m_LifeHistorySummary has already
                // been set to FuelUsage.
                if (comp != null)
                {
                    // The single-space default stands in for "no unit of work" both here and after
                    // the lookups below.
                    string strUnitOfWork = " ";
                    // System asset types read the unit of work code through the
                    // UnitType.UnitOfWork path. Other types look it up with GetUnitOfWork from the
                    // asset type and the selected unit type code.
                    if (((IBaseAsset)comp).AssetType.IsSystemType())	// Use System UnitType if a System Asset Type is used
                    {
                        strUnitOfWork = (string)comp.GetProperty("UnitType.UnitOfWork.Code");
                    }
                    else // Find the Unit Type based on the Unit Type currently selected
                    {
                        string strUnitType = comp.GetProperty("UnitType.Code").ToString();
                        result += GetUnitOfWork(((IBaseAsset)comp).AssetType, strUnitType, out strUnitOfWork);
                    }

                    // A null or empty lookup result is turned back into the single space, so the
                    // child applet never receives null or an empty string here.
                    if (String.IsNullOrEmpty(strUnitOfWork))
                    {
                        strUnitOfWork = " ";
                    }

                    // This branch adds to result instead of assigning it, so a failed unit-of-work
                    // lookup stays in the returned value.
                    result += CallChildApplet("Welririx.AssetManagement.AssetFuelUsagesApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, strUnitOfWork, m_HasEditRights });
                }
            }


            // Asset Location History
            if (string.Compare(buttonName, "LocationHistory") == 0)
            {
                m_LifeHistorySummary = "LocationHistory";

                // Location history receives both the asset code and its moniker, unlike usage area
                // history below, which receives only the moniker.
                string strMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(m_AssetCode);
                result = CallChildApplet("Welririx.AssetManagement.AssetLocationHistoryApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_AssetCode, strMoniker, m_HasEditRights });
            }

            // Asset UsageArea History
            if (string.Compare(buttonName, "UsageAreaHistory") == 0)
            {
                m_LifeHistorySummary = "UsageAreaHistory";

                string strMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(m_AssetCode);
                result = CallChildApplet("Welririx.AssetManagement.AssetUsageAreaHistoryApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, strMoniker, m_HasEditRights });
            }


            // WO Details
            //------------------------------------
            if (string.Compare(buttonName, "WorkOrders") == 0)
            {
                m_LifeHistorySummary = "WorkOrders";

                // The work order applet receives only the asset key, with no edit-rights flag.
                result = CallChildApplet("Welririx.AssetManagement.AssetWorkOrdersApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey });
            }


            // Asset Indexes
            if (string.Compare(buttonName, "AssetIndexes") == 0)
            {
                m_LifeHistorySummary = "AssetIndexes";
                result = CallChildApplet("Welririx.AssetManagement.AssetIndexApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_AssetCode, m_HasEditRights });
            }


            // Asset Service Request Details
            //------------------------------------
            if (string.Compare(buttonName, "ServiceRequests") == 0)
            {
                m_LifeHistorySummary = "ServiceRequests";

                // The service request detail applet also receives only the asset key.
                result = CallChildApplet("Welririx.AssetManagement.LHServiceRequestDetailApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey });
            }

            // Asset Use Permit Details
            //------------------------------------
            if (string.Compare(buttonName, "UsePermits") == 0)
            {
                m_LifeHistorySummary = "UsePermits";

                result = CallChildApplet("Welririx.AssetManagement.LHUsePermitDetailApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey });
            }

            // Asset Recent WO Details
            //------------------------------------
            if (string.Compare(buttonName, "RecentWorkOrders") == 0)
            {
                // The RecentWorkOrders button opens the same applet as WorkOrders and records the
                // WorkOrders section, so the refresh reloads the work order summary.
                m_LifeHistorySummary = "WorkOrders";

                result = CallChildApplet("Welririx.AssetManagement.AssetWorkOrdersApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey });
            }


            // Asset Recent SR Details
            //------------------------------------
            if (string.Compare(buttonName, "RecentServiceRequests") == 0)
            {
                // RecentServiceRequests likewise records the ServiceRequests section and opens the
                // same detail applet.
                m_LifeHistorySummary = "ServiceRequests";

                result = CallChildApplet("Welririx.AssetManagement.LHServiceRequestDetailApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey });
            }

            // Asset Recent Inspections Details
            //------------------------------------
            if (string.Compare(buttonName, "RecentInspections") == 0)
            {
                // RecentInspections records the Inspections section, so the refresh again depends
                // on the two inspection preferences.
                m_LifeHistorySummary = "Inspections";
                result = CallChildApplet("Welririx.AssetManagement.AssetInspectionsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_AssetCode });
            }

            // Asset Asset Groups Details
            //------------------------------------
            if (string.Compare(buttonName, "AssetGroups") == 0)
            {
                m_LifeHistorySummary = "AssetGroups";

                // The asset groups detail applet receives the edit-rights flag; on refresh,
                // OnLH_LoadAssetGroups recounts the memberships.
                result = CallChildApplet("Welririx.AssetManagement.LHAssetGroupsDetailsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey, m_HasEditRights });
            }

            // Asset Risk Event Details
            //------------------------------------
            if (string.Compare(buttonName, "AssetRiskEvents") == 0)
            {
                m_LifeHistorySummary = "AssetRiskEvents";

                // On refresh, OnLH_LoadAssetRiskEvents recounts the asset's risk events.
                result = CallChildApplet("Welririx.AssetManagement.LHAssetRiskEventDetailsApplet", new EventDelegate(OnLifeHistoryRefresh), new Object[] { m_AssetKey });
            }



            // Except for the fuel usage branch, only the Result of the last matching applet call
            // is returned.
            return result;
        }

    }
}
