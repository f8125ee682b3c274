/*
 * Drives the scheduled maintenance search. The InitView overloads seed the AssetMoniker,
 * AssetTypeCode and AssetFamily state values (and, for a given type, AppletMoniker) and load the
 * lookup control; InitialLoad reads them back to preset the asset picker and point the unit type
 * box at the right moniker and binding. OnSelectAsset and OnUnitTypeSelect redo that setup when
 * the user picks an asset type, so PerformSearch can turn the unit type, schedule status and hold
 * status fields into filter operatives. LoadGridData then rewrites the returned rows and filters
 * them by next scheduled date or usage due. Selected rows feed GenerateWorkOrders, whose due-date
 * child applet calls back to create work orders, and CleanUpStateSettings clears the state keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Work;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Messaging;
using Welririx.Search;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.WebUtils;
using Welririx.Core.Extensions;
using Welririx.Core.Collections;

namespace Welririx.AssetManagement
{
    public class LookupScheduledMaintenanceApplet : SearchApplet
    {
        /// <summary>
        /// Set only by OnSelectAsset, which also copies it into the AssetMoniker state value; the
        /// other methods read the state value, not this field.
        /// </summary>
        public string m_AssetMoniker = "";



        /// <summary>
        /// Resets the asset state to an empty moniker and family with type code "1" but leaves
        /// AppletMoniker alone, so InitialLoad presets the asset picker only if AppletMoniker still
        /// holds a value from an earlier typed InitView call.
        /// </summary>
        public override Result InitView()
        {

            SaveStateValue("AssetMoniker", "");
            SaveStateValue("AssetTypeCode", "1");
            SaveStateValue("AssetFamily", "");

            return InitView(false, PagePath + "/ScheduledMaintenance/LookupScheduledMaintenance.ascx");
        }

        /// <summary>
        /// Performs one-time initialization of the applet, sets up the moniker of the asset currently selected
        /// from the Search dialog so it may be used when creating a specific Condition instead of using 
        /// generic Unit
        /// </summary>
        public override Result InitView(object AssetType)
        {
            Result res = Result.Success;

            // With a null asset type nothing is saved and the view loads with whatever state
            // values are already present. A non-empty AppletMoniker saved here is what lets
            // InitialLoad preset the asset picker and the unit type box.
            if (AssetType != null)
            {
                IAssetType assetType = NewComponent<IAssetType>();
                assetType.AssetType = Converter.CastToInt(AssetType);
                SaveStateValue("AppletMoniker", assetType.AppletMoniker);
                SaveStateValue("AssetTypeCode", AssetType.ToString());
                SaveStateValue("AssetMoniker", assetType.ComponentMoniker);
            }


            res = InitView(false, PagePath + "/ScheduledMaintenance/LookupScheduledMaintenance.ascx");

            return res;
        }


        /// <summary>
        /// Also clears AppletMoniker, which only the typed InitView sets, so a later InitialLoad
        /// does not preset the picker from a previous type.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            ClearStateValue("AssetMoniker");
            ClearStateValue("AssetTypeCode");
            ClearStateValue("AssetFamily");
            ClearStateValue("AppletMoniker");

            base.CleanUpStateSettings();
        }

        protected override Result InitialLoad()
        {
            Result res = Result.Success;
            // The InitView overloads save these state values as strings, which is what the casts
            // expect.
            string atypeCode = (string)GetStateValue("AssetTypeCode");
            string appletMoniker = (string)GetStateValue("AppletMoniker");

            // The preset is skipped unless AppletMoniker is non-empty.
            if (!String.IsNullOrEmpty(appletMoniker))
            {
                AssetControl ctrl = (AssetControl)FindControl("ACAsset");
                if (ctrl != null)
                {
                    ctrl.AssetTypeValue = Converter.CastToInt(atypeCode);
                    // Writes the type code into the first child whose ID contains "typecodeEB" and
                    // stops; if no child matches, only AssetTypeValue is set.
                    foreach (System.Web.UI.Control childCtrl in ctrl.Controls)
                    {
                        if (childCtrl.ID.IndexOf("typecodeEB") >= 0)
                        {
                            ((EditBox)childCtrl).Text = atypeCode.ToString();
                            break;
                        }
                    }
                }

                // The unit type box is enabled and given the asset component moniker and a binding
                // path, and AssetMoniker and AssetFamily are saved in state for the unit type
                // filter in PerformSearch.
                EditBox ebAssetType = (EditBox)FindControl("SearchEdit_ebUnitType");
                if (ebAssetType != null)
                {
                    ebAssetType.Enabled = true;
                    int assetTypeCode = Converter.CastToInt(GetStateValue("AssetTypeCode"));
                    IAssetType objAssetType = NewComponent<IAssetType>();
                    objAssetType.AssetType = assetTypeCode;

                    string assetFamily = "";
                    // System types use their family Id in upper case and every other type the
                    // fixed AGENCYDEFINED. The saved value gets an ASSETMANAGEMENT_ prefix, so a
                    // family Id of "Roadway" would give ASSETMANAGEMENT_ROADWAY, which
                    // PerformSearch uses as the schema of its subquery and tests for "Roadway".
                    if (objAssetType.IsSystemType())
                    {
                        assetFamily = objAssetType.Family.Id.ToUpper();
                    }
                    else
                    {
                        assetFamily = "AGENCYDEFINED";
                    }


                    string sAssetMoniker = objAssetType.ComponentMoniker;
                    // Keeps the text after the last dot of the moniker, e.g. "A.B.C" gives "C".
                    // With no dot, LastIndexOf returns -1, the start becomes 0 and the whole
                    // moniker is kept.
                    string assetMonikerSeg = sAssetMoniker.Substring(sAssetMoniker.LastIndexOf('.') + 1);
                    SaveStateValue("AssetMoniker", sAssetMoniker);
                    SaveStateValue("AssetFamily", "ASSETMANAGEMENT_" + assetFamily);
                    ebAssetType.Moniker = sAssetMoniker;

                    //If it's a roadway asset, we should be looking it up by Roadway type
                    if (assetTypeCode == 100)
                    {
                        // Type code 100 binds through RoadwayDefinition.RoadwayType and all others
                        // through UnitType.Code. OnUnitTypeSelect and OnSelectAsset make the same
                        // choice, so the three must be changed together.
                        ebAssetType.Bind = assetMonikerSeg + ".RoadwayDefinition.RoadwayType";
                    }
                    else
                    {
                        ebAssetType.Bind = assetMonikerSeg + ".UnitType.Code";
                    }
                }
            }

            //Hide the action button when the user doesn't have the Work Management license.
            if (!this.CurrentUser.HasAssignedServerLicense(@"Work Management"))
            {
                // If no btnAction control is found, nothing is hidden.
                Button btn = (Button)FindControl("btnAction");
                if (btn != null)
                {
                    btn.Visible = false;
                }
            }
            // Set before base.InitialLoad runs, so the base load sees MaxRecords as 0.
            this.MaxRecords = 0;

            res = base.InitialLoad();

            return res;
        }

        /// <summary>
        /// Accepts any column passed here without touching the builder or the component list.
        /// </summary>
        protected override Result ValidateUnknownGridColumn(GridColumn Column, ArrayList ComponentCollection, SqlBuilder Builder)
        {

            return Result.Success;
        }

        public Result OnGridZoom(string assetViewerParams)
        {
            Result result = Result.Success;

            // Passes the parameter string unchanged to the asset info viewer applet.
            result += this.OpenApplet("Welririx.AssetManagement.AssetInfoViewerApplet", assetViewerParams, true);

            return result;
        }

        public Result OnUnitTypeSelect()
        {
            Result res = Result.Success;

            // Reads the asset type code from the asset picker's drop-down; an empty value opens no
            // popup and returns success.
            string atypeCode = (string)GetControlValue(GetDecoratedName("ACAsset_ddl"));
            if (!String.IsNullOrEmpty(atypeCode))
            {
                IAssetType objAssetType = NewComponent<IAssetType>();

                objAssetType.AssetType = Converter.CastToInt(atypeCode);
                string sAssetMoniker = objAssetType.ComponentMoniker;
                string sUnitMoniker = objAssetType.UnitTypeComponentMoniker;
                string bindingVal = sAssetMoniker.Substring(sAssetMoniker.LastIndexOf('.') + 1);

                // Builds the same binding path as InitialLoad: code 100 appends
                // RoadwayDefinition.RoadwayType, every other code UnitType.Code.
                if (objAssetType.AssetType == 100)
                {
                    bindingVal += ".RoadwayDefinition.RoadwayType";
                }
                else
                {
                    bindingVal += ".UnitType.Code";
                }

                // System types open the generic popup search on the unit type moniker, and only
                // when that moniker is non-empty. Agency-defined types go to their own popup,
                // which OpenAgencyAssetUnitTypePopup opens only for codes above 1.
                if (objAssetType.IsSystemType())
                {
                    if (!string.IsNullOrEmpty(bindingVal) && !string.IsNullOrEmpty(sUnitMoniker))
                    {
                        res += SystemPopupSearch(sUnitMoniker, bindingVal);
                    }
                }
                else
                {
                    res += OpenAgencyAssetUnitTypePopup(objAssetType.AssetType);
                }
            }

            return res;
        }


        /// <summary>
        /// performs search
        /// </summary>
        /// <returns> performs search and returns search objects </returns>
        public override Result PerformSearch()
        {
            // Collects every filter in vCollection. A field left empty adds no operative, so with
            // all of them empty the base search runs with an empty collection.
            Result res = Result.Success;
            DBOperativeCollection vCollection = new DBOperativeCollection();

            //merge SearchEdit_ebUnitType
            //where the asset is a roadway, this should look like
            //AND SMUNIT.COMPKEY IN (Select COMPRW.COMPKEY FROM COMPRW, ASSETMANAGEMENT_ROADWAY.RWDEFN RWDEFN WHERE COMPRW.UNITTYPE = RWDEFN.RWKEY AND RWDEFN.RWTYPE like 'DR')
            //For other asset types it would be:
            // AND SMUNIT.COMPKEY IN (Select COMPETB.COMPKEY FROM COMPETB WHERE UNITTYPE LIKE 'CL')
            string sType = ((string)GetControlValue(GetDecoratedName("ebUnitType")));
            string sAssetMoniker = (string)GetStateValue("AssetMoniker");
            string assetFamily = (string)GetStateValue("AssetFamily");

            // The unit type filter needs an asset moniker and family from state as well as a typed
            // unit type, so it only applies after InitialLoad or OnSelectAsset has stored a type.
            if ((sAssetMoniker != "")
                && (sType != "") && (assetFamily != ""))
            {

                IComponent objAsset = NewComponent(sAssetMoniker, CurrentUser);
                // Doubling single quotes keeps the typed value inside the SQL literal, e.g. O'Neil
                // becomes O''Neil; LIKE still treats % and _ in it as wildcards.
                string escapedType = (sType ?? "").Replace("'", "''");
                // The subquery selects COMPKEY from the asset table in the family schema, e.g.
                // family ASSETMANAGEMENT_X and table T give "Select T.COMPKEY from
                // ASSETMANAGEMENT_X.T", which the branch below completes.
                string query = " AND SMUNIT.COMPKEY IN (Select " + objAsset.TableName + ".COMPKEY from " + assetFamily + "." + objAsset.TableName;
                // Roadway families are found by a case-insensitive substring match. Their table is
                // aliased COMPRW and joined to RWDEFN, so the typed value is matched against the
                // roadway type rather than UNITTYPE.
                if (assetFamily.IndexOf("Roadway", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    query += " COMPRW, ASSETMANAGEMENT_ROADWAY.RWDEFN RWDEFN WHERE COMPRW.UNITTYPE = RWDEFN.RWKEY AND RWDEFN.RWTYPE LIKE '" + escapedType + "')";
                }
                else
                {
                    query += " where UNITTYPE like '" + escapedType + "')";
                }
                vCollection.Add(new IDOpFreeForm(query));

            }

            string sScheduleStatus = "";
            sScheduleStatus = GetFormFieldValue("ddbScheduleStatus");
            DBOperativeCollection tempCol = new DBOperativeCollection();
            // GetFormFieldValue returns an empty string rather than null for a missing field, so
            // Length can be read without a null check. Values other than Expired and Active add no
            // filter.
            if (sScheduleStatus.Length > 0)
            {
                if (sScheduleStatus.CompareTo("Expired") == 0)
                {

                    // Expired means an ExpireDate before the date from
                    // ServerApplication.GetDateToday.
                    vCollection.Add(new IDOperativeByCommonID("AssetManagement",
                        "UnitMaintenanceSchedule.ExpireDate",
                        ComparisonOperator.LessThan,
                        ServerApplication.GetDateToday()));

                }
                else if (sScheduleStatus.CompareTo("Active") == 0)
                {
                    // Active means an ExpireDate after today or no ExpireDate at all; a date equal
                    // to the value GetDateToday returns matches neither Active nor Expired.
                    tempCol.Add(new IDOperativeByCommonID("AssetManagement",
                        "UnitMaintenanceSchedule.ExpireDate",
                        ComparisonOperator.GreaterThan,
                        ServerApplication.GetDateToday()));
                    tempCol.Add(new IDOperativeByCommonID("AssetManagement",
                        "UnitMaintenanceSchedule.ExpireDate",
                        ComparisonOperator.IsNull,
                        "null"));
                    // The two Active conditions go into a nested collection with Or and And
                    // connectors, so either condition can match while the group joins the other
                    // filters.
                    vCollection.Add(new IDOpNestCollection(tempCol, Concatinator.Or, Concatinator.And));
                }
            }

            string sOnHold = "";
            sOnHold = GetFormFieldValue("ddbHoldStatus");

            if (sOnHold.Length > 0)
            {
                // Yes and No map to the stored flags Y and N; any other value leaves hold status
                // unfiltered.
                if (sOnHold.CompareTo("Yes") == 0)
                {
                    vCollection.Add(new IDOperativeByCommonID("AssetManagement",
                        "UnitMaintenanceSchedule.OnHold",
                        ComparisonOperator.Equal,
                        "Y"));

                }
                else if (sOnHold.CompareTo("No") == 0)
                {
                    vCollection.Add(new IDOperativeByCommonID("AssetManagement",
                        "UnitMaintenanceSchedule.OnHold",
                        ComparisonOperator.Equal,
                        "N"));
                }
            }


            res = PerformSearch(vCollection, false);
            return res;
        }

        public Result SelectAllRows()
        {
            Result res = Result.Success;
            GridState gdState = (GridState)GetControlValueContaining("gdSearch");

            // Only a DataViewPager data source is handled. With no grid state, or with another
            // source type, nothing is selected and success is returned.
            if (gdState != null && gdState.DataSource != null && gdState.DataSource is DataViewPager)
            {
                DataViewPager vPager = (DataViewPager)gdState.DataSource;
                // Selects from row 0 using the pager's total count, so rows on pages not shown are
                // selected too, which GenerateWorkOrders and its callback then read through
                // SelectedRows.
                res = gdState.SelectRows(0, vPager.GetTotalCount());

                //since flagging the changes to the selected property doesn't redisplay,
                //we are refreshing on purpose
                res += gdState.Refresh(true);

            }


            return res;
        }

        private string GetFormFieldValue(string ControlName)
        {
            string retVal = string.Empty;

            string controlVal = string.Empty;

            // The decorated control name is tried first, then the plain name. If GetDecoratedName
            // returns null, the plain name is never tried and the empty string is returned.
            string id = GetDecoratedName(ControlName);

            if (id != null)
            {
                if (GetControlValue(id) != null)
                {
                    return (GetControlValue(id)).ToString();
                }
                else
                {
                    if (GetControlValue(ControlName) != null)
                    {
                        controlVal = GetControlValue(ControlName).ToString();
                        return controlVal;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Loads the Grid Data and sets local string values.
        /// </summary>
        /// <param name="table"> data set of records, representing search results</param>
        /// <param name="gdState"> current state of the grid control itself</param>
        /// <returns> returns the resultant grid </returns>
        protected override Result LoadGridData(DataTablePager table, GridState gdState)
        {
            // Fills display columns and relabels RESCHEDBY in the search rows before handing them
            // to base.LoadGridData. When a next scheduled date range is entered, it also drops
            // rows outside that range unless their usage is due.
            Result res = Result.Success;
            // dLowDate and dHighDate stay at NullDefault.DateTimeDefault when their text box is
            // empty, because TryParse is never called then; the code below treats that value as
            // "not entered".
            DateTime dLowDate = NullDefault.DateTimeDefault;
            DateTime dHighDate = NullDefault.DateTimeDefault;
            ArrayList arrRemoveRows = new ArrayList();

            //add a placeholder column that will display whether usage is due for
            //intervals calculated on the usage intervals, if the current asset usage
            //total is greater than or equal to the next usage at, the column will display yes
            if (!table.Columns.Contains("gcUsageDue"))
            {
                // gcUsageDue is added once per table and set to an empty string for every row
                // below; it becomes "Yes" only for rows kept because of usage.
                table.Columns.Add("gcUsageDue", Type.GetType("System.String"));
            }

            //Assign search range variabes
            SearchRange calcDate = (SearchRange)GetControlValueContaining("SRNextSchedDate");
            // Items[0] holds the low date and Items[1] the high date. Non-empty text that is not
            // a date is reported to the user.
            if (((EditBox)calcDate.Items[0]).Text.Length > 0 && !DateTime.TryParse(((EditBox)calcDate.Items[0]).Text, out dLowDate))
            {
                // An unparsable date shows a message and returns success without calling
                // base.LoadGridData, so the grid is not loaded with these rows.
                OpenMessageBox("Invalid start date");
                return res;
            }
            if (((EditBox)calcDate.Items[1]).Text.Length > 0 && !DateTime.TryParse(((EditBox)calcDate.Items[1]).Text, out dHighDate))
            {
                OpenMessageBox("Invalid end date");
                return res;
            }


            foreach (DataRow row in table.Rows)
            {
                int assetTypeCode = Converter.CastToInt(row["COMPTYPE"]);
                int assetKey = Converter.CastToInt(row["COMPKEY"]);

                // Each row's asset is loaded by its COMPKEY. When the load finds data, COMPDESC
                // takes the formatted asset ID if that is non-empty, and UNITID becomes
                // "AssetKey=" plus the key, e.g. AssetKey=42.
                IAsset objAsset = (IAsset)NewComponent("Welririx.AssetManagement.Asset", this.CurrentUser);
                if (null != objAsset)
                {
                    objAsset.SetProperty("AssetKey", assetKey);
                    // res keeps the outcome of the latest LoadByKey, and the same variable is
                    // checked before base.LoadGridData at the end.
                    res = objAsset.LoadByKey();
                    if (res.IsSuccess && !res.IsNoDataFound)
                    {
                        string sAssetMoniker = objAsset.GetFormattedAssetID();
                        if (sAssetMoniker != "")
                        {
                            row["COMPDESC"] = sAssetMoniker;
                        }
                        row["UNITID"] = "AssetKey=" + assetKey;
                        // AcceptChanges sets the row back to Unchanged after these display edits.
                        row.AcceptChanges();
                    }
                }
            }

            //If the user didn't enter low and high dates to search by, display the full grid
            if ((dLowDate == NullDefault.DateTimeDefault) && (dHighDate == NullDefault.DateTimeDefault))
            {
                // With no date entered no row is removed; only the reschedule label and gcUsageDue
                // are set.
                foreach (DataRow row in table.Rows)
                {
                    string sReschedBy = (string)row["RESCHEDBY"];
                    // C and S, in either case, become readable labels; other values are written
                    // back unchanged.
                    if (sReschedBy.ToUpper() == "C")
                    {
                        sReschedBy = "Completion Date";
                    }
                    else if (sReschedBy.ToUpper() == "S")
                    {
                        sReschedBy = "Scheduled Date";
                    }
                    row["RESCHEDBY"] = sReschedBy;
                    row["gcUsageDue"] = "";
                }
            }
            else
            {
                //only low date entered
                if ((dLowDate != NullDefault.DateTimeDefault) && (dHighDate == NullDefault.DateTimeDefault))
                {
                    // A missing bound becomes open-ended. With only a low date, DateTime.MaxValue
                    // is the high end; with only a high date, DateTime.MinValue is the low end.
                    dHighDate = DateTime.MaxValue;
                }
                else if ((dLowDate == NullDefault.DateTimeDefault) && (dHighDate != NullDefault.DateTimeDefault))
                {
                    //only high date entered
                    dLowDate = DateTime.MinValue;
                }

                //low and high date entered, load the grid
                foreach (DataRow row in table.Rows)
                {
                    string sReschedBy = (string)row["RESCHEDBY"];
                    if (sReschedBy.ToUpper() == "C")
                    {
                        sReschedBy = "Completion Date";
                    }
                    else if (sReschedBy.ToUpper() == "S")
                    {
                        sReschedBy = "Scheduled Date";
                    }
                    row["RESCHEDBY"] = sReschedBy;
                    row["gcUsageDue"] = "";

                    DateTime dtSchedule = NullDefault.DateTimeDefault;
                    if (row["SCHEDDTTM"] != DBNull.Value)
                        dtSchedule = DateTime.Parse(row["SCHEDDTTM"].ToString());
                    //if the schedule date has been calculated and is not between the high and low, postpone the row.  
                    //Otherwise show it.
                    if ((dtSchedule == NullDefault.DateTimeDefault) || (dtSchedule < dLowDate) || (dtSchedule > dHighDate))
                    {
                        // A row with no schedule date, or with one outside the range, is removed
                        // unless its usage makes it due.
                        bool bDelete = true;
                        //get the usage so we know if we can move it up to display the row
                        //the grid needs more freedom in its searching by usage data 
                        //calculation dates are difficult to rely on
                        double dIntervalUsage = Converter.CastToDouble(row["USGINT"]);
                        // Usage only counts when the row has a positive usage interval. The asset
                        // is then loaded through the component for its type code, and the row is
                        // kept when TotalUsage has reached USGNEXTPM. For example, interval 500,
                        // next usage at 3000 and total 3200 keeps the row with gcUsageDue "Yes",
                        // while a total of 2900 removes it.
                        if (dIntervalUsage > 0)
                        {
                            double dNextUsageAt = Converter.CastToDouble(row["USGNEXTPM"]);
                            int assetTypeCode = Converter.CastToInt(row["COMPTYPE"]);
                            int assetKey = Converter.CastToInt(row["COMPKEY"]);

                            string sMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(assetTypeCode);
                            IComponent objAsset = NewComponent(sMoniker);
                            if (null != objAsset)
                            {
                                objAsset.SetProperty("AssetKey", assetKey);
                                res = objAsset.LoadByKey();
                                if (res.IsSuccess && !res.IsNoDataFound)
                                {
                                    double dTotalUsage = Converter.CastToDouble(objAsset.GetProperty("TotalUsage"));
                                    if (dTotalUsage >= dNextUsageAt)
                                    {
                                        bDelete = false;
                                        row["gcUsageDue"] = "Yes";
                                    }
                                }
                            }
                        }

                        if (bDelete)
                        {
                            arrRemoveRows.Add(row);
                        }
                    }
                }

                // Rows are removed only after the loop, because removing them while enumerating
                // table.Rows would invalidate the enumeration.
                foreach (DataRow rowx in arrRemoveRows)
                {
                    table.Rows.Remove(rowx);
                }
            }

            // base.LoadGridData runs only when res is a success, and res here is the result of the
            // last asset load made above, if any, not of all of them.
            if (res.IsSuccess)
                res += base.LoadGridData(table, gdState);

            return res;
        }


        public Result GenerateWorkOrders()
        {
            Result result = Result.Success;

            // At least one selected row is needed. The due-date applet's return is handled by
            // OnCloseWorkOrderDueDateApplet, which reads the same SelectedRows.
            GridState gdSearch = (GridState)GetControlValueContaining("gdSearch");
            if (gdSearch.SelectedRows.Count > 0)
            {
                result += CallChildApplet("Welririx.AssetManagement.WorkOrderDueDateApplet", new EventDelegate(OnCloseWorkOrderDueDateApplet));
            }
            else
            {
                result += OpenMessageBox(LoadLocalString("SelectOneOrMoreSchedules"));
            }
            return result;
        }

        public Result OnSelectAsset()
        {
            Result result = Result.Success;

            string ctrl = "";
            string searchList = "ACAsset_ddl";
            // Looks through the posted control values for the first key containing ACAsset_ddl at
            // a position after 0, so a key that starts with it is not taken; if none matches, the
            // bare name is used.
            IDictionaryEnumerator enumControls = VContext.ControlValues.GetEnumerator();
            while (enumControls.MoveNext())
            {
                ctrl = enumControls.Key.ToString();
                if (ctrl.IndexOf(searchList) > 0)
                {
                    searchList = ctrl;
                    break;
                }
            }

            string controlValue = (string)GetControlValue(searchList);
            string sDecoratedUnitControlName = GetDecoratedName("ebUnitType");
            string sDecoratedAssetControlName = GetDecoratedName("ACAsset");
            // The unit type text is cleared on every asset change, so a code typed for the
            // previous type is not kept.
            SetControlValueContaining("ebUnitType", "");
            // The _NULLApplet value stands for no asset type chosen. It disables the unit type box
            // and leaves the AssetMoniker and AssetFamily state values as they were.
            if (controlValue != "Welririx.AssetManagement.AssetControl_NULLApplet")
            {

                result += EnableControl(sDecoratedUnitControlName, true);
                IAssetType objAssetType = NewComponent<IAssetType>();
                objAssetType.AssetType = Converter.CastToInt(controlValue);
                m_AssetMoniker = objAssetType.ComponentMoniker;
                string assetFamily = "";
                if (objAssetType.IsSystemType())
                {
                    assetFamily = objAssetType.Family.Id.ToUpper();

                }
                else
                {
                    assetFamily = "AGENCYDEFINED";
                }
                string sAssetMoniker = m_AssetMoniker;
                string monikerSeg = sAssetMoniker.Substring(sAssetMoniker.LastIndexOf('.') + 1);
                // The moniker and binding are sent as page commands that set attributes of the
                // unit type box, whereas InitialLoad sets the same values on the server-side
                // control.
                result += Page.AddCommand(new CmdSetControlAttribute(
                            sDecoratedUnitControlName, "moniker", m_AssetMoniker));

                //If it's a roadway asset, we should be looking it up by Roadway type
                if (objAssetType.AssetType == 100)
                {
                    result += Page.AddCommand(new CmdSetControlAttribute(
                        sDecoratedUnitControlName, "bind", monikerSeg + ".RoadwayDefinition.RoadwayType"));
                }
                else
                {
                    result += Page.AddCommand(new CmdSetControlAttribute(
                        sDecoratedUnitControlName, "bind", monikerSeg + ".UnitType.Code"));
                }

                // Saving the moniker and family here is what lets PerformSearch build its unit
                // type subquery for the newly chosen type.
                SaveStateValue("AssetMoniker", m_AssetMoniker);
                SaveStateValue("AssetFamily", "ASSETMANAGEMENT_" + assetFamily);
            }
            else
            {
                result += EnableControl(sDecoratedUnitControlName, false);
            }
            return result;
        }

        public Result OnCloseWorkOrderDueDateApplet(params Object[] retParams)
        {
            Result result = Result.Success;
            DataTable tb = new DataTable();
            int iNumExpSched = 0;
            IUnitMaintenanceSchedule unitMaintSched = (IUnitMaintenanceSchedule)NewComponent("Welririx.AssetManagement.UnitMaintenanceSchedule");


            // Generation starts only when the first returned value is a DateTime. Any other value
            // generates nothing, yet with a successful result the follow-up applet still opens
            // with an empty table and a count of 0.
            if (retParams[0] is DateTime)
            {
                DateTime dueDate = (DateTime)retParams[0];
                GridState gdSearch = (GridState)GetControlValueContaining("gdSearch");
                foreach (GridState.GridRow hContent in gdSearch.SelectedRows)
                {
                    int generateScheduleKey = Converter.CastToInt(hContent.Cells["UnitMaintenanceSchedule.UnitScheduleKey"].Value);

                    // One schedule component is reused for every row, so Clear runs before each
                    // key is set and loaded.
                    unitMaintSched.Clear();

                    unitMaintSched.UnitScheduleKey = generateScheduleKey;

                    result += unitMaintSched.Load();

                    // Work orders are generated only when the schedule's Asset.ExpireDate is the
                    // null default; otherwise the schedule is counted as expired. tb is passed by
                    // ref and collects the output of every call.
                    if (unitMaintSched.Asset.ExpireDate == NullDefault.DateTimeDefault)
                    {
                        result += unitMaintSched.GenerateScheduledMaintenanceWorkOrders(generateScheduleKey,
                                                                                       dueDate,
                                                                                       this.CurrentUser, ref tb);
                    }
                    else
                    {
                        iNumExpSched++;
                    }
                }
            }

            //Show the generated work orders along with a count of
            //the expired schedules that were skipped.
            if (result.IsSuccess)
            {
                result += CallChildApplet("Welririx.AssetManagement.AfterGenerateWorkOrdersApplet", null, tb, iNumExpSched);
            }
            else if (result.Code == 68000)
            {
                // Result code 68000 is answered with the localized UsageTimeIntervalCannotBeZero
                // message, and the result returned is then that of the string lookup, not the
                // failed generation.
                string sMsg = "UsageTimeIntervalCannotBeZero";
                result = LoadLocalString(ref sMsg, "UsageTimeIntervalCannotBeZero");
                base.OpenMessageBox(sMsg);
            }
            return result;
        }

        public Result OnActivityDefnPopup()
        {
            Result result = Result.Success;

            // The value of the control that raised the event is passed to the popup, and
            // OnActvityDefnPopupClosed writes the choice back into ebActivity.
            String strActivity = (string)GetControlValue(VContext.SourceID);

            result = CallChildApplet("Welririx.WorkManagement.ActivityDefnPopupApplet",
               new EventDelegate(OnActvityDefnPopupClosed), strActivity);
            return result;
        }

        /// <summary>
        /// Assigns WO local string value(s) to the appropriate control once the child
        /// applet has closed.
        /// </summary>
        /// <param name="val">Passes in the returned parameters from the child applet.</param>
        /// <returns>Returns the resultant action.</returns>
        public Result OnActvityDefnPopupClosed(params object[] val)
        {
            Result result = Result.Success;

            // Only the first returned value is used; a null or empty array leaves ebActivity
            // unchanged.
            if (val != null && val.Length > 0)
            {
                result += SetControlValueContaining("ebActivity", val[0].ToString());
            }
            return result;
        }

        public Result OpenAgencyAssetUnitTypePopup(int AssetTypeCode)
        {

            Result result = Result.Success;

            // The current unit type text goes to the popup along with the type code, and
            // OnAgencyAssetUnitTypePopupClosed writes the first returned value back into
            // ebUnitType.
            string subtypes = GetControlValueContaining<string>("ebUnitType");

            // Codes of 1 or less open nothing and return success.
            if (AssetTypeCode > 1)
            {
                result = CallChildApplet("Welririx.AssetManagement.AgencyDefined.AgencyUnitTypePopupApplet",
                    new EventDelegate(OnAgencyAssetUnitTypePopupClosed), AssetTypeCode, subtypes);
            }

            return result;
        }

        /// <summary>
        /// Assigns unitTypeCodes string value to the appropriate control once the child
        /// applet has closed.
        /// </summary>
        /// <param name="val">Passes in the returned parameters from the child applet.</param>
        /// <returns>Returns the resultant action.</returns>
        public Result OnAgencyAssetUnitTypePopupClosed(params object[] val)
        {
            Result result = Result.Success;

            // A null or empty return leaves ebUnitType unchanged.
            if (val != null && val.Length > 0)
            {
                result += SetControlValueContaining("ebUnitType", val[0].ToString());
            }
            return result;
        }

        public override Result ClearForm()
        {
            Result res = Result.Success;

            // The picker is reset to the _NULLApplet value and the type code box emptied before
            // base.ClearForm. OnSelectAsset then runs last, reads that value back and disables the
            // unit type box.
            res += SetControlValueContaining("ACAsset_ddl", "Welririx.AssetManagement.AssetControl_NULLApplet");
            res += SetControlValueContaining("ACAssettypecodeEB", "");
            res += base.ClearForm();

            res += OnSelectAsset();

            return res;
        }



    }

}
