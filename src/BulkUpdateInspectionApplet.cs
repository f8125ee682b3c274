/*
 * Drives a modal view that applies one set of field values to many inspections of a single asset
 * type, then reschedules their follow-up inspections. InitView resolves the asset type, registers
 * a blank inspection of that type's class, checks update rights for each inspection type and opens
 * the page. SwapRule_Information loads the info control that suits the asset type and points its
 * inspection-bound fields at that class. OnSaveInspections copies the entered values onto every
 * inspection, updates them in one transaction and, after the commit, advances their single or
 * group schedules. The asset type number and the collection are kept between requests as state.
 */
using System;
using System.Collections.Generic;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Mvc;
using Welririx.UI.Web;
using System.Collections;

namespace Welririx.AssetManagement
{
    // Applet to update several inspections at once.
    public class BulkUpdateInspectionApplet : ChildVisualApplet
    {
        /// <summary>
        /// Asset type number given to InitView. It selects the info control in SwapRule_Information
        /// and is saved under "AssetType".
        /// </summary>
        private int m_AssetType;
        /// <summary>
        /// Inspections edited together. Each entered value goes to every member, and all members
        /// are updated in one transaction.
        /// </summary>
        private IComponentCollection m_ServInsps;
        public BulkUpdateInspectionApplet()
        {
        }
        /// <summary>
        /// Override of the abastrct PageUrl in SecondaryApplet.  This property
        /// is used to tell the applet framework which URL to load.
        /// </summary>
        protected override string PageUrl
        {
            get
            {
                // InitView opens this URL as the modal window's page.
                return base.PagePath + "/Inspections/BulkUpdateInspection.aspx";
            }
        }
        protected override void SaveStateSettings()
        {
            // These two keys must match those read in RetrieveStateSettings and cleared in
            // CleanUpStateSettings, or the fields are not restored on later requests.
            base.SaveStateSettings ();
            SaveStateValue("AssetType", m_AssetType);
            SaveStateValue("Inspections", m_ServInsps);
        }
        protected override Result RetrieveStateSettings()
        {
            // The fields are restored before the base retrieval, whose result is what this method
            // returns.
            m_AssetType = GetStateValue<int>("AssetType");
            m_ServInsps = GetStateValue<IComponentCollection>("Inspections");
            return base.RetrieveStateSettings ();
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue("AssetType");
            ClearStateValue("Inspections");
        }
        /// <summary>
        /// Initial the BulkUpdateApplet from a list of inspections
        /// </summary>
        public Result InitView(Core.Business.ComponentList CL, int AssetType)
        {
            Result res = Result.Success;
            // Reads the AssetType component registered in SetDefaultValues, so that method must
            // have run first. Loading it by key gives the InspectionComponentMoniker used below.
            IAssetType oAssetType = CompList.GetById<IAssetType>("AssetType"); 
            oAssetType.AssetType = AssetType;
            res = oAssetType.LoadByKey();
           // The collection class name is the inspection moniker plus "Collection": for example, a
           // moniker M gives MCollection.
           IComponentCollection colInsps = (IComponentCollection)(NewComponent(oAssetType.InspectionComponentMoniker + "Collection"));
            res += colInsps.Add(CL);
            if (res.IsSuccess)
            {
                // Only a successfully filled collection reaches the overload that stores it and
                // opens the view.
                res += InitView(colInsps, AssetType);
            }
            return res;
        }
        /// <summary>
        /// Initial the BulkUpdateApplet from a collection of inspections
        /// </summary>
        public Result InitView(IComponentCollection Insps, int AssetType)
        {
            Result res = Result.Success;
            m_AssetType = AssetType;
            m_ServInsps = Insps;
            string title = "UpdateInspectionTitle";
            IAssetType oAssetType = CompList.GetById<IAssetType>("AssetType"); 
            oAssetType.AssetType = AssetType;
            res = oAssetType.LoadByKey();
            // The blank inspection is registered as "ServiceInsp", the bind prefix that
            // SetMonikers looks for.
            IComponent oInspwithType = NewComponent(oAssetType.InspectionComponentMoniker);
            CompList.Add(oInspwithType, "ServiceInsp");

            // The access result replaces the result so far. The window, 800 by 436 with a
            // localized title, opens only when no inspection type is denied.
            res = CheckAccessControl(Insps);
            if (res.IsSuccess && res.Severity != ResultSeverity.Error)
                res += OpenModalWindow(PageUrl, 800, 436, LoadLocalString(title));
            return res;
        }


        protected override Result InitialLoad()
        {
            Result res = Result.Success;
            res += base.InitialLoad();
            return res;
        }
        protected override Result SetDefaultValues()
        {
            Result res = Result.Success;
            res = base.SetDefaultValues();
            // Registers an empty AssetType component under the id that InitView, SetMonikers,
            // CheckAccessControl and OnSaveInspections later fetch.
            IAssetType oAssetType = NewComponent<IAssetType>();
            CompList.Add(oAssetType, "AssetType");
            return res;
        }
        public Result SwapRule_Information(params object[] keys)
        {
            Result res = Result.Success;
            // The first key must be present, since it is passed to FillTab as the target id.
            string strSrcId = keys[0].ToString();
            string strUrl = "/Inspections/BulkUpdateInspection_Info.ascx";
            // Asset Type 21, 22, 26, 31, 30, 33 use the wider version of the bulk update inspection controls
            if (AdvancedTypes.Contains(m_AssetType))
            {
                strUrl = "/Inspections/BulkUpdateInspection_InfoAdv.ascx";

            }
            else
            {
                // Only types outside AdvancedTypes reach this test. For example, type 1005 of
                // class Network gets the network control, while 1005 of another class, or 900 of
                // class Network, keeps the default control.
                IAssetType oAssetType = CompList.GetById<IAssetType>("AssetType");
                if (m_AssetType >= 1000 && oAssetType.Class == AssetTypeClass.Network)
                {
                    strUrl = "/Inspections/BulkUpdateInspection_InfoNetWork.ascx";
                }
            }
            // SetMonikers runs only after a successful fill, because it finds the loaded controls
            // by id.
            res = FillTab(VContext.SourceID,  strSrcId, PagePath + strUrl);
            if (res.IsSuccess)
            {
                res = SetMonikers ();
            }
            return res;
        }
        /// <summary>
        /// Sets the inspection moniker on each EditBox or DropDownBox whose Bind starts with
        /// "ServiceInsp.", so the shared info controls bind to the asset type's inspection class.
        /// Ids with no matching control, and controls of other kinds, are left unchanged.
        /// </summary>
        private Result SetMonikers ()
        {
            Result res = Result.Success;
            string strId = "";
            string strBind = "";
            IAssetType oAssetType = CompList.GetById<IAssetType>("AssetType");
            string strMoniker = oAssetType.InspectionComponentMoniker;
            IDictionaryEnumerator ide = VContext.ControlValues.GetEnumerator();
            while (ide.MoveNext())
            {
                strId = ide.Key.ToString();
                System.Web.UI.Control oControl = (System.Web.UI.Control) FindControl(strId);
                if (oControl != null)
                {
                    if (oControl is EditBox)
                    {
                        strBind = ((EditBox) oControl).Bind;
                        if (strBind.StartsWith("ServiceInsp.")) 
                        {
                            (oControl as EditBox).Moniker = strMoniker;
                        }
                    }
                    else if (oControl is DropDownBox)
                    {
                        strBind = ((DropDownBox) oControl).Bind;
                        if (strBind.StartsWith(("ServiceInsp.")))
                        {
                            (oControl as DropDownBox).Moniker = strMoniker;
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Asset type numbers that switch SwapRule_Information to the wider control. Contains is
        /// used, so order does not matter.
        /// </summary>
        List<int> AdvancedTypes = new List<int> { 21,22,26,31,30,33};
        /// <summary>
        /// Returns an Error naming the first inspection type the current user may not update.
        /// Otherwise it returns Success, including for an empty collection.
        /// </summary>
        Result CheckAccessControl(IComponentCollection Insps)
        {
            Result res = Result.Success;
            string strType = "";
            List<string> lstTypes = new List<string>();
            foreach (IComponent oInspection in Insps)
            {
                strType = (string)oInspection.GetProperty("InspectionType.InspectionType");
                // Each non-empty type is kept once, so a type shared by many inspections is
                // checked only once.
                if (strType != "" && !lstTypes.Contains(strType))
                {
                    lstTypes.Add(strType);
                }
            }
            bool bAccess = true;
            string strPath = "";
            foreach (string strT in lstTypes)
            {
                strType = strT;
                IAssetType oAssetType = CompList.GetById<IAssetType>("AssetType");
                // The path is the asset type's inspection access prefix, then the type, then
                // "/Update". It is split on '/' into the segments that HasAccess takes.
                strPath = oAssetType.GetInspectionAccessPath() + strT + "/Update";
                bAccess = CurrentUser.HasAccess(strPath.Split('/'));
                // The loop stops at the first denied type, so strType still names that type for
                // the message.
                if (!bAccess) break;
            }
            if (!bAccess)
            {
                res = new Result(512442200369999, ResultSeverity.Error,
                    LoadLocalString("NoUpdateAccess", strType));
            }
            return res;
        }


        public Result OnSaveInspections()
        {
            Result res = Result.Success;
            string strId;
            object oValue;
            string strComProp, strBind, strBind2;
            bool bIsValidValue;
            // Becomes true once any value reaches any inspection. With no accepted values, or an
            // empty collection, nothing is saved and Success is returned.
            bool bProceed = false;
            int intCounter = 0;

            IDictionaryEnumerator ide = VContext.ControlValues.GetEnumerator();
            IEnhancedComponent oPersonalized = null;

            IAssetType oAssetType = CompList.GetById<IAssetType>("AssetType");
            strBind = oAssetType.InspectionComponentMoniker;
            string strInspMoniker = "";
            // Keeps the text after the moniker's last dot: for example, A.B.C gives C. With no
            // dot, LastIndexOf returns -1 and the whole moniker is kept.
            strInspMoniker = strBind.Substring(strBind.LastIndexOf('.') + 1);

            IComponent oChildtmp, oChildtmp2;
            while (ide.MoveNext())
            {
                bIsValidValue = false;
                strId = ide.Key.ToString();
                oValue = ide.Value;
                // Values equal to their type's null default count as not entered, so those fields
                // leave the inspections unchanged.
                bIsValidValue = IsValidValue(oValue);
                if (bIsValidValue)
                {
                    VContext.GetCommonValue(strId, out strComProp, out strBind);
                    // Only property paths longer than one character are applied.
                    if (strComProp != null && strComProp.Length > 1)
                    {
                        foreach (IComponent oInsp in m_ServInsps)
                        {
                            bProceed = true;
                           // Paths that start with the inspection class name go onto the
                           // inspection directly. A PlanKey.Code change reloads the PlanKey child
                           // by id so it matches the new code.
                           if (strComProp.StartsWith(strInspMoniker))
                            {
                                res += oInsp.SetProperty(strComProp, oValue);
                                if (strComProp.Contains("PlanKey.Code"))
                                {
                                    oChildtmp = (IComponent)oInsp.GetProperty("PlanKey");
                                    oChildtmp.LoadByID();
                                }
                            }
                            else if (strComProp.Contains("BudgetNumber.Code"))
                            {
                                // A budget number code is always written to BudgetNumber.Code and
                                // the child is reloaded, whatever prefix the mapped path has.
                                res += oInsp.SetProperty("BudgetNumber.Code", oValue);
                                oChildtmp2 = (IComponent)oInsp.GetProperty("BudgetNumber");
                                oChildtmp2.LoadByID();
                            }
                            else
                            {
                                // Any other path goes to a personalized component found through
                                // the binding. When that comes back null, the value is not set.
                                res += oInsp.LoadPersonalizedComponent(strBind, ref oPersonalized);
                                if (oPersonalized != null)
                                {
                                    res += (oPersonalized as IComponent).SetProperty(strComProp, oValue);
                                }
                            }
                        }
                    }
                }
            }

            if (bProceed)
            {
                // Every update shares the transaction named "BulkInspUpdate", which is committed
                // or rolled back below under the same name.
                res += m_ServInsps.BeginTransaction("BulkInspUpdate");
                int intId = 0;
                foreach (IComponent oInsp in m_ServInsps)
                {
                    intCounter++;
                    // Records the key of the inspection being updated so the failure message can
                    // name it. The cast requires an int primary key.
                    intId = (int)oInsp.PrimaryKey;
                    res += oInsp.Update();
                    // res also holds the results of the property assignments and the transaction
                    // start. A failure there also stops the loop after the first update and leads
                    // to the rollback branch.
                    if (!res.IsSuccess)
                    {
                        break;
                    }
                }
                if (res.IsSuccess)
                {
                    res += m_ServInsps.CommitTransaction("BulkInspUpdate");
                    if (res.IsSuccess)
                    {
                        // Closing reports success and the number of inspections updated. Its
                        // result replaces res, and schedules are processed only if it succeeds.
                        res = CloseModalView(true, intCounter);
                    }
                    if (res.IsSuccess && intCounter > 0)
                    {
                        // Schedule updates run after the commit, and their results are only added
                        // to res.
                        for (int i = 0; i < m_ServInsps.Count; i++)
                        {
                            IGroupInspectionSchedule oGroupSch = (IGroupInspectionSchedule)NewComponent("Welririx.AssetManagement.GroupInspectionSchedule", CurrentUser);
                            IInspectionSchedule oSch = (IInspectionSchedule)NewComponent("Welririx.AssetManagement.InspectionSchedule", CurrentUser);
                            DateTime datCompletedDateTime = (DateTime)m_ServInsps[i].GetProperty("CompletedDateTime");
                            // Only inspections that have a completed date and are not cancelled
                            // drive rescheduling.
                            if (datCompletedDateTime != NullDefault.DateTimeDefault && (bool)m_ServInsps[i].GetProperty("CancelInspection") == false)
                            {
                                // Get Related InspectionSchedule
                                oGroupSch.GroupInspectionScheduleKey = Converter.CastToInt(m_ServInsps[i].GetProperty("GroupInspectionSchedule.GroupInspectionScheduleKey"));
                                oSch.InspectionScheduleKey = Converter.CastToInt(m_ServInsps[i].GetProperty("InspectionSchedule.InspectionScheduleKey"));

                                // A single schedule key above 1 takes precedence. The group
                                // schedule is used only when this key is 1 or less.
                                if (oSch.InspectionScheduleKey > 1)
                                {
                                    Result resLoad = oSch.LoadByKey();
                                    // Schedules that fail to load, find no data or have a zero
                                    // interval are left unchanged.
                                    if (resLoad.IsSuccess && !resLoad.IsNoDataFound && oSch.TimeInterval != 0)
                                    {
                                        // The last completed date is set for every reschedule
                                        // method. The schedule is saved even when the next date is
                                        // not recomputed.
                                        oSch.LastCompletedDateTime = datCompletedDateTime;
                                        // at present only cycle agreements get updated
                                        if (oSch.RescheduleMethod == RescheduleBy.Cycle)
                                        {
                                            bool boolIsDateBoundary = false;
                                            DateTime cycleScheduledDateTime = NullDefault.DateTimeDefault;
                                            // The next date is the completed date offset by the
                                            // interval, then adjusted. The adjusted date is used
                                            // only when CheckCycleBoundDates reports a boundary;
                                            // otherwise the plain interval date is kept.
                                            DateTime intervalScheduledDateTime = oSch.DetermineNextInspectionDateOffsetByInterval(oSch, CurrentUser, datCompletedDateTime);
                                            DateTime adjustedScheduledDateTime = oSch.DetermineNextAdjustedInspectionDate(oSch, CurrentUser, intervalScheduledDateTime);
                                            DateTime adjustedBoundScheduledDateTime = oSch.CheckCycleBoundDates(adjustedScheduledDateTime, oSch, ref boolIsDateBoundary);
                                            if (boolIsDateBoundary)
                                            {
                                                cycleScheduledDateTime = adjustedBoundScheduledDateTime;
                                            }
                                            else
                                            {
                                                cycleScheduledDateTime = intervalScheduledDateTime;
                                            }
                                            oSch.ScheduledDateTime = cycleScheduledDateTime;
                                        }

                                        res += oSch.UpdateInspectionSchedule();
                                    }
                                }
                                else if (oGroupSch.GroupInspectionScheduleKey > 1)
                                {
                                    Result resGrp = oGroupSch.LoadByKey();
                                    // Group schedules are rescheduled only when they load, use the
                                    // cycle method and have a non-zero interval.
                                    if (resGrp.IsSuccess && oGroupSch.RescheduleMethod == RescheduleBy.Cycle && oGroupSch.TimeInterval != 0)
                                    {
                                        IComponentCollection oCol = oGroupSch.GetGroupInspectionCollection();
                                        if (oCol != null)
                                        {
                                            // The group's inspections are filtered by this group
                                            // schedule key before loading.
                                            resGrp += oCol.SetProperty("GroupInspectionSchedule", oGroupSch.GroupInspectionScheduleKey);
                                            resGrp += oCol.Load();
                                            if (resGrp.IsSuccess)
                                            {
                                                bool boolIsEverythingComplete = true;
                                                // Starts from this inspection's completed date and
                                                // keeps the latest date in the group. For example,
                                                // group dates of day 3 and day 5, with this
                                                // inspection on day 4, give day 5.
                                                DateTime datFilterTemp = datCompletedDateTime;
                                                if (oCol.Count > 0)
                                                {
                                                    foreach (IComponent oComp in oCol)
                                                    {
                                                        int intInspNumber = (int)oComp.GetProperty("InspectionNumber");
                                                        int intCurInsp = (int)m_ServInsps[i].GetProperty("InspectionNumber");
                                                        IGroupInspection oCurGrpIsnp = (IGroupInspection)NewComponent("Welririx.AssetManagement.GroupInspection", CurrentUser);
                                                        IGroupInspection oGrpInsp = (IGroupInspection)NewComponent("Welririx.AssetManagement.GroupInspection", CurrentUser);
                                                        GroupInspection curInsp = (GroupInspection)m_ServInsps[i].GetProperty("GroupInspection");
                                                        GroupInspection lastInsp = (GroupInspection)oComp.GetProperty("GroupInspection");
                                                        DateTime tempCompDateTime = (DateTime)oComp.GetProperty("CompletedDateTime");
                                                        // One group inspection without a completed date
                                                        // stops the scan, and the group schedule is left
                                                        // unchanged.
                                                        if (tempCompDateTime == NullDefault.DateTimeDefault)
                                                        {
                                                            boolIsEverythingComplete = false;
                                                            break;
                                                        }
                                                        else if (tempCompDateTime > datFilterTemp)
                                                        {
                                                            datFilterTemp = tempCompDateTime;
                                                        }
                                                    }
                                                }

                                                // An empty group collection also counts as complete
                                                // and uses this inspection's date.
                                                if (boolIsEverythingComplete)
                                                {
                                                    bool boolIsDateBoundary = false;
                                                    DateTime cycleScheduledDateTime = NullDefault.DateTimeDefault;
                                                    // Uses the same interval, adjustment and boundary
                                                    // rule as the single schedule, starting from the
                                                    // latest group completion.
                                                    DateTime intervalScheduledDateTime = oGroupSch.DetermineNextInspectionDateOffsetByInterval(oGroupSch, CurrentUser, datFilterTemp);
                                                    DateTime adjustedScheduledDateTime = oGroupSch.DetermineNextAdjustedInspectionDate(oGroupSch, CurrentUser, intervalScheduledDateTime);
                                                    DateTime adjustedBoundScheduledDateTime = oGroupSch.CheckCycleBoundDates(adjustedScheduledDateTime, oGroupSch, ref boolIsDateBoundary);
                                                    if (boolIsDateBoundary)
                                                    {
                                                        cycleScheduledDateTime = adjustedBoundScheduledDateTime;
                                                    }
                                                    else
                                                    {
                                                        cycleScheduledDateTime = intervalScheduledDateTime;
                                                    }
                                                    oGroupSch.ScheduledDateTime = cycleScheduledDateTime;
                                                    res += oGroupSch.UpdateGroupInspSchedule();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // After the rollback, every inspection is reloaded by key so the in-memory
                    // objects drop the values set above.
                    res += m_ServInsps.RollBackTransaction("BulkInspUpdate");
                    res += ReloadInspectionCollection();
                    // The message, built from the failing key and the result description, is shown
                    // only for Information or Error severity, and its result replaces res.
                    if (res.Severity == ResultSeverity.Information || res.Severity == ResultSeverity.Error)
                    {
                        string strMessage = LoadLocalString("BulkUpdateFail", intId.ToString(),res.Description);
                        res = OpenMessageBox(strMessage);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Reloads each inspection by key and adds up all the load results. Called after a
        /// rollback.
        /// </summary>
        private Result ReloadInspectionCollection()
        {
            Result res = Result.Success;
            foreach (IComponent oParent in m_ServInsps)
            {
                res += oParent.LoadByKey();
            }
            return res;
        }
        /// <summary>
        /// Returns true only for int, string, DateTime, bool, double or decimal values that differ
        /// from their NullDefault. Null and any other type return false. For example, a bool equal
        /// to NullDefault.BoolDefault is treated as not entered and is never applied.
        /// </summary>
        private static bool IsValidValue(object oValue)
        {
            bool isValid = false;
            if (oValue is int)
            {
                if ((int)oValue != NullDefault.IntDefault)
                {
                    isValid = true;
                }
            }
            if (oValue is string)
            {
                if (oValue.ToString() != NullDefault.StringDefault)
                {
                    isValid = true;
                }
            }
            if (oValue is DateTime)
            {
                DateTime datDefault = (DateTime)oValue;
                if (datDefault != NullDefault.DateTimeDefault)
                {
                    isValid = true;
                }
            }
            if (oValue is bool)
            {
                if ((bool)oValue != NullDefault.BoolDefault)
                {
                    isValid = true;
                }

            }
            if (oValue is double)
            {
                if ((double)oValue != NullDefault.DoubleDefault)
                {
                    isValid = true;
                }
            }
            if (oValue is decimal)
            {
                if ((decimal)oValue != NullDefault.DecimalDefault)
                {
                    isValid = true;
                }
            }
            return isValid;
        }
    }
}
