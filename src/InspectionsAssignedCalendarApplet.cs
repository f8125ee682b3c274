/*
 * Feeds a calendar with the asset inspections assigned to selected employees within the calendar's
 * date range. GetSummaryCalendarItems loads them and adds one item per day with that day's count.
 * GetDetailCalendarItems adds one item per inspection, keyed as S_<asset type>_<inspection
 * number>. OnZoom and OnRescheduleItem split that key on underscores to find the asset type and
 * inspection number. OnZoom opens the inspection applet; OnRescheduleItem moves the inspection to
 * a new date and employee and adds a replacement item. When the opened applet closes, ViewerClosed
 * asks the parent to refresh.
 */
using System;
using System.Collections;
using Welririx.Core.Data;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.Core.Calendar;
using Welririx.Core.Business;
using Welririx.AssetManagement.Inspection;
namespace Welririx.AssetManagement
{
    /// <summary>
    /// InspectionsAssignedCalendarApplet belongs to InspectionsAssignedCalendarApplet.aspx
    /// </summary>
    public class InspectionsAssignedCalendarApplet: ContainedVisualApplet, ICalendarPopulator
    {
	public InspectionsAssignedCalendarApplet()
	{
	}

        #region ICalendarPopulator Members

        /// <summary>
        /// Gets the summary list and passes that in as calendar items to populate
        /// </summary>
        /// <param name="oItems"></param>
        /// <param name="oEmployeeIds"></param>
        /// <param name="showCompleted"></param>
        /// <param name="showUnassigned"></param>
        /// <returns></returns>
        public Result GetSummaryCalendarItems(ISummaryCalendarItemCollection oItems,string[] oEmployeeIds,bool showCompleted,bool showUnassigned)
        {
            Result oResult = Result.Success;
            string sType = "InspectionsMonthAssignedDisplay";
            // With no employees selected, nothing is loaded, the collection is left untouched and
            // Success is returned.
            if (oEmployeeIds.Length>0)
            {
                ArrayList oEIDs = new ArrayList();
                foreach( string sEmp in oEmployeeIds)
                    oEIDs.Add(sEmp);
                // Unassigned inspections are included by adding a single-space ID to the IN list,
                // so rows whose EmployeeID holds that value also match.
                if (showUnassigned)
                    oEIDs.Add(" ");

                IAssetInspectionCollection coll = (IAssetInspectionCollection)NewComponent("Welririx.AssetManagement.AssetInspectionCollection");
                DBOperativeCollection ops = new DBOperativeCollection();
                // The lower bound is midnight of BeginRange, so an inspection scheduled exactly at
                // 00:00:00 on the first day is loaded.
                ops.Add(new IDOperativeByCommonID("AssetManagement","AssetInspection.ScheduledDateTime", ComparisonOperator.GreaterThanEqual,new DateTime(oItems.BeginRange.Year,oItems.BeginRange.Month,oItems.BeginRange.Day,0,0,0)));
                ops.Add(new IDOperativeByCommonID("AssetManagement","AssetInspection.ScheduledDateTime", ComparisonOperator.LessThan,new DateTime(oItems.EndRange.Year,oItems.EndRange.Month,oItems.EndRange.Day,23,59,59)));
                ops.Add(new IDOperativeByCommonID("AssetManagement","AssetInspection.AssignedTo.EmployeeID", ComparisonOperator.IN,oEIDs));
                // Without showCompleted, only inspections whose CompletedDateTime is null are
                // kept.
                if (!showCompleted)
                    ops.Add(new IDOperativeByCommonID("AssetManagement","AssetInspection.CompletedDateTime", ComparisonOperator.IS,"null") );
                oResult += coll.Load(ops);
                // A failed or empty load adds no items, but a failed Result still reaches the
                // caller.
                if (oResult.IsSuccess && coll.Count>0)
                {
                    // The loop runs through EndRange, so with BeginRange 1st and EndRange 31st, days
                    // 1 to 31 get counts.
                    for (DateTime day = oItems.BeginRange ;day<=oItems.EndRange;day=day.AddDays(1))
                    {
                        // Counts come from scanning the whole collection for each day and
                        // comparing dates only, so time of day is ignored; three inspections on
                        // the 5th give one item for the 5th, formatted with 3.
                        int count=0;
                        foreach(IAssetInspection oItem in coll)
                        {
                            if (oItem.ScheduledDateTime.Date == day.Date)
                                count++;
                        }
                        if (count>0)
                        {
                            // The key is reset on each pass because the ref call replaces sType
                            // with the formatted text.
                            sType = "InspectionsMonthAssignedDisplay";
                            LoadLocalString(ref sType,sType,new string[]{count.ToString()});
                            oItems.Add(new SummaryCalendarItem(day,sType));
                        }

                    }

                } //if (oResult.IsSuccess && coll.Count>0)
            } // if (oEmployeeIds.Length>0)
            return oResult;
        }

        /// <summary>
        /// Gets the detail (daily) list and passes that in as calendar items to populate
        /// </summary>
        /// <param name="oItems"></param>
        /// <param name="oEmployeeIds"></param>
        /// <param name="showCompleted"></param>
        /// <param name="showUnassigned"></param>
        /// <returns></returns>
        public Result GetDetailCalendarItems(IDetailCalendarItemCollection oItems,string[] oEmployeeIds,bool showCompleted,bool showUnassigned)
        {
            Result oResult = Result.Success;
            string sType = "InspectionsAssignedDailyType";
            string sDesc = "InspectionsAssignedDailyDesc";
            // Uses the same employee, date range and completion filters as the summary, but each
            // inspection becomes its own item.
            if (oEmployeeIds.Length>0)
            {
                ArrayList oEIDs = new ArrayList();
                foreach( string sEmp in oEmployeeIds)
                    oEIDs.Add(sEmp);
                if (showUnassigned)
                    oEIDs.Add(" ");

                IAssetInspectionCollection coll = (IAssetInspectionCollection)NewComponent("Welririx.AssetManagement.AssetInspectionCollection");
                DBOperativeCollection ops = new DBOperativeCollection();
                ops.Add(new IDOperativeByCommonID("AssetManagement","AssetInspection.ScheduledDateTime", ComparisonOperator.GreaterThanEqual,new DateTime(oItems.BeginRange.Year,oItems.BeginRange.Month,oItems.BeginRange.Day,0,0,0)));
                ops.Add(new IDOperativeByCommonID("AssetManagement","AssetInspection.ScheduledDateTime", ComparisonOperator.LessThan,new DateTime(oItems.EndRange.Year,oItems.EndRange.Month,oItems.EndRange.Day,23,59,59)));
                ops.Add(new IDOperativeByCommonID("AssetManagement","AssetInspection.AssignedTo.EmployeeID", ComparisonOperator.IN,oEIDs));
                if (!showCompleted)
                    ops.Add(new IDOperativeByCommonID("AssetManagement","AssetInspection.CompletedDateTime", ComparisonOperator.IS,"null") );
                oResult += coll.Load(ops);
                if (oResult.IsSuccess && coll.Count>0)
                {
                    sType = "InspectionsAssignedDailyType";
                    // The type text takes no arguments, so it is loaded once and shared by every
                    // item and by SetCanReschedule.
                    LoadLocalString(ref sType,sType,new string[] {});
                    foreach(IAssetInspection oItem in coll)
                    {
                        sDesc = "InspectionsAssignedDailyDesc";
                        // Reset for each item because the ref call overwrites sDesc; the text is
                        // formatted with the inspection type and the asset type description.
                        LoadLocalString(ref sDesc,sDesc,new string[]{oItem.InspectionType,oItem.AssetType.Description});
                        // Asset type 4 and inspection 1021 give S_4_1021; OnZoom and
                        // OnRescheduleItem depend on this three-part layout.
                        string sKey = "S_" + oItem.AssetType.AssetType.ToString() + "_" + oItem.InspectionNumber.ToString();
                        DetailCalendarItem oNewItem = new DetailCalendarItem(sKey,oItem.InspectionNumber.ToString(),oItem.ScheduledDateTime,oItem.ScheduledDateTime,sType,oItem.AssignedTo.EmployeeID,sDesc);
                        // The inspection component is attached to the calendar item.
                        oNewItem.MapComponents.Add(oItem);
                        oItems.Add(oNewItem);
                    } //foreach(IAssetInspection oItem in coll)

                    oItems.SetCanReschedule(true,sType);

                } //if (oResult.IsSuccess && coll.Count>0)
            } // if (oEmployeeIds.Length>0)
            return oResult;
        }
        #endregion

        public override Result InitView()
        {
            return Result.Success;
        }

        /// <summary>
        /// Zoom to child applet
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public Result OnZoom(string sKey)
        {
            Result oResult = Result.Success;
            string[] aKeys = sKey.Split('_');
            // Keys without exactly three parts are ignored. For S_4_1021, part 1 picks the applet
            // moniker for asset type 4 and part 2 passes inspection 1021 to it.
            if (aKeys.Length == 3)
            {
                string assetInspectionMoniker = BaseClassUtil.GetAssetInspectionAppletMoniker(Converter.CastToInt(aKeys[1]), "S");
                // An empty moniker means no applet is opened; ViewerClosed is registered to run
                // when the child closes.
                if (assetInspectionMoniker.Length > 0)
                    oResult += CallChildApplet(assetInspectionMoniker, new EventDelegate(ViewerClosed),Converter.CastToInt(aKeys[2]),true);
            }
            return oResult;
        }

        public Result ViewerClosed(params object[] returnValues)
        {
            // Any return values are ignored; only the parent's RefreshForChild is invoked.
            return CallParentDelegate("RefreshForChild");
        }

        /// <summary>
        /// Reschedule the detail item event out to the server
        /// </summary>
        /// <param name="key"></param>
        /// <param name="empid"></param>
        /// <param name="startDate"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public Result OnRescheduleItem(string key,string empid,DateTime startDate,IDetailCalendarItemCollection items)
        {
            Result oResult = Result.Success;
            // Its AssetType, set from the key below, feeds the description of the new item.
            IAssetInspection oNewInspection = (IAssetInspection)NewComponent("Welririx.AssetManagement.AssetInspection");
            string[] aKeys = key.Split('_');
            // Keys with fewer than three parts leave the inspection unchanged and return Success.
            if (aKeys.Length > 2)
            {
                string assetInspectionMoniker = BaseClassUtil.GetAssetInspectionTableMoniker(Converter.CastToInt(aKeys[1]), "S");
                IComponent inspection = NewComponent(assetInspectionMoniker);
                oNewInspection.AssetType.AssetType = Converter.CastToInt(aKeys[1]);
                // Convert.ToInt32 throws FormatException on a non-numeric inspection number, while
                // the asset type part goes through CastToInt.
                oResult = inspection.SetProperty("InspectionNumber", Convert.ToInt32(aKeys[2]));
                if (oResult.IsSuccess)
                {
                    // The stored record is loaded by its number, then its date and assignee are
                    // overwritten; the time part is dropped, so 14:30 on the 9th becomes midnight
                    // on the 9th.
                    oResult = inspection.LoadByKey();
                    oResult += inspection.SetProperty("ScheduledDateTime",startDate.Date);
                    oResult += inspection.SetProperty("AssignedTo.EmployeeID",empid);
                }
                // Update runs only when the result after loading and setting reports success;
                // otherwise nothing is saved and the failed Result is returned.
                if (oResult.IsSuccess)
                    oResult = inspection.Update();
                if (oResult.IsSuccess)
                {
                    string sType = "InspectionsAssignedDailyType";
                    LoadLocalString(ref sType,sType,new string[] {});
                    string sDesc = "InspectionsAssignedDailyDesc";
                    // The inspection type name comes from the reloaded record and the asset type
                    // description from oNewInspection.
                    LoadLocalString(ref sDesc,sDesc,new string[]{Converter.CastToString(inspection.GetProperty("InspectionType.InspectionType")),oNewInspection.AssetType.Description});
                    // The new key is rebuilt from parts 1 and 2 with an S prefix, so it matches
                    // keys made by GetDetailCalendarItems; the original key is passed as the
                    // item's second argument.
                    string sNewKey = "S_" + aKeys[1] + "_" + aKeys[2];
                    DetailCalendarItem oNewItem = new DetailCalendarItem(sNewKey,key,startDate.Date,startDate.Date,sType,empid,sDesc);
                    // Set on the item itself, so the replacement can be moved again.
                    oNewItem.CanReschedule = true;
                    items.Add(oNewItem);
                } //if (oResult.IsSuccess) 
            } //if (aKeys.Length > 2)
            return oResult;
        }
    }
}
