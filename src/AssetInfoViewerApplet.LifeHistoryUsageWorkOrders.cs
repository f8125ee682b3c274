/*
 * Fills the life-history panel of the asset info viewer with summary labels for asset indexes,
 * maintenance schedules, usage readings, usage-area history, valuations, warranties and work
 * orders. Each public OnLH_ method takes the asset and gathers a count and a latest or soonest
 * item from the asset's collections, page state or a COUNT query. It turns a message key into
 * label text through ServerApplication.Strings.LoadLocalString and then calls SetLabelText. Most
 * of these methods also queue a CmdSetTextTemplateVisibility command to show or hide their
 * section, and fold the status of each step into one Result that they return. The private helpers
 * find the soonest scheduled maintenance and scan meter or usage readings, and they write their
 * findings back through ref and out parameters.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement {
    public partial class AssetInfoViewerApplet : Welririx.UI.Web.InfoViewerApplet
    {
        /// <summary>
        /// Writes one label per displayed entry of the index history array held in page state under
        /// "AIHINDEXES". It picks a message key from whether a curve exists and from the Inspection
        /// and WorkOrderNumber values. Page state must hold an array under that key, because its
        /// Length is read directly.
        /// </summary>
        public Result OnLH_LoadAssetIndexes(IAsset oAsset)
        {
            Result oResult = Result.Success;

            string strMsgKey;
            // The fresh Asset component is only handed to LoadLocalString as its context object.
            // It is never given oAsset's data, and every OnLH_ method creates its own in the same
            // way.
            IAsset oMessageAsset = ServerApplication.NewComponent(typeof(Welririx.AssetManagement.Asset).FullName, base.CurrentUser) as IAsset;

            // Get from the State without retrieving from the db
            IAssetIndexHistory[] aoAssetIndexHistory = (IAssetIndexHistory[])GetStateValue("AIHINDEXES");

            // An empty array takes the else branch, which writes a single unnumbered "no index"
            // label.
            if (aoAssetIndexHistory.Length > 0)
            {
                // iCtr numbers the labels LBL_AssetIndex0, LBL_AssetIndex1 and so on. It advances
                // only for entries that are written, so skipped entries leave no gap in the
                // numbering.
                int iCtr = 0;

                foreach (IAssetIndexHistory oAssetIndexHistory in aoAssetIndexHistory)
                {
                    // Null entries and indexes whose ShowLifeHistory is false are skipped. If
                    // every entry is skipped, no index label is set, but the section is still made
                    // visible after the loop.
                    if (oAssetIndexHistory != null && oAssetIndexHistory.Index.ShowLifeHistory)
                    {
                        // write index to the Indexes label

                        if (!string.IsNullOrEmpty(oAssetIndexHistory.Curve))
                        {
                            double calculatedValue = oAssetIndexHistory.DeterioratedValue;
                            // Rounds to two decimals with halves going away from zero. For
                            // example, 0.125 becomes 0.13, where banker's rounding would give
                            // 0.12.
                            calculatedValue = Math.Round(calculatedValue, 2, MidpointRounding.AwayFromZero);

                            // Only an Inspection value above 1 selects the Curve text. Values of 0
                            // or 1 select ManCurve.
                            if (oAssetIndexHistory.Inspection > 1)
                            {
                                strMsgKey = "AssetInfoViewerApplet_LH_AssetIndexes_Curve";
                            }
                            else
                            {
                                strMsgKey = "AssetInfoViewerApplet_LH_AssetIndexes_ManCurve";
                            }

                            // strMsgKey is passed by ref, and the same variable is then given to
                            // SetLabelText, so the label receives whatever this call leaves in it.
                            // The arguments fill the message in order: inspection index, index
                            // value, inspection date and the rounded deteriorated value.
                            oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, oAssetIndexHistory.Index.InspectionIndex, oAssetIndexHistory.IndexValue.ToString(), oAssetIndexHistory.InspectionDate.ToShortDateString(), calculatedValue.ToString());
                        }
                        else if ((string.IsNullOrEmpty(oAssetIndexHistory.Curve)) && oAssetIndexHistory.Inspection > 1)
                        {
                            strMsgKey = "AssetInfoViewerApplet_LH_AssetIndexes_NoCurveWithInsp";
                            oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, oAssetIndexHistory.Index.InspectionIndex, oAssetIndexHistory.IndexValue.ToString(), oAssetIndexHistory.InspectionDate.ToShortDateString());
                        }
                        else if ((string.IsNullOrEmpty(oAssetIndexHistory.Curve)) && oAssetIndexHistory.WorkOrder.WorkOrderNumber > 1)
                        {
                            strMsgKey = "AssetInfoViewerApplet_LH_AssetIndexes_NoCurveWithWO";
                            oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, oAssetIndexHistory.Index.InspectionIndex, oAssetIndexHistory.IndexValue.ToString(), oAssetIndexHistory.InspectionDate.ToShortDateString());
                        }
                        else
                        {
                            strMsgKey = "AssetInfoViewerApplet_LH_AssetIndexes_NoCurveAndManual";
                            oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, oAssetIndexHistory.Index.InspectionIndex, oAssetIndexHistory.IndexValue.ToString(), oAssetIndexHistory.InspectionDate.ToShortDateString());
                        }

                        // Each written entry lands in its own numbered label after its text has
                        // been resolved.
                        oResult += SetLabelText("LBL_AssetIndex" + iCtr, strMsgKey);
                        iCtr++;
                    }
                }

                // The section is made visible once after the loop, whether or not any label was
                // written.
                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("AssetIndexes"), true));                
            }
            else
            {
                // With no index history, the asset ID fills the message, which goes to the
                // unnumbered LBL_AssetIndex label.
                strMsgKey = "AssetInfoViewerApplet_LH_AssetIndexes_NoIndex";
                oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, oAsset.ID);
                oResult += SetLabelText("LBL_AssetIndex", strMsgKey);
                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("AssetIndexes"), true));
            }

            return oResult;
        }

        /// <summary>
        /// Shows the counts of active unit and group maintenance schedules. When either count is
        /// non-zero, it also shows the soonest scheduled activity found by
        /// GetNextScheduledMaintenance.
        /// </summary>
        public Result OnLH_LoadUnitMaintenanceSchedules(IAsset oAsset)
        {
            Result oResult = Result.Success;
            string strMsgKey;
            IAsset oMessageAsset = ServerApplication.NewComponent(typeof(Welririx.AssetManagement.Asset).FullName, base.CurrentUser) as IAsset;

            // Load Maintenance Schedules
            int UMScount = oAsset.ActiveUnitMaintenanceSchedules.Count;
            strMsgKey = "AssetInfoViewerApplet_LH_UnitMaintSched_Count";
            oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, UMScount.ToString());
            oResult += SetLabelText("LBL_NumMaintenanceSchedules", strMsgKey);
            
            // Load Group Maintenance Schedules
            int GMScount = oAsset.ActiveGroupMaintenanceSchedules.Count;
            strMsgKey = "AssetInfoViewerApplet_LH_GroupMaintSched_Count";
            oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, GMScount.ToString());
            oResult += SetLabelText("LBL_NumGroupMaintSchedules", strMsgKey);

            // For example, 0 unit and 2 group schedules still run the lookup. With 0 and 0 the
            // section is hidden and the next-maintenance label is blanked.
            if ((UMScount > 0) || (GMScount > 0))
            {
                DateTime dtNextScheduledDate;
                string strActivityCode;

                oResult += GetNextScheduledMaintenance(out dtNextScheduledDate, out strActivityCode, oAsset);
                // oResult carries every earlier step, so a failure anywhere above also leads to
                // the generic Summary2 text. An empty activity code, meaning neither collection
                // reported a schedule, does the same.
                if (oResult.IsSuccess && strActivityCode != "")
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_UnitMaintSched_Summary";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, strActivityCode, dtNextScheduledDate.ToShortDateString());
                }
                else
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_UnitMaintSched_Summary2";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey);
                }
                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("MaintenanceSchedules"), true));
                // The next-maintenance label is written only if every step so far succeeded.
                // Otherwise the section is shown while the label keeps its previous text.
                if (oResult.IsSuccess)
                {
                    oResult += SetLabelText("LBL_NextScheduledMaintenance", strMsgKey);
                }
            }
            else
            {
                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("MaintenanceSchedules"), false));
                oResult += SetLabelText("LBL_NextScheduledMaintenance", "");
            }

            return oResult;
        }

        /// <summary>
        /// Asks the unit and the group schedule collections for their next date and activity code,
        /// then returns whichever is earlier. The outputs start as today and an empty string, so
        /// when neither collection reports an activity, the caller sees an empty code.
        /// </summary>
        private Result GetNextScheduledMaintenance(out DateTime scheduleDate, out string scheduleActivity, IAsset oAsset)
        {
            Result oResult = Result.Success;

            scheduleDate = DateTime.Today;
            scheduleActivity = "";
            // The local dates start from NullDefault.DateTimeDefault and are only read when their
            // activity code is present.
            DateTime dtUnitSchedDate = NullDefault.DateTimeDefault;
            string strUnitActivityCode = "";
            DateTime dtGroupSchedDate = NullDefault.DateTimeDefault;
            string strGroupActivityCode = "";

            // Load next scheduled maintenance from unit mainenance schedules
            IUnitMaintenanceScheduleCollection oScheds = base.NewComponent<IUnitMaintenanceScheduleCollection>();

            oResult = oScheds.GetNextScheduledMaintenance(ref dtUnitSchedDate, ref strUnitActivityCode, oAsset.AssetKey);
            // Load next scheduled maintenance from group mainenance schedules
            IGroupScheduledMaintenanceCollection oGrpScheds = base.NewComponent<IGroupScheduledMaintenanceCollection>();

            oResult = oGrpScheds.GetNextGroupScheduledMaintenance(ref dtGroupSchedDate, ref strGroupActivityCode, oAsset.AssetKey);       

            // Find next scheduled maintenance out of unit and group schedules
         
            if (strUnitActivityCode.Trim() != "" && strGroupActivityCode.Trim() != "")
            {
                if (dtUnitSchedDate <= dtGroupSchedDate)
                {
                    scheduleActivity = strUnitActivityCode;
                    scheduleDate = dtUnitSchedDate;
                }
                else
                {
                    scheduleActivity = strGroupActivityCode;
                    scheduleDate = dtGroupSchedDate;
                }
            }
            else if (strUnitActivityCode.Trim() != "" && strGroupActivityCode.Trim() == "")
            {
                scheduleActivity = strUnitActivityCode;
                scheduleDate = dtUnitSchedDate;
            }
            else if (strUnitActivityCode.Trim() == "" && strGroupActivityCode.Trim() != "")
            {
                scheduleActivity = strGroupActivityCode;
                scheduleDate = dtGroupSchedDate;
            }


            return oResult;
        }

        /// <summary>
        /// Reports the reading count and the latest reading for the asset. Asset types 23, 88 and
        /// 42 go to readers that load the Sewer, Storm and Water meter-reading collections and also
        /// total usage over the last 30 days. Any other type uses the asset's own UsageReadings.
        /// </summary>
        public Result OnLH_LoadUsage(IAsset oAsset)
        {
            Result oResult = Result.Success;
            string strMsgKey;
            IAsset oMessageAsset = ServerApplication.NewComponent(typeof(Welririx.AssetManagement.Asset).FullName, base.CurrentUser) as IAsset;
            // The date seed is a thousand years back, so any real reading replaces it. The value
            // -1 marks "no reading" for the generic branch.
            DateTime latestUsgReadingDate = DateTime.Now.AddYears(-1000);
            double usgReadingValue = -1;
            int numUsageReadings = 0;

            //Get the Usage Information
            if (oAsset.AssetType.AssetType == 23)
            {
                // Sewer Meter
                double usgTotalFor30Days = 0;
                bool bReadingFound = false;

                // The helper sets bReadingFound only when some reading replaces the seed date,
                // which selects Summary or Summary2 below.
                oResult = GetUsageDataSMTR(oAsset.AssetKey, ref latestUsgReadingDate, ref usgReadingValue, ref bReadingFound, ref numUsageReadings, ref usgTotalFor30Days);

                // Load the total number of meter readings for the asset
                // Ex: There are 96 meter readings for asset 455(this asset).
                strMsgKey = "AssetInfoViewerApplet_LH_ReadCount";
                // numUsageReadings counts only readings dated within the last 30 days and not in
                // the future. The second argument is the usage summed over those same readings.
                oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, numUsageReadings.ToString(), usgTotalFor30Days.ToString());
                oResult += SetLabelText("LBL_UsageReport", strMsgKey);

                if (bReadingFound)
                {
                    // Load the summary information with the reading date and reading
                    // Ex: The last meter reading was on 11/23/2010 and its value was 728.
                    strMsgKey = "AssetInfoViewerApplet_LH_Read_Summary";
                    // The full ToString of the date includes the time of day. The generic branch
                    // below shows only the short date.
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, latestUsgReadingDate.ToString(), usgReadingValue.ToString());
                }
                else
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_Read_Summary2";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey);
                }
                oResult += SetLabelText("LBL_LastUsageVolume", strMsgKey);
            }
            else if (oAsset.AssetType.AssetType == 88)
            {
                // Storm Meter
                double usgTotalFor30Days = 0;
                bool bReadingFound = false;

                oResult = GetUsageDataSTMT(oAsset.AssetKey, ref latestUsgReadingDate, ref usgReadingValue, ref bReadingFound, ref numUsageReadings, ref usgTotalFor30Days);

                // Load the total number of meter readings for the asset
                // Ex: There are 96 meter readings for asset 455(this asset).
                strMsgKey = "AssetInfoViewerApplet_LH_ReadCount";
                oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, numUsageReadings.ToString(), usgTotalFor30Days.ToString());
                oResult += SetLabelText("LBL_UsageReport", strMsgKey);

                if (bReadingFound)
                {
                    // Load the summary information with the reading date and reading
                    // Ex: The last meter reading was on 11/23/2010 and its value was 728.
                    strMsgKey = "AssetInfoViewerApplet_LH_Read_Summary";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, latestUsgReadingDate.ToString(), usgReadingValue.ToString());
                }
                else
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_Read_Summary2";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey);
                }
                oResult += SetLabelText("LBL_LastUsageVolume", strMsgKey);
            }
            else if (oAsset.AssetType.AssetType == 42)
            {
                // Water Meter
                double usgTotalFor30Days = 0;
                bool bReadingFound = false;

                oResult = GetUsageDataWMTR(oAsset.AssetKey, ref latestUsgReadingDate, ref usgReadingValue, ref bReadingFound, ref numUsageReadings, ref usgTotalFor30Days);

                // Load the total number of meter readings for the asset
                // Ex: There are 96 meter readings for asset 455(this asset).
                strMsgKey = "AssetInfoViewerApplet_LH_ReadCount";
                oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, numUsageReadings.ToString(), usgTotalFor30Days.ToString());
                oResult += SetLabelText("LBL_UsageReport", strMsgKey);

                if (bReadingFound)
                {
                    // Load the summary information with the reading date and reading
                    // Ex: The last meter reading was on 11/23/2010 and its value was 728.
                    strMsgKey = "AssetInfoViewerApplet_LH_Read_Summary";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, latestUsgReadingDate.ToString(), usgReadingValue.ToString());
                }
                else
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_Read_Summary2";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey);
                }
                oResult += SetLabelText("LBL_LastUsageVolume", strMsgKey);
            }
            else
            {
                // The generic path has no found flag. It relies on usgReadingValue staying at -1
                // when no reading was seen.
                oResult = GetUsageData(oAsset, ref latestUsgReadingDate, ref usgReadingValue, ref numUsageReadings);

                // Load the total number of meter readings for the asset
                // Ex: There are 96 meter readings for asset 455(this asset).
                strMsgKey = "AssetInfoViewerApplet_LH_Usage_Count";
                oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, numUsageReadings.ToString());
                oResult += SetLabelText("LBL_UsageReport", strMsgKey);

                // Load the summary information with the reading date and reading
                // Ex: The last meter reading was on 11/23/2010 and its value was 728.
                string unitOfMeasureCode = "No Total Unit of Measure";
                // The page-state value "InfoViewerComponentName" names the component in CompList
                // whose TotalUsageUOM.Code supplies the unit text. Both values must exist, since
                // ToString is called on them directly.
                string component = GetStateValue("InfoViewerComponentName").ToString();
                IComponent componentReference = CompList.GetByID(component);

                if (oAsset != null)
                {
                    unitOfMeasureCode = componentReference.GetProperty("TotalUsageUOM.Code").ToString();
                }

                // For example, a latest reading of 728 becomes "728" followed by a space and the
                // unit code. A latest reading of -1 or lower is reported the same as having no
                // reading.
                if (usgReadingValue > -1)
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_Usage_Summary";
                    unitOfMeasureCode = usgReadingValue + " " + unitOfMeasureCode;

                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, latestUsgReadingDate.ToShortDateString(), unitOfMeasureCode);
                }
                else
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_Usage_Summary2";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey);
                }

                oResult += SetLabelText("LBL_LastUsageVolume", strMsgKey);
            }

            return oResult;
        }

        /// <summary>
        /// Scans UsageReadings once. It keeps the latest reading date and its value, and counts
        /// readings within the last 30 days up to now. The latest-reading test does not exclude
        /// future-dated readings; only the count does.
        /// </summary>
        private Result GetUsageData(IAsset oAsset, ref DateTime latestUsgReadingDate, ref double usgReadingValue, ref int numUsageReadings)
        {
            Result oResult = Result.Success;
            DateTime today;
            DateTime days30;

            today = DateTime.Now;
            days30 = today.AddDays(-30);

            foreach (IUsageReading oUsageReading in oAsset.UsageReadings)
            {
                //Take the most recent usage date
                if (latestUsgReadingDate.CompareTo(oUsageReading.ReadingDateTime) < 0)
                {
                    latestUsgReadingDate = oUsageReading.ReadingDateTime;
                    usgReadingValue = oUsageReading.Reading;
                }

                DateTime dtCheckFutureReadig = oUsageReading.ReadingDateTime;
                if (dtCheckFutureReadig.CompareTo(DateTime.Now) <= 0) // don't take readings which are in the future into account
                {
                    // For example, run at noon: a reading exactly 30 days earlier at noon is
                    // counted, one at 11:00 that day is not, and one an hour in the future is
                    // skipped by the test above.
                    if (oUsageReading.ReadingDateTime.CompareTo(days30) >= 0)
                    {
                        numUsageReadings = numUsageReadings + 1;
                    }
                }
            }
            return oResult;
        }

        /// <summary>
        /// Same scan as GetUsageData, over the Sewer meter-reading collection for AssetKey, and it
        /// also sums Usage into the 30-day total. If NewComponent returns null, every ref argument
        /// is left as the caller passed it.
        /// </summary>
        private Result GetUsageDataSMTR(int AssetKey, ref DateTime latestUsgReadingDate, ref double latestUsage, ref bool bReadingFound, ref int numUsageReadings, ref double TotalUsageFor30Days)
        {
            Result oResult = Result.Success;
            DateTime today;
            DateTime days30;

            today = DateTime.Now;
            days30 = today.AddDays(-30);

            Welririx.AssetManagement.Sewer.IMeterReadingCollection oMReadingCollection = (Welririx.AssetManagement.Sewer.IMeterReadingCollection)base.NewComponent("Welririx.AssetManagement.Sewer.MeterReadingCollection"); ;

            if (oMReadingCollection != null)
            {
                // The meter key is assigned before Load runs, and the loop then walks whatever
                // Load filled in.
                oMReadingCollection.SewerMeter = AssetKey;
                oMReadingCollection.Load();

                foreach (Welririx.AssetManagement.Sewer.IMeterReading oUsageReading in oMReadingCollection)
                {
                    //Take the most recent usage date
                    if (latestUsgReadingDate.CompareTo(oUsageReading.ReadingDateTime) < 0)
                    {
                        bReadingFound = true;
                        latestUsgReadingDate = oUsageReading.ReadingDateTime;
                        latestUsage = oUsageReading.Usage;
                    }

                    DateTime dtCheckFutureReadig = oUsageReading.ReadingDateTime;
                    if (dtCheckFutureReadig.CompareTo(DateTime.Now) <= 0) // don't take readings which are in the future into account
                    {
                        if (oUsageReading.ReadingDateTime.CompareTo(days30) >= 0)
                        {
                            numUsageReadings = numUsageReadings + 1;
                            // The total only grows, so the caller must pass it in at 0 for the sum
                            // to cover just this asset.
                            TotalUsageFor30Days = TotalUsageFor30Days + oUsageReading.Usage;
                        }
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// Storm counterpart of GetUsageDataSMTR, with the same latest-reading, 30-day count and
        /// total rules, over the Storm meter-reading collection.
        /// </summary>
        private Result GetUsageDataSTMT(int AssetKey, ref DateTime latestUsgReadingDate, ref double latestUsage, ref bool bReadingFound, ref int numUsageReadings, ref double TotalUsageFor30Days)
        {
            Result oResult = Result.Success;
            DateTime today;
            DateTime days30;

            today = DateTime.Now;
            days30 = today.AddDays(-30);

            Welririx.AssetManagement.Storm.IMeterReadingCollection oMReadingCollection = (Welririx.AssetManagement.Storm.IMeterReadingCollection)base.NewComponent("Welririx.AssetManagement.Storm.MeterReadingCollection"); ;

            if (oMReadingCollection != null)
            {
                // As in the Sewer reader, the meter key is set before Load.
                oMReadingCollection.StormMeter = AssetKey;
                oMReadingCollection.Load();

                foreach (Welririx.AssetManagement.Storm.IMeterReading oUsageReading in oMReadingCollection)
                {
                    //Take the most recent usage date
                    if (latestUsgReadingDate.CompareTo(oUsageReading.ReadingDateTime) < 0)
                    {
                        bReadingFound = true;
                        latestUsgReadingDate = oUsageReading.ReadingDateTime;
                        latestUsage = oUsageReading.Usage;
                    }

                    DateTime dtCheckFutureReadig = oUsageReading.ReadingDateTime;
                    if (dtCheckFutureReadig.CompareTo(DateTime.Now) <= 0) // don't take readings which are in the future into account
                    {
                        if (oUsageReading.ReadingDateTime.CompareTo(days30) >= 0)
                        {
                            numUsageReadings = numUsageReadings + 1;
                            TotalUsageFor30Days = TotalUsageFor30Days + oUsageReading.Usage;
                        }
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// Water counterpart of the meter readers. It chooses between Usage and CompoundUsage for
        /// each reading from that reading's meter unit type.
        /// </summary>
        private Result GetUsageDataWMTR(int AssetKey, ref DateTime latestUsgReadingDate, ref double latestUsage, ref bool bReadingFound, ref int numUsageReadings, ref double TotalUsageFor30Days)
        {
            Result oResult = Result.Success;
            DateTime today;
            DateTime days30;

            today = DateTime.Now;
            days30 = today.AddDays(-30);

            Welririx.AssetManagement.Water.IMeterReadingCollection oMReadingCollection = (Welririx.AssetManagement.Water.IMeterReadingCollection)base.NewComponent("Welririx.AssetManagement.Water.MeterReadingCollection"); ;

            if (oMReadingCollection != null)
            {
                oMReadingCollection.WaterMeter = AssetKey;
                oMReadingCollection.Load();

                foreach (Welririx.AssetManagement.Water.IMeterReading oUsageReading in oMReadingCollection)
                {
                    //Take the most recent usage date
                    if (latestUsgReadingDate.CompareTo(oUsageReading.ReadingDateTime) < 0)
                    {
                        bReadingFound = true;
                        latestUsgReadingDate = oUsageReading.ReadingDateTime;

                        // A unit type code that is a single space or equals
                        // NullDefault.StringDefault gives Usage. Otherwise a Digital register
                        // configuration gives CompoundUsage, and any other configuration gives
                        // Usage.
                        if (oUsageReading.WaterMeter.UnitType.Code.Equals(" ") || oUsageReading.WaterMeter.UnitType.Code.Equals(NullDefault.StringDefault))
                        {
                            latestUsage = oUsageReading.Usage;
                        }
                        else if (oUsageReading.WaterMeter.UnitType.Configuration == Welririx.AssetManagement.Water.MeterRegisterConfig.Digital)
                        {
                            latestUsage = oUsageReading.CompoundUsage;
                        }
                        else
                        {
                            latestUsage = oUsageReading.Usage;
                        }
                    }

                    DateTime dtCheckFutureReadig = oUsageReading.ReadingDateTime;
                    if (dtCheckFutureReadig.CompareTo(DateTime.Now) <= 0) // don't take readings which are in the future into account
                    {
                        if (oUsageReading.ReadingDateTime.CompareTo(days30) >= 0)
                        {
                            numUsageReadings = numUsageReadings + 1;
                            // Applies the same choice as the latest-value test above, so the
                            // 30-day total and the shown value use the same quantity for each
                            // reading.
                            if (oUsageReading.WaterMeter.UnitType.Code.Equals(" ") || oUsageReading.WaterMeter.UnitType.Code.Equals(NullDefault.StringDefault))
                            {
                                TotalUsageFor30Days = TotalUsageFor30Days + oUsageReading.Usage;
                            }
                            else if (oUsageReading.WaterMeter.UnitType.Configuration == Welririx.AssetManagement.Water.MeterRegisterConfig.Digital)
                            {
                                TotalUsageFor30Days = TotalUsageFor30Days + oUsageReading.CompoundUsage;
                            }
                            else
                            {
                                TotalUsageFor30Days = TotalUsageFor30Days + oUsageReading.Usage;
                            }
                        }
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// Counts the rows for this asset in AssetManagement.ASSUSGAREA by CompKey. When any exist,
        /// it shows the asset's current usage area ID.
        /// </summary>
        public Result OnLH_LoadUsageAreaHistory(IAsset oAsset)
        {
            Result oResult = Result.Success;
            string strMsgKey;
            int UsageAreaHistCount = 0;
            IAsset oMessageAsset = ServerApplication.NewComponent(typeof(Welririx.AssetManagement.Asset).FullName, base.CurrentUser) as IAsset;
            DBParameterCollection parameters = new DBParameterCollection();
            System.Data.DataSet oResults = new System.Data.DataSet();
            string sql = @"SELECT Count( AREAHISTKEY )";
            sql += @" FROM AssetManagement.ASSUSGAREA";
            sql += @" WHERE CompKey = " + oAsset.AssetKey;

            oResult += DataServices.ExecSQL(CurrentUser.GetProvider(), sql, parameters, ref oResults);

            // If the query returns no table or no row, the count stays 0, and the section is
            // hidden below.
            if (oResults.Tables.Count > 0 && oResults.Tables[0].Rows.Count > 0)
            {
                UsageAreaHistCount = Converter.CastToInt(oResults.Tables[0].Rows[0].ItemArray[0]);
            }

            strMsgKey = "AssetInfoViewerApplet_LH_UsageArea_Count";
            oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, UsageAreaHistCount.ToString());
            oResult += SetLabelText("LBL_NumUsageAreas", strMsgKey);

            if (UsageAreaHistCount > 0)
            {
                // An empty usage area ID falls back to the generic Summary2 text while the section
                // is still shown.
                if (oAsset.UsageArea.ID.CompareTo("") != 0)
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_UsageArea_Summary";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, oAsset.UsageArea.ID);
                }
                else
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_UsageArea_Summary2";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey);
                }

                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("UsageAreaHistory"), true));
                oResult += SetLabelText("LBL_CurrentUsageArea", strMsgKey);
            }
            else
            {
                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("UsageAreaHistory"), false));
                oResult += SetLabelText("LBL_CurrentUsageArea", "");
            }

            return oResult;
        }

        /// <summary>
        /// Shows how many valuations the asset has and the latest DisposalDate among them.
        /// </summary>
        public Result OnLH_LoadValuations(IAsset oAsset)
        {
            Result oResult = Result.Success;
            string strMsgKey;
            IAsset oMessageAsset = ServerApplication.NewComponent(typeof(Welririx.AssetManagement.Asset).FullName, base.CurrentUser) as IAsset;

            strMsgKey = "AssetInfoViewerApplet_LH_Valuation_Count";
            oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, oAsset.Valuations.Count.ToString());
            oResult += SetLabelText("LBL_NumValuations", strMsgKey);

            DateTime recentValuationDate = DateTime.Now.AddYears(-1000);
            bool bValFound = false;

            // The seed is a thousand years back, so only a later DisposalDate replaces it. If
            // every DisposalDate is at or before the seed, for example DateTime.MinValue,
            // bValFound stays false and Summary2 is used.
            foreach (Welririx.AssetManagement.AssetValuation.IAssetValuation oValuation in oAsset.Valuations)
            {
                if (recentValuationDate.CompareTo(oValuation.DisposalDate) < 0)
                {
                    recentValuationDate = oValuation.DisposalDate;
                    bValFound = true;
                }
            }

            if (oAsset.Valuations.Count > 0)
            {
                if (bValFound)
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_Valuation_Summary";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, recentValuationDate.ToShortDateString());
                }
                else
                {
                    strMsgKey = "AssetInfoViewerApplet_LH_Valuation_Summary2";
                    oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey);
                }

                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("Valuations"), true));
                oResult += SetLabelText("LBL_CurrentValuation", strMsgKey);
            }
            else
            {
                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("Valuations"), false));
                oResult += SetLabelText("LBL_CurrentValuation", "");
            }

            return oResult;
        }

        /// <summary>
        /// Counts the warranties still active today and shows the earliest expiry date among those
        /// active ones.
        /// </summary>
        public Result OnLH_LoadWarranty(IAsset oAsset)
        {
            Result oResult = Result.Success;
            string strMsgKey;
            IAsset oMessageAsset = ServerApplication.NewComponent(typeof(Welririx.AssetManagement.Asset).FullName, base.CurrentUser) as IAsset;

            strMsgKey = "AssetInfoViewerApplet_LH_Warranty_Count";

            // The seed is a thousand years ahead, so the first active warranty always replaces it.
            DateTime closestWarrantyDate = DateTime.Now.AddYears(1000);
            bool bWarrantyFound = false;
            int activeCount = 0;

            foreach (IAssetWarranty oWarranty in oAsset.Warranties)
            {
                DateTime warrantyExpire = oWarranty.ExpireDate;
                // Pushing the expiry to 23:59:59 keeps a warranty active through its last day. One
                // expiring today compares as later than today's midnight and counts, while one
                // that expired yesterday ends before today and does not.
                TimeSpan lastSecond = new TimeSpan(23, 59, 59);
                warrantyExpire += lastSecond;

                if (warrantyExpire.CompareTo(DateTime.Today) > 0)
                {
                    activeCount++;

                    // The comparison uses the raw ExpireDate without the added time. A later
                    // active warranty replaces the stored date only if it expires strictly
                    // earlier, so ties keep the first one.
                    if (closestWarrantyDate.CompareTo(oWarranty.ExpireDate) > 0)
                    {
                        closestWarrantyDate = oWarranty.ExpireDate;
                        bWarrantyFound = true;
                    }
                }
            }

            ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, activeCount.ToString());
            oResult += SetLabelText("LBL_NumWarranties", strMsgKey);

            if (bWarrantyFound)
            {
                strMsgKey = "AssetInfoViewerApplet_LH_Warranty_Summary";
                ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, closestWarrantyDate.ToShortDateString());

                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("Warranty"), true));
            }
            else
            {
                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("Warranty"), false));
                // An empty key clears the expiry label while the section is hidden.
                strMsgKey = "";
            }
            oResult += SetLabelText("LBL_WarrantyExpire", strMsgKey);

            return oResult;
        }

        /// <summary>
        /// Counts the History rows for this asset whose CompFlag is 'N'. It then asks
        /// GetLastCompletedWO for the activity code and completion date of the last completed work
        /// order, to build the summary.
        /// </summary>
        public Result OnLH_LoadWorkOrders(IAsset oAsset)
        {
            Result oResult = Result.Success;
            string strMsgKey;
            int WorkOrderHistCount = 0;
            IAsset oMessageAsset = ServerApplication.NewComponent(typeof(Welririx.AssetManagement.Asset).FullName, base.CurrentUser) as IAsset;
            DBParameterCollection parameters = new DBParameterCollection();
            System.Data.DataSet oResults = new System.Data.DataSet();
            string sql = @"SELECT Count( HistKey )";
            sql += @" FROM WorkManagement.History";
            sql += @" WHERE CompKey = " + oAsset.AssetKey;
            sql += @" AND CompFlag = 'N'";

            oResult += DataServices.ExecSQL(CurrentUser.GetProvider(), sql, parameters, ref oResults);

            // As with usage areas, a missing table or row leaves the count at 0.
            if (oResults.Tables.Count > 0 && oResults.Tables[0].Rows.Count > 0)
            {
                WorkOrderHistCount = Converter.CastToInt(oResults.Tables[0].Rows[0].ItemArray[0]);
            }

            strMsgKey = "AssetInfoViewerApplet_LH_WorkOrder_Count";
            oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, WorkOrderHistCount.ToString());
            oResult += SetLabelText("LBL_NumWorkOrders", strMsgKey);

            string strActivityCode;
            DateTime dtCompletedDate;
            oResult += oAsset.WorkOrders.GetLastCompletedWO(oAsset.AssetKey, out strActivityCode, out dtCompletedDate);

            // strActivityCode must come back non-null, since its Length is read. An empty code
            // hides the section and clears the summary label.
            if (strActivityCode.Length > 0)
            {
                strMsgKey = "AssetInfoViewerApplet_LH_WorkOrder_Summary";
                oResult += ServerApplication.Strings.LoadLocalString(ref strMsgKey, oMessageAsset, strMsgKey, strActivityCode, dtCompletedDate.ToShortDateString());

                base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("WorkOrders"), true));
            }
            else
            {
                oResult += base.Page.AddCommand(new CmdSetTextTemplateVisibility(base.GetDecoratedName("WorkOrders"), false));
                strMsgKey = "";
            }
            oResult += SetLabelText("LBL_LastWOActivity", strMsgKey);

            return oResult;
        }
    }
}
