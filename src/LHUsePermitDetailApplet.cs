/*
 * Lists the permits, cases, licenses and other applications linked to one asset, filtered by
 * product family, type, status and use dates. The asset key survives between requests through the
 * three state overrides, and SetDefaultValues registers the asset component that InitView,
 * InitialLoad, OnSearch and OpenApplication later fetch by the same id, so it must run before
 * them. InitView loads the asset and opens the detail page, and InitialLoad fills the family list
 * from the licensed products. The family change handler and the two popup callbacks keep the type
 * and status boxes in step with the chosen family. OnSearch gathers the asset's data, filters it
 * in memory and fills the grid, and OpenApplication opens the matching viewer for a picked row.
 */
using System;
using System.Data;
using Welririx.CDR;
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for LHUsePermitDetailApplet.
    /// </summary>
    public class LHUsePermitDetailApplet : Welririx.Search.SearchApplet
    {
        /// <summary>
        /// Key of the asset being shown; it starts at 1 until InitView sets it, and it is carried
        /// across requests under the state name "_AssetKey".
        /// </summary>
        protected int m_AssetKey = 1;

        /// <summary>
        /// Id under which the asset component is stored in CompList; every handler fetches the
        /// asset through it, so it must match the id used in SetDefaultValues.
        /// </summary>
        protected static string m_AssetComp = "Asset";

        #region State

        /// <summary>
        /// Retrieve State Settings
        /// </summary>
        /// <returns></returns>
        protected override Result RetrieveStateSettings()
        {
            // The base settings are restored first and their result is returned unchanged; the
            // direct (int) cast throws if the stored state value is not a boxed int.
            Result rslt = base.RetrieveStateSettings();

            m_AssetKey = (int)GetStateValue("_AssetKey");

            return rslt;
        }

        /// <summary>
        /// Save State Settings
        /// </summary>
        /// <param name="final"></param>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

            // Written under the same name that RetrieveStateSettings reads, so the two names must
            // stay identical.
            SaveStateValue("_AssetKey", m_AssetKey);
        }

        /// <summary>
        /// Cleanup state settings
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            // Removes the same state entry that SaveStateSettings writes.
            ClearStateValue("_AssetKey");
        }

        #endregion

        /// <summary>
        /// Method called to set the default values.  This method is only called the first time an Applet is loaded.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            // If base.SetDefaultValues throws, rslt stays Success; if a later step throws, rslt
            // keeps the base result, because the catch only shows the error.
            Result rslt = Result.Success;
            try
            {
                rslt = base.SetDefaultValues();

                // The asset component is created once here and kept in CompList, so later requests
                // reuse it instead of building a new one.
                IAsset asset = NewComponent<IAsset>();
                CompList.Add(m_AssetComp, asset);
            }
            catch (Exception e)
            {
                OpenErrorBox(e);
            }
            return rslt;
        }

        /// <summary>
        /// InitView Is called from another applet to initialize this one.  This method should not cause
        /// any UI changes
        /// </summary>
        public override Result InitView(object AssetKey)
        {
            Result result = Result.Success;

            // The incoming key is converted with Converter.CastToInt and also kept in the field,
            // so SaveStateSettings stores it for later requests.
            m_AssetKey = Converter.CastToInt(AssetKey);

            IAsset asset = CompList.GetById<IAsset>(m_AssetComp);
            asset.AssetKey = m_AssetKey;
            // The load result is combined with the window result on the next step rather than
            // stopping the flow, so the page opens even if the load reports a problem.
            result = asset.LoadByKey();

            // Opens the detail page in an 800 by 586 window; its result is added to the load
            // result with +=.
            result += OpenWindow(PagePath + "/LHUsePermitDetail.aspx", 800, 586);
            return result;
        }

        /// <summary>
        /// Do data initialization of the user interface.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result result = base.InitialLoad();

            // Reused to hold each localized label before it is wrapped in a dropdown item.
            string family = "";

            // Get the asset component
            IAsset asset = CompList.GetById<IAsset>(m_AssetComp);

            DropDownBox ddbFamily = FindControl<DropDownBox>("ddbFamily");
            // If the dropdown is not found, no families are listed, but the no-dates view is still
            // swapped in below.
            if (ddbFamily != null)
            {
                family = Welririx.Core.ServerApplication.Strings.LoadLocalString("All", asset);
                // The item value is the enum name, so "All" here matches the DefaultValue set
                // below and the CDRProductFamily.All comparisons in the other handlers.
                DropDownItem all = new DropDownItem(family, CDRProductFamily.All.ToString(), "");
                ddbFamily.Items.Add(all);
                ddbFamily.DefaultValue = "All";

                // Each family below is offered only when its server license is purchased, and
                // items appear in the order of these checks after "All".
                if (asset.UserInfo.HasPurchasedServerLicense("CDR Use"))
                {
                    family = Welririx.Core.ServerApplication.Strings.LoadLocalString("UsePermits_Family", asset);
                    DropDownItem use = new DropDownItem(family, CDRProductFamily.Use.ToString(), "");
                    ddbFamily.Items.Add(use);
                }
                if (asset.UserInfo.HasPurchasedServerLicense("CDR Building Permits"))
                {
                    family = Welririx.Core.ServerApplication.Strings.LoadLocalString("BuildingPermits_Family", asset);
                    DropDownItem bldg = new DropDownItem(family, CDRProductFamily.Building.ToString(), "");
                    ddbFamily.Items.Add(bldg);
                }
                if (asset.UserInfo.HasPurchasedServerLicense("CDR Code Enforcement"))
                {
                    family = Welririx.Core.ServerApplication.Strings.LoadLocalString("CodeEnforcement_Family", asset);
                    DropDownItem cdrCase = new DropDownItem(family, CDRProductFamily.Enforcement.ToString(), "");
                    ddbFamily.Items.Add(cdrCase);
                }
                if (asset.UserInfo.HasPurchasedServerLicense("CDR Licensing"))
                {
                    family = Welririx.Core.ServerApplication.Strings.LoadLocalString("License_Family", asset);
                    DropDownItem license = new DropDownItem(family, CDRProductFamily.Licensing.ToString(), "");
                    ddbFamily.Items.Add(license);
                }
                if (asset.UserInfo.HasPurchasedServerLicense("CDR Planning"))
                {
                    family = Welririx.Core.ServerApplication.Strings.LoadLocalString("Planning_Family", asset);
                    DropDownItem planning = new DropDownItem(family, CDRProductFamily.Planning.ToString(), "");
                    ddbFamily.Items.Add(planning);
                }
                if (asset.UserInfo.HasPurchasedServerLicense("CDR Project"))
                {
                    family = Welririx.Core.ServerApplication.Strings.LoadLocalString("Project_Family", asset);
                    DropDownItem project = new DropDownItem(family, CDRProductFamily.Project.ToString(), "");
                    ddbFamily.Items.Add(project);
                }
            }

            // Change to just Applications
            result += SwapView("uccUseDates", PagePath + "/LHUsePermitNoDates.ascx");

            // The returned result holds the base load result combined with the view swap result.
            return result;
        }

        /// <summary>
        /// Family Changed.....
        /// </summary>
        public void OnFamilyChanged()
        {
            // The dropdown value is an enum name such as "Use", compared below against
            // CDRProductFamily members converted with ToString.
            string FamilyValue = GetControlValue<string>("ddbFamily");

            // Type and status are cleared because codes picked for one family do not apply to
            // another.
            SetControlValue("ebApplicationType", "");
            SetControlValue("ebStatus", "");

            if (FamilyValue == CDRProductFamily.All.ToString())
            {
                // With "All" chosen the boxes are disabled, since neither popup method has a
                // branch for "All".
                EnableControl("ebApplicationType", false);
                EnableControl("ebStatus", false);
            }
            else
            {
                EnableControl("ebApplicationType", true);
                EnableControl("ebStatus", true);
            }

            if (FamilyValue == CDRProductFamily.Use.ToString())
            {
                // Only the Use family gets the date range view, so only then can OnSearch find the
                // start and end date range controls and add date filters.
                SwapView("uccUseDates", PagePath + "/LHUsePermitDates.ascx");
            }
            else
            {
                SwapView("uccUseDates", PagePath + "/LHUsePermitNoDates.ascx");
            }
        }

        /// <summary>
        /// Display Application Type.....
        /// </summary>
        public void ApplicationTypePopup()
        {
            // The current dropdown value picks which type popup opens; with "All" or any other
            // unmatched value, no popup opens.
            string FamilyValue = GetControlValue<string>("ddbFamily");
            // Default start path passed to the popup; Building, Planning, Project and Use keep it,
            // while Licensing and Enforcement replace it below.
            string userData = @"/Application/Start Application/Start Application";
            // The current type text is passed along so the popup can start from it.
            string AppType = GetControlValue<string>("ebApplicationType");

            if (FamilyValue == CDRProductFamily.Building.ToString())
            {
                CallChildApplet("Welririx.CDR.Building.BldgApplTypePopupApplet", new EventDelegate(ApplicationTypePopupClosed), true, userData, AppType);
            }
            else if (FamilyValue == CDRProductFamily.Licensing.ToString())
            {
                userData = @"/License/Start License/Start License";
                CallChildApplet("Welririx.CDR.BusinessLicense.LicenseTypePopupApplet", new EventDelegate(ApplicationTypePopupClosed), true, userData, AppType);
            }
            else if (FamilyValue == CDRProductFamily.Enforcement.ToString())
            {
                userData = @"/Case/Start Case/Start Case";
                CallChildApplet("Welririx.CDR.CodeEnforcement.CaseTypePopupApplet", new EventDelegate(ApplicationTypePopupClosed), true, userData, AppType);
            }
            else if (FamilyValue == CDRProductFamily.Planning.ToString())
            {
                CallChildApplet("Welririx.CDR.Planning.PlanApplTypePopupApplet", new EventDelegate(ApplicationTypePopupClosed), true, userData, AppType);
            }
            else if (FamilyValue == CDRProductFamily.Project.ToString())
            {
                CallChildApplet("Welririx.CDR.Project.ProjApplTypePopupApplet", new EventDelegate(ApplicationTypePopupClosed), true, userData, AppType);
            }
            else if (FamilyValue == CDRProductFamily.Use.ToString())
            {
                CallChildApplet("Welririx.CDR.Use.UseApplTypePopupApplet", new EventDelegate(ApplicationTypePopupClosed), true, userData, AppType);
            }
        }

        /// <summary>
        /// Popup Closed
        /// </summary>
        /// <returns></returns>
        public Result ApplicationTypePopupClosed(params object[] val)
        {
            // Callback for the type popup: it expects a GridState as the first argument and
            // ignores any other shape of input.
            Result rslt = Result.Success;

            if ((val != null) && (val.Length > 0) && (val[0] is GridState))
            {
                GridState grid = val[0] as GridState;

                if (grid != null)
                {
                    if (grid.SelectedRows.Count > 0)
                    {
                        foreach (GridState.GridRow row in grid.SelectedRows)
                        {
                            foreach (GridState.GridCell cell in row.Cells)
                            {
                                // Only a cell bound to one of these three type columns fills the
                                // box, covering application, case and license type grids.
                                if ((cell.Column.Bind.CompareTo("ApplicationType.ApplicationType") == 0)
                                    || (cell.Column.Bind.CompareTo("CaseType.CaseType") == 0)
                                    || (cell.Column.Bind.CompareTo("LicenseType.LicenseType") == 0))
                                {
                                    SetControlValue("ebApplicationType", cell.Value.ToString());
                                    // This break leaves only the cell loop, so with several
                                    // selected rows each one overwrites the box and the last row's
                                    // value remains.
                                    break;
                                }
                            }

                        }
                    }
                }
            }

            return rslt;
        }

        /// <summary>
        /// Display Application Type Status.....
        /// </summary>
        public void ApplicationStatusPopup()
        {
            // The current type and status are passed to the status popup; as with the type popup,
            // "All" opens nothing.
            string FamilyValue = GetControlValue<string>("ddbFamily");
            string appType = GetControlValue<string>("ebApplicationType");
            string status = GetControlValue<string>("ebStatus");

            if (FamilyValue == CDRProductFamily.Building.ToString())
            {
                CallChildApplet("Welririx.CDR.Building.BldgStatusCodeAppPopupApplet", new EventDelegate(ApplicationStatusPopupClosed), true, appType, true, status);
                return;
            }
            else if (FamilyValue == CDRProductFamily.Licensing.ToString())
            {
                CallChildApplet("Welririx.CDR.BusinessLicense.LicenseStatusCodeAppPopupApplet", new EventDelegate(ApplicationStatusPopupClosed), true, appType, true, status);
                return;
            }
            else if (FamilyValue == CDRProductFamily.Enforcement.ToString())
            {
                CallChildApplet("Welririx.CDR.CodeEnforcement.CaseStatusCodeAppPopupApplet", new EventDelegate(ApplicationStatusPopupClosed), true, appType, true, status);
                return;
            }
            else if (FamilyValue == CDRProductFamily.Planning.ToString())
            {
                CallChildApplet("Welririx.CDR.Planning.PlanStatusCodeAppPopupApplet", new EventDelegate(ApplicationStatusPopupClosed), true, appType, true, status);
                return;
            }
            else if (FamilyValue == CDRProductFamily.Project.ToString())
            {
                CallChildApplet("Welririx.CDR.Project.ProjStatusCodeAppPopupApplet", new EventDelegate(ApplicationStatusPopupClosed), true, appType, true, status);
                return;
            }
            else if (FamilyValue == CDRProductFamily.Use.ToString())
            {
                CallChildApplet("Welririx.CDR.Use.UseStatusCodeAppPopupApplet", new EventDelegate(ApplicationStatusPopupClosed), true, appType, true, status);
                return;
            }
        }

        /// <summary>
        /// Popup Closed
        /// </summary>
        /// <returns></returns>
        public Result ApplicationStatusPopupClosed(params object[] val)
        {
            // Callback for the status popup, with the same input checks as
            // ApplicationTypePopupClosed.
            Result rslt = Result.Success;

            if ((val != null) && (val.Length > 0) && (val[0] is GridState))
            {
                GridState grid = val[0] as GridState;

                if (grid != null)
                {
                    if (grid.SelectedRows.Count > 0)
                    {
                        foreach (GridState.GridRow row in grid.SelectedRows)
                        {
                            foreach (GridState.GridCell cell in row.Cells)
                            {
                                // Any column whose bind name ends in ".Code" is taken as the
                                // status code; as with the type callback, the last selected row
                                // wins.
                                if (cell.Column.Bind.EndsWith(@".Code"))
                                {
                                    SetControlValue("ebStatus", cell.Value.ToString());
                                    break;
                                }
                            }

                        }
                    }
                }
            }

            return rslt;
        }

        /// <summary>
        /// On Search.....
        /// </summary>
        public Result OnSearch(params object[] val)
        {
            Result rslt = Result.Success;

            // Search filtering is done in memory on DataTables built from the asset, not by a
            // query per filter.
            IAsset asset = CompList.GetById<IAsset>(m_AssetComp);

            DataTable dtPrimary = new DataTable();
            DataTable dtSecondaryALOnly = new DataTable();
            DataTable dtSecondary = new DataTable();

            string FamilyValue = GetControlValue<string>("ddbFamily");

            rslt = asset.GetCDRInfoForPrimaryAsset(false, FamilyValue, ref dtPrimary);

            // When "primary only" is not checked, associated asset data is also fetched in two
            // calls that differ only in the second flag; otherwise those tables stay empty and the
            // merges below are skipped.
            if (!GetControlValue<bool>("cbPrimaryOnly"))
            {
                rslt = asset.GetCDRInfoForAssociatedAsset(false, true, FamilyValue, ref dtSecondaryALOnly);
                rslt = asset.GetCDRInfoForAssociatedAsset(false, false, FamilyValue, ref dtSecondary);
            }

            if (dtSecondaryALOnly.Rows.Count > 0)
            {
                // MissingSchemaAction.Add adds any columns the primary table lacks, so rows with
                // different schemas still merge.
                dtPrimary.Merge(dtSecondaryALOnly, true, MissingSchemaAction.Add);
            }

            if (dtSecondary.Rows.Count > 0)
            {
                dtPrimary.Merge(dtSecondary, true, MissingSchemaAction.Add);
            }

            // ToTable(true) keeps distinct rows across all columns, so a row returned by more than
            // one of the three fetches appears once.
            DataTable dtData = dtPrimary.DefaultView.ToTable(true);

            DataRow[] FilteredRows;

            string sFilterSql = "";

            // Search string for ApplicationType Code
            string AppType = GetControlValue<string>("ebApplicationType");
            if (!string.IsNullOrEmpty(AppType.Trim()))
            {
                // CanUseLike checks the untrimmed text, while the trimmed and escaped text goes
                // into the filter; for example "BLD%" gives ApplicationType LIKE 'BLD%'.
                if (CanUseLike(AppType))
                {
                    sFilterSql += string.Format("ApplicationType LIKE '{0}'", EscapeFilterValue(AppType.Trim()));
                }
                else
                {
                    sFilterSql += string.Format("ApplicationType = '{0}'", EscapeFilterValue(AppType.Trim()));
                }
            }

            // Search string for Status Code
            string Status = GetControlValue<string>("ebStatus");
            if (!string.IsNullOrEmpty(Status.Trim()))
            {
                // " AND " is added only after an earlier clause, so the expression never starts
                // with AND; type "X" and status "Y" give "ApplicationType = 'X' AND
                // ApplicationStatus = 'Y'".
                if (!string.IsNullOrEmpty(sFilterSql))
                {
                    sFilterSql += " AND ";
                }

                if (CanUseLike(Status))
                {
                    sFilterSql += string.Format(" ApplicationStatus LIKE '{0}'", EscapeFilterValue(Status.Trim()));
                }
                else
                {
                    sFilterSql += string.Format(" ApplicationStatus = '{0}'", EscapeFilterValue(Status.Trim()));
                }
            }

            // Start date range
            SearchRange startDateRange = GetControlValueContaining<SearchRange>("srStartDateRange");
            if (startDateRange != null)
            {
                // Items[0] is read as the "from" box and Items[1] as the "to" box; either one may
                // be blank, and only the filled ones add a bound.
                string StartDateFrom = ((System.Web.UI.WebControls.TextBox)startDateRange.Items[0]).Text;
                string StartDateTo = ((System.Web.UI.WebControls.TextBox)startDateRange.Items[1]).Text;

                if (!string.IsNullOrEmpty(StartDateFrom))
                {
                    if (!string.IsNullOrEmpty(sFilterSql))
                    {
                        sFilterSql += " AND ";
                    }

                    // The date text is inserted between quotes exactly as typed, after quote
                    // escaping.
                    sFilterSql += string.Format(" UseStartDate >= '{0}'", EscapeFilterValue(StartDateFrom));
                }

                if (!string.IsNullOrEmpty(StartDateTo))
                {
                    if (!string.IsNullOrEmpty(sFilterSql))
                    {
                        sFilterSql += " AND ";
                    }
                    sFilterSql += string.Format(" UseStartDate <= '{0}'", EscapeFilterValue(StartDateTo));
                }
            }

            // End date range
            SearchRange endDateRange = GetControlValueContaining<SearchRange>("srEndDateRange");
            if (endDateRange != null)
            {
                // Same from/to handling as the start date range, applied to UseEndDate.
                string EndDateFrom = ((System.Web.UI.WebControls.TextBox)endDateRange.Items[0]).Text;
                string EndDateTo = ((System.Web.UI.WebControls.TextBox)endDateRange.Items[1]).Text;

                if (!string.IsNullOrEmpty(EndDateFrom))
                {
                    if (!string.IsNullOrEmpty(sFilterSql))
                    {
                        sFilterSql += " AND ";
                    }

                    sFilterSql += string.Format(" UseEndDate >= '{0}'", EscapeFilterValue(EndDateFrom));
                }

                if (!string.IsNullOrEmpty(EndDateTo))
                {
                    if (!string.IsNullOrEmpty(sFilterSql))
                    {
                        sFilterSql += " AND ";
                    }

                    sFilterSql += string.Format(" UseEndDate <= '{0}'", EscapeFilterValue(EndDateTo));
                }
            }

            // With no filters, Select() with no arguments returns every distinct row.
            if (!string.IsNullOrEmpty(sFilterSql))
            {
                FilteredRows = dtData.Select(sFilterSql);
            }
            else
            {
                FilteredRows = dtData.Select();
            }

            // The grid is cleared before the new rows are added, so results never build up across
            // searches.
            GridState grid = GetControlValue<GridState>("gdSearch");
            rslt = grid.ClearData();
            rslt += grid.AddData(FilteredRows, false);

            return rslt;
        }

        /// <summary>
        /// Escape a value for use inside a quoted filter expression literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeFilterValue(string value)
        {
            // A null value becomes empty, and each single quote is doubled, which is how a quote
            // is written inside a quoted filter literal; "O'NEIL" becomes "O''NEIL".
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Check to see if can use like
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        private static bool CanUseLike(string Code)
        {
            // Filter expression LIKE accepts * or % only at the start or end of a pattern, so this
            // returns true only for text shaped that way.
            bool useLike = false;

            // The start is tested on the raw text and the end on trimmed text; "%A", "A*" and "AB%
            // " all pass this test.
            if (
                   Code.StartsWith("%")
                 || Code.StartsWith("*")
                 || Code.Trim().EndsWith("%")
                 || Code.Trim().EndsWith("*")
               )
            {
                useLike = true;
            }

            // The middle is the text without its first and last characters, taken before trimming:
            // "%A%" has middle "A" and stays LIKE, "A%B%" has middle "%B" and falls back to
            // equality, and "AB% " has middle "B%" and also falls back.
            if (Code.Length > 2)
            {
                // Text of two characters or fewer has no middle, so "%" or "A*" keeps the result
                // from the first test.
                string tempCode = Code.Substring(1, Code.Length - 2);

                if (tempCode.Contains("%") || tempCode.Contains("*"))
                {
                    useLike = false;
                }
            }

            return useLike;
        }

        /// <summary>
        /// Open Application.....
        /// </summary>
        public Result OpenApplication(params object[] val)
        {
            // The returned result is Success unless an application was loaded, in which case it is
            // the load result.
            Result rslt = Result.Success;

            IAsset asset = CompList.GetById<IAsset>(m_AssetComp);

            if ((val != null) && (val.Length > 0))
            {
                // The first argument is taken as the application key; calls with no arguments do
                // nothing.
                int applicationKey = Converter.CastToInt(val[0]);

                // Are we allowed to penetrate
                if (applicationKey > 1)
                {
                    // Only keys greater than 1 are loaded, so 0, 1 and negative keys open nothing.
                    IApplication application = NewComponent<IApplication>();
                    application.ApplicationKey = applicationKey;
                    rslt = application.LoadByKey();

                    // A viewer opens only when the load succeeded and found a row.
                    if (rslt.IsSuccess && !rslt.IsNoDataFound)
                    {
                        // The family stored on the application picks the viewer, and the family's
                        // own key is passed to it; a family with no case here, such as All, opens
                        // nothing.
                        switch (application.CDRProductFamily)
                        {
                            case CDRProductFamily.Building:
                                OpenApplet("Welririx.CDR.Building.BldgApplicationViewerApplet", application.CDRProductFamilyApplicationKey, false);
                                break;
                            case CDRProductFamily.Licensing:
                                OpenApplet("Welririx.CDR.BusinessLicense.LicApplicationViewerApplet", application.CDRProductFamilyApplicationKey, false);
                                break;
                            case CDRProductFamily.Enforcement:
                                OpenApplet("Welririx.CDR.CodeEnforcement.CaseViewerApplet", application.CDRProductFamilyApplicationKey, false);
                                break;
                            case CDRProductFamily.Planning:
                                OpenApplet("Welririx.CDR.Planning.PlanApplicationViewerApplet", application.CDRProductFamilyApplicationKey, false);
                                break;
                            case CDRProductFamily.Project:
                                OpenApplet("Welririx.CDR.Project.ProjApplicationViewerApplet", application.CDRProductFamilyApplicationKey, false);
                                break;
                            case CDRProductFamily.Use:
                                OpenApplet("Welririx.CDR.Use.UseApplicationViewerApplet", application.CDRProductFamilyApplicationKey, false);
                                break;
                        }
                    }
                }
            }

            return rslt;
        }
    }
}
