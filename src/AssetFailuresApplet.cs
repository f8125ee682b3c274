/*
 * Builds the failure view for one asset: it opens a popup page, loads the asset, and fills that
 * page's failure grid and its twelve failure and mean-time-between-failures boxes. InitView stores
 * the asset key in m_AssetKey. InitialLoad later loads the asset by that key, and
 * OnFailuresLoadGrid then calls OnLoadFailureFields. The asset key and type survive postbacks
 * through the Save, Retrieve and CleanUp state overrides. Each figure covers four windows counted
 * back from today: 6 months, 12 months, 5 years and 10 years. Each window gets a failure count, an
 * average days-per-failure for this asset, and the same average pooled over every asset sharing
 * its asset type and unit type.
 */
using Welririx.Common;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Applet;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using System;
using System.Data;
using System.Diagnostics;
using Welririx.DataMaintenance;
using Welririx.WorkManagement;
using Welririx.DBHelper;
using Welririx.Maintenance;
using Welririx.Security;
using Welririx.Property;
using Welririx.Permitting;
using Welririx.BusinessActivityLog;
namespace Welririx.AssetManagement
{
    // Applet showing the failure history of an asset and its mean time between failures
    public class AssetFailuresApplet : Welririx.UI.Web.ChildVisualApplet
    {

        #region SetDefaultValues

        /// <summary>
        /// Resets the component list so that it holds exactly one Asset component under the
        /// BO_Asset key, which every later method fetches with CompList.GetByID. Exceptions are
        /// shown in an error box instead of propagating, and the result from the base call is still
        /// returned.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result rs = Result.Success;
            try
            {
                rs = base.SetDefaultValues();
                if (CompList != null)
                {
                    CompList.Clear();
                }
                CompList.Add(NewComponent("Welririx.AssetManagement.Asset", Context.CurrentUser), BO_Asset);

            }
            catch (Exception ex)
            {
                OpenErrorBox(ex);
            }
            return rs;
        }
        #endregion


        public override Result InitView(object AssetKey)
        {
            Result result = Result.Success;

            // The key is kept in a field, not loaded here, because loading happens in InitialLoad
            // once the popup page is running.
            m_AssetKey = Converter.CastToInt(AssetKey);

            // Opens the failures page in an 800 by 586 window and returns that call's result.
            result = OpenWindow(PagePath + "/AssetFailuresPage.aspx", 800, 586);

            return result;
        }

        protected override Result InitialLoad()
        {
            Result rs = base.InitialLoad();

            // If the component is missing, nothing is loaded and the base result is returned
            // unchanged.
            IAsset BO1 = (IAsset)CompList.GetByID(BO_Asset);
            if (BO1 != null)
            {
                BO1.AssetKey = m_AssetKey;
                rs += BO1.LoadByKey();

                // The grid and the summary fields are filled only when the asset loaded
                // successfully, because they read its work orders and dates.
                if (rs.IsSuccess)
                {
                    rs += OnFailuresLoadGrid();
                }
            }
            return rs;
        }

        private Result OnFailuresLoadGrid()
        {
            Result rs = Result.Success;

            IAsset BO1 = (IAsset)CompList.GetByID(BO_Asset);
            if (BO1 != null)
            {
                // The grid may be reachable either as a live control or only as stored grid state,
                // so both lookups are tried.
                Grid grdFailures = (Grid)FindControl("gFailures");
                GridState gsFailures = (GridState)GetControlValueContaining("gFailures");

                if ((gsFailures != null) || (grdFailures != null))//if the grid exists
                {

                    

                    // Rows.Add supplies values by position, so its arguments must stay in the same
                    // order as these five columns.
                    DataTable resultTable = new DataTable();

                    resultTable.Columns.Add("gcInitDate", typeof(DateTime));
                    resultTable.Columns.Add("gcCompDate", typeof(DateTime));
                    resultTable.Columns.Add("gcActivity", typeof(string));
                    resultTable.Columns.Add("gcWorkNum", typeof(int));
                    resultTable.Columns.Add("gcIsFailure", typeof(bool));

                    // Only work orders flagged as asset failures become rows, so gcIsFailure is
                    // true on every row.
                    foreach (IWorkOrder BO2 in BO1.WorkOrders)
                    {
                        if (BO2.IsAssetFailure)
                        {
                            resultTable.Rows.Add(
                                BO2.InitiatedDateTime,
                                BO2.CompletedDateTime,
                                BO2.Activity.ActivityCode,
                                BO2.WorkOrderNumber,
                                BO2.IsAssetFailure
                                );
                        }
                    }
                    // The live grid takes precedence. Stored grid state is used only when the
                    // control is not found, and it is emptied first so that rows from an earlier
                    // load are not duplicated.
                    if (grdFailures != null)
                    { 
                        grdFailures.AddData(resultTable, false);   
                    }

                    else if (gsFailures != null)
                    {
                        gsFailures.ClearData();
                        gsFailures.AddData(resultTable, false);   
                    }
                }
            }
            // The summary fields are filled even when the grid could not be found, since rs is
            // still Success at this point.
            if (rs.IsSuccess)
            {
                rs += OnLoadFailureFields();
            }
            return rs;
        }

        private Result OnLoadFailureFields()
        {
            Result rs = Result.Success;

            IAsset BO1 = (IAsset)CompList.GetByID(BO_Asset);
            if (BO1 != null)
            {
                DateTime dExpired = new DateTime();
                // An expire date still at the null default means the asset is in service, so its
                // measured span ends today.
                if (BO1.ExpireDate == NullDefault.DateTimeDefault)
                {
                    dExpired = DateTime.Today;
                }
                else
                {
                    dExpired = BO1.ExpireDate;
                }


                DateTime dInstalled = new DateTime();
                // This is the asset-type-specific install date. It can be the default DateTime
                // when that lookup fails, and then every window falls back to its own start
                // boundary below.
                dInstalled = GetInstalledDate(BO1.AssetKey, BO1.AssetType.AssetType);

                DateTime dNow = new DateTime();
                dNow = DateTime.Today;

                DateTime d6Months = new DateTime();
                DateTime d12Month = new DateTime();
                DateTime d5Years = new DateTime();
                DateTime d10Year = new DateTime();

                // Every window is measured back from today, not from the expire date.
                d6Months = dNow.AddMonths(-6);
                d12Month = dNow.AddMonths(-12);
                d5Years = dNow.AddYears(-5);
                d10Year = dNow.AddYears(-10);

                int iFailure6Months = 0;
                int iFailure12Month = 0;
                int iFailure5Years = 0;
                int iFailure10Year = 0;

                int iMTBFDays6Months = 0;
                int iMTBFDays12Month = 0;
                int iMTBFDays5Years = 0;
                int iMTBFDays10Year = 0;

                int iMTBFType6Month = 0;
                int iMTBFType12Month = 0;
                int iMTBFType5Years = 0;
                int iMTBFType10Year = 0;

                // The failures are counted from a separately loaded work order collection filtered
                // by this asset, not from the WorkOrders list used for the grid.
                IWorkOrderCollection BO2 = (IWorkOrderCollection)NewComponent("Welririx.WorkManagement.WorkOrderCollection");
                if (BO2 != null)
                {
                    BO2.Asset = BO1.AssetKey;
                    // This assignment replaces the result from earlier steps, so a failed load
                    // here is what the caller sees.
                    rs = BO2.Load();
                    if ((rs.IsSuccess) && (BO2.Count > 0))
                    {
                        foreach (IWorkOrder BO3 in BO2)
                        {
                            // A failure without an initiated date is ignored. The windows are
                            // cumulative: a failure 3 months old increments all four counters.
                            if ((BO3.IsAssetFailure) &&
                                (BO3.InitiatedDateTime != NullDefault.DateTimeDefault))
                            {

                                if (BO3.InitiatedDateTime > d6Months)
                                    iFailure6Months++;

                                if (BO3.InitiatedDateTime > d12Month)
                                    iFailure12Month++;

                                if (BO3.InitiatedDateTime > d5Years)
                                    iFailure5Years++;

                                if (BO3.InitiatedDateTime > d10Year)
                                    iFailure10Year++;
                            }
                        }
                        {
                            TimeSpan DateDiffers = new TimeSpan();
                            int TimeSpanDays = 0;
                            //mtbf days Calculation 
                            if (iFailure6Months > 0)
                            {
                                // The span starts at whichever is later, the install date or the
                                // window boundary, and ends at dExpired. For example, an asset
                                // installed 40 days ago with 2 failures has a 6-month figure of 40
                                // / 2 = 20 days.
                                if(dInstalled > d6Months)
                                    DateDiffers = dExpired - dInstalled;                                    
                                else                                    
                                    DateDiffers = dExpired - d6Months;                                    
                                
                                TimeSpanDays = DateDiffers.Days;
                                // A negative span, as for an asset that expired before the window
                                // began, is clamped to zero so the average cannot go negative.
                                if (TimeSpanDays < 0)
                                    TimeSpanDays = 0;

                                // Integer division truncates: 182 days over 3 failures gives 60. A
                                // window with no failures keeps its average at 0 rather than
                                // dividing by zero.
                                iMTBFDays6Months = TimeSpanDays / iFailure6Months;
                            }

                            if (iFailure12Month > 0)
                            {
                                if (dInstalled > d12Month)
                                    DateDiffers = dExpired - dInstalled;
                                else
                                    DateDiffers = dExpired - d12Month;

                                TimeSpanDays = DateDiffers.Days;
                                if (TimeSpanDays < 0)
                                    TimeSpanDays = 0;

                                iMTBFDays12Month = TimeSpanDays / iFailure12Month;
                            }

                            if (iFailure5Years > 0)
                            {
                                if (dInstalled > d5Years)
                                    DateDiffers = dExpired - dInstalled;
                                else
                                    DateDiffers = dExpired - d5Years; 

                                TimeSpanDays = DateDiffers.Days;
                                if (TimeSpanDays < 0)
                                    TimeSpanDays = 0;

                                iMTBFDays5Years = TimeSpanDays / iFailure5Years;
                            }

                            if (iFailure10Year > 0)
                            {
                                if (dInstalled > d10Year)
                                    DateDiffers = dExpired - dInstalled;
                                else
                                    DateDiffers = dExpired - d10Year;

                                TimeSpanDays = DateDiffers.Days;
                                if (TimeSpanDays < 0)
                                    TimeSpanDays = 0;

                                iMTBFDays10Year = TimeSpanDays / iFailure10Year;
                            }
                        }
                    }
                    // Each pooled figure uses the window start and this asset's own end date as
                    // the bounds for every asset in the pool. Each call's result is added to rs.
                    rs += CalculateMTBFUnitType(d6Months, dExpired, BO1.UnitType, BO1.AssetType.AssetType, out iMTBFType6Month);
                    rs += CalculateMTBFUnitType(d12Month, dExpired, BO1.UnitType, BO1.AssetType.AssetType, out iMTBFType12Month);
                    rs += CalculateMTBFUnitType(d5Years, dExpired, BO1.UnitType, BO1.AssetType.AssetType, out iMTBFType5Years);
                    rs += CalculateMTBFUnitType(d10Year, dExpired, BO1.UnitType, BO1.AssetType.AssetType, out iMTBFType10Year);
                }

                
                // Each value is written into the control whose ID contains the given fragment, and
                // these fragments match the edit boxes declared on AssetFailuresPage.
                SetControlValueContaining("EB6MoFailure", iFailure6Months.ToString());
                SetControlValueContaining("EB12MoFailure", iFailure12Month.ToString());
                SetControlValueContaining("EB5YrFailure", iFailure5Years.ToString());
                SetControlValueContaining("EB10YrFailure", iFailure10Year.ToString());

                SetControlValueContaining("EB6MoDays", iMTBFDays6Months.ToString());
                SetControlValueContaining("EB12MoDays", iMTBFDays12Month.ToString());
                SetControlValueContaining("EB5YrDays", iMTBFDays5Years.ToString());
                SetControlValueContaining("EB10YrDays", iMTBFDays10Year.ToString());

                SetControlValueContaining("EB6MoType", iMTBFType6Month.ToString());
                SetControlValueContaining("EB12MoType", iMTBFType12Month.ToString());
                SetControlValueContaining("EB5YrType", iMTBFType5Years.ToString());
                SetControlValueContaining("EB10YrType", iMTBFType10Year.ToString());
            }
            return rs;
        }

        /// <summary>
        /// Loads the concrete component for the asset's type code and reads its install date. It
        /// returns a default DateTime if the component cannot be created, the load fails, or no
        /// data is found.
        /// </summary>
        private DateTime GetInstalledDate(int AssetKey, int AssetType)
        {
            Result rs = Result.Success;

            DateTime dInstalled = new DateTime();
            string componetAssetName = BaseClassUtil.GetAssetMonikerFromTypeCode(AssetType);

            IComponent Ibo = NewComponent(componetAssetName);
            if (Ibo != null)
            {
                Ibo.SetProperty("AssetKey", AssetKey);
                rs = Ibo.LoadByKey();

                if ((rs.IsSuccess) && (!rs.IsNoDataFound))
                {
                    // For type code 102 the date is read from CompletionDate rather than
                    // InstalledDate. The cast requires the property to return a DateTime.
                    if (AssetType == 102)
                    {

                        dInstalled = (DateTime)Ibo.GetProperty("CompletionDate");
                    }
                    else
                    {
                        dInstalled = (DateTime)Ibo.GetProperty("InstalledDate");
                    }

                    // When the install date is unset, the record's added date stands in as the
                    // start of service.
                    if (dInstalled == NullDefault.DateTimeDefault)
                    {
                        dInstalled = Ibo.AddedDateTime;
                    }
                        
                }
            }
            return dInstalled;
        }

        /// <summary>
        /// Pools every asset with the given type and unit type. Each asset's span is clamped to the
        /// bounds StartDate and EndDate, positive spans are summed, and the total is divided by all
        /// failures initiated after each asset's clamped start. For example, spans of 100 and 80
        /// days with 3 failures give 180 / 3 = 60.
        /// </summary>
        private Result CalculateMTBFUnitType(DateTime StartDate, DateTime EndDate, string UnitType, int AssetType, out int MTBF)
        {
            Result rs = Result.Success;
            MTBF = 0;

            int iTotalFailures = 0;
            int iTimeSpanDays = 0;
            int iTotalDays = 0;
            TimeSpan DateDiffers = new TimeSpan();

            // Trailing spaces are trimmed first, so a blank unit type skips the lookup and leaves
            // MTBF at 0 with a Success result.
            UnitType = (UnitType != null) ? UnitType.TrimEnd() : null;

            if ((UnitType != null) && (UnitType != ""))
            {
                IAssetCollection BOAssets = (IAssetCollection)NewComponent("Welririx.AssetManagement.AssetCollection");
                if (BOAssets != null)
                {
                    BOAssets.AssetType = AssetType;
                    BOAssets.UnitType = UnitType;
                    rs = BOAssets.Load();

                    if((rs.IsSuccess)&&
                        (BOAssets.Count > 0))
                    {
                        foreach (IAsset BO1 in BOAssets)
                        {
                            DateTime dInstalled = new DateTime();
                            DateTime dExpired = new DateTime();
                            dInstalled = GetInstalledDate(BO1.AssetKey, BO1.AssetType.AssetType);
                            // The start is pulled forward to the window boundary, so time in
                            // service before the window is not counted.
                            if (dInstalled < StartDate)
                            {
                                dInstalled = StartDate;
                            }

                            if (BO1.ExpireDate == NullDefault.DateTimeDefault)
                            {
                                dExpired = DateTime.Today;
                            }
                            else
                            {
                                dExpired = BO1.ExpireDate;
                            }

                            // The end is capped at the supplied end date, so an asset still in
                            // service after the measured asset's end contributes no extra days.
                            if (dExpired > EndDate)
                            {
                                dExpired = EndDate;
                            }

                            DateDiffers = dExpired - dInstalled;
                            iTimeSpanDays = DateDiffers.Days;

                            if (iTimeSpanDays > 0)
                            {
                                iTotalDays += iTimeSpanDays;
                            }

                            foreach (IWorkOrder BO2 in BO1.WorkOrders)
                            {
                                // Failures are counted from the clamped start onward, with no
                                // upper date bound.
                                if ((BO2.IsAssetFailure) &&
                                    (BO2.InitiatedDateTime > dInstalled))
                                {
                                    iTotalFailures++;
                                }
                            }

                        }
                        if (iTotalFailures > 0)
                        {
                            MTBF = iTotalDays / iTotalFailures;
                        }
                    }
                }
            }
            return rs;
        }

        protected override Result RetrieveStateSettings()
        {
            Result rs = base.RetrieveStateSettings();
            // The casts require both values to have been saved by SaveStateSettings earlier in the
            // session.
            m_AssetKey = (int)GetStateValue("_AssetKey");
            m_AssetType = (int)GetStateValue("_AssetType");
            return rs;
        }

        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
            // The type is saved and cleared under its own key alongside the asset key, so the
            // state calls always handle the same two entries.
            SaveStateValue("_AssetKey", m_AssetKey);
            SaveStateValue("_AssetType", m_AssetType);
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue("_AssetKey");
            ClearStateValue("_AssetType");
        }

        #region Attributes
        /// <summary>
        /// This key links SetDefaultValues, which adds the Asset component, to every GetByID
        /// lookup.
        /// </summary>
        private const string BO_Asset = "BusinessObjectAsset";
        private const string m_FAILURE = "FailureCol";
        /// <summary>
        /// Defaults to 1 until InitView or RetrieveStateSettings assigns the real key.
        /// </summary>
        protected int m_AssetKey = 1;
        protected int m_AssetType = 1;

        #endregion 
   }
}
