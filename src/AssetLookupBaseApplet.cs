/*
 * Serves as the shared search screen for assets and adds expire and activate actions, roadway
 * distance filters and lookup popups on top of the base search applet. Page state survives between
 * requests because SaveStateSettings writes the current page, the selected asset keys and the
 * roadway values, RetrieveStateSettings reads them back, and CleanUpStateSettings clears them.
 * Expiring or activating takes three steps: an action handler reads the selected grid rows into
 * ExpireKeys or ActivateKeys and opens a confirm dialog, then the dialog's OK handler closes it by
 * naming ExpireAsset or ActivateAsset, and that method updates each asset one at a time. When
 * InitialLoad runs on the expire confirm page it fills in the confirm dialog. On the search page
 * it fills the unit and distance marker lists and the status default. PerformSearch then uses
 * those same controls to build extra where clauses.
 */
using System;
using System.Collections;
using System.Xml;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Configuration.Preferences;
using Welririx.Core.Generators.ID;
using Welririx.Core.Prefs;
using Welririx.Core.Reflection;
using Welririx.Core.Search;
using Welririx.Core.Security;
using Welririx.Core.SysConfig;
using Welririx.Core.AccessControl;
using Welririx.Core.Configuration;
using Welririx.Core.Validation;
using Welririx.UI.Web;
using Welririx.UI.Web.Collections;
using Welririx.UI.Web.Config;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.State;

using Welririx.Government.AccessControl;
using Welririx.Resources;
using Welririx.ProjectManagement;
using Welririx.CE;
using Welririx.AssetManagement;
using Welririx.AssetManagement.Roadway;
using Welririx.WorkManagement;
using Welririx.AssetManagement.AssetValuation;


namespace Welririx.AssetManagement
{
	public class AssetLookupBaseApplet : Welririx.Search.SearchApplet
	{
		#region StateVars
        /// <summary>
        /// Set by the InitView overloads and the action handlers, and restored from state on later
        /// requests, so InitialLoad and OnConfirmOK can tell which page or dialog is showing.
        /// </summary>
        protected string   CurrentPage = "";
        /// <summary>
        /// Together with the three fields below, saved and restored under the "_Current…" and
        /// "_Recent…" state keys; when a value is missing, the double fields come back as NaN.
        /// </summary>
        private string m_CurrentFromUom = "";
        private string m_CurrentToUom = "";
        private double m_RecentFromValue;
        private double m_RecentToValue;
		/// <summary>
		/// Path of the configuration file, appended to ServerApplication.Path; InitialLoad reads
		/// the roadway units of measure from it.
		/// </summary>
		protected const string CONFIGFILENAME = "/AssetManagement.config";
        private bool m_PopulateDefaultParameters = true;

        protected bool PopulateDefaultParameters
        {
            get { return m_PopulateDefaultParameters; }
            set { m_PopulateDefaultParameters = value; }
        }

        /// <summary>
        /// Asset keys read from the selected grid rows by OnAssetExpire and kept in state until
        /// ExpireAsset runs after the confirm dialog closes.
        /// </summary>
        protected ArrayList ExpireKeys;
        /// <summary>
        /// Asset keys collected by OnAssetActivate and used by ActivateAsset after the confirm
        /// dialog closes.
        /// </summary>
        protected ArrayList ActivateKeys;

        /// <summary>
        /// Component name handed to NewComponent when loading, expiring, activating or searching
        /// assets; it is empty here, so a derived applet has to supply it.
        /// </summary>
        protected virtual string AssetMoniker
        {
            get { return ""; }
        }

        /// <summary>
        /// Stored straight in applet state instead of through SaveStateSettings;
        /// CleanUpStateSettings still clears the "AssetTypes" key.
        /// </summary>
        protected string AssetTypes
        {
            get { return (string)GetStateValue("AssetTypes") ?? string.Empty; }
            set { SaveStateValue("AssetTypes", value); }
        }

        /// <summary>
        /// Relative folder appended to PagePath to build the URLs of the expire and activate
        /// confirm dialogs.
        /// </summary>
        protected virtual string appletPath
        {
            get { return "/../AssetManagementApplet/"; }
        }
        #endregion


        #region initview
        /// <summary>
        /// Opens the default lookup page "AssetLookup.ascx" under PagePath as a non-modal view.
        /// </summary>
        public override Result InitView()
        {
            CurrentPage = "AssetLookup.ascx";
            return InitView(false, PagePath + "/" + CurrentPage);
        }

        public virtual Result InitView(string page)
        {
            return InitView(false, page);
        }

        /// <summary>
        /// Uses the default lookup page, but the caller picks whether it opens as a modal view and
        /// whether a search runs straight away.
        /// </summary>
        public Result InitView(bool modal, bool initialSearch)
        {
            CurrentPage = "AssetLookup.ascx";
            return InitView(modal, initialSearch, PagePath + "/" + CurrentPage);
        }

        /// <summary>
        /// Runs after the base load and fills controls depending on CurrentPage: the confirm
        /// dialog's defaults and counts on the expire page, or the roadway unit lists and the
        /// status default on the search page.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result res = Result.Success;
            res += base.InitialLoad();

            // CurrentPage reads "AssetExpireConfirm.aspx" here only when OnAssetExpire has opened
            // that dialog and the value has come back from state.
            if (CurrentPage.CompareTo("AssetExpireConfirm.aspx") == 0)
            {
                // The current user's employee ID and today's date are the defaults; the user can
                // change both before pressing OK.
                EditBox eb = (EditBox)FindControl("ebExpiredBy");
                if (eb != null)
                {
                    eb.Text = CurrentUser.Employee.EmployeeID;
                }

                EditBox ed = (EditBox)FindControl("ebExpiredDate");
                if (ed != null)
                {
                    ed.Text = ServerApplication.GetDateToday().ToShortDateString();
                }

                // Adds up the open inspections, open work orders and effective valuations over all
                // selected assets, so that a bulk expire shows one total per label.
                if (ExpireKeys.Count > 0)
                {
                    Label lb = (Label)FindControl("lbInsp");
                    int num = 0;
                    foreach (int nKey in ExpireKeys)
                    {
                        num += GetNumOpenInspections(nKey);
                    }

                    // A label gets text only when its count is above zero; otherwise it keeps the
                    // text it already has.
                    if (lb != null && num > 0)
                    {
                        string klbVal = "AssetNumOpenInspections";
                        klbVal = LoadLocalString("AssetNumOpenInspections", new string[] { num.ToString() });
                        lb.Text = klbVal;
                    }

                    Label lb2 = (Label)FindControl("lbWO");
                    int num2 = 0;
                    int numOfValuations = 0;
                    foreach (int nKey in ExpireKeys)
                    {
                        num2 += GetNumOpenWorkOrders(nKey);
                        numOfValuations += GetNumberOfAssetValuations(nKey);
                    }

                    if (lb2 != null && num2 > 0)
                    {
                        string klbVal = "AssetNumOpenWorkOrders";
                        klbVal = LoadLocalString("AssetNumOpenWorkOrders", new string[] { num2.ToString() });
                        lb2.Text = klbVal;
                    }

                    Label lb3 = (Label)FindControl("lbValuations");
                    if (lb3 != null && numOfValuations > 0)
                    {
                        // The English sentence is the starting value and goes by reference to
                        // LoadStringFromResourceFile, which takes the count as a format argument.
                        var label2 = "There are " + numOfValuations.ToString() + " valuation(s) for the selected asset(s).";
                        LoadStringFromResourceFile(ref label2, "AssetLookupBaseApplet_AssetNumberValuations", "Welririx.AssetManagement", new string[] { numOfValuations.ToString() });
                        lb3.Text = label2;
                    }
                }
            }
            else
            {
                // The unit and distance marker dropdowns are filled only when the roadway server
                // license has been bought and both dropdowns are on the page.
                if (CurrentUser.HasPurchasedServerLicense("Asset Roadway"))
                {
                    // get list of UnitOfMeasure and Distance Markers
                    DropDownBox ddb = (DropDownBox)FindControl("SearchCombo_ddbFromUom");
                    DropDownBox ddb2 = (DropDownBox)FindControl("SearchCombo_ddbToUom");
                    if (ddb != null && ddb2 != null)
                    {
                        // Clears both lists first so items are not added twice when the page loads
                        // again.
                        ddb.Items.Clear();
                        ddb2.Items.Clear();
                        XmlDocument XmlDoc = null;
                        res += XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + CONFIGFILENAME, ref XmlDoc);
                        if (res.IsSuccess)
                        {
                            // load the length units only
                            XmlNodeList imageNl = XmlDoc.SelectNodes("//ROADWAY/UNITSOFMEASURE/UOM");
                            foreach (XmlNode xNode in imageNl)
                            {
                                // Only names that GetConfigUOM resolves as LENGTH units are added;
                                // any other name returns null and is skipped.
                                UnitOfMeasure uom = AssetUnitsOfMeasure.GetConfigUOM("LENGTH", xNode.Attributes["name"].Value);
                                if (uom != null)
                                {
                                    // The item value is the unit's foot multiplier as text;
                                    // GetFromFeet and GetToFeet later multiply the typed distance
                                    // by it, so a multiplier of 3 turns 10 into 30 feet.
                                    string itemVal = ((LinearUnit)uom).FootMultiplier.ToString();
                                    ddb.Items.Add(new DropDownItem(uom.UnitName, itemVal, ""));
                                    ddb2.Items.Add(new DropDownItem(uom.UnitName, itemVal, ""));
                                }
                            }
                        }

                        // Each distance marker of each marker type becomes an extra item, labelled
                        // as type code plus marker name in brackets.
                        IDistanceMarkerTypeCollection markerTypes = (IDistanceMarkerTypeCollection)NewComponent("Welririx.AssetManagement.Roadway.DistanceMarkerTypeCollection");
                        res += markerTypes.Load();
                        if (res.IsSuccess)
                        {
                            foreach (IDistanceMarkerType markerType in markerTypes)
                            {
                                IDistanceMarkerCollection markers = (IDistanceMarkerCollection)NewComponent("Welririx.AssetManagement.Roadway.DistanceMarkerCollection");
                                markers.DistMarkTypeKey = markerType.DistMarkTypeKey;
                                res += markers.Load();
                                if (res.IsSuccess)
                                {
                                    foreach (IDistanceMarker marker in markers)
                                    {
                                        // The "DM:" prefix plus the marker key, for example
                                        // "DM:42", tells GetFromFeet and GetToFeet to convert
                                        // through the marker rather than by a multiplier.
                                        ddb.Items.Add(new DropDownItem(markerType.Code + "(" + marker.Name + ")", "DM:" + marker.DistanceMarkerKey, ""));
                                        ddb2.Items.Add(new DropDownItem(markerType.Code + "(" + marker.Name + ")", "DM:" + marker.DistanceMarkerKey, ""));
                                    }
                                }
                            }
                        }

                        // get preferencee
                        object preferedUOM = ((ObjectPreferences)CurrentUser.Preferences).Get(new string[] { "Welririx8", "Roadway", "RWUnitOfMeasure" });
                        // With no stored roadway preference, "1" is selected, which matches a unit
                        // whose foot multiplier prints as "1", if the list has one.
                        if (preferedUOM == null)
                            preferedUOM = "1";
                        ddb2.SelectedValue = preferedUOM.ToString();
                        ddb.SelectedValue = preferedUOM.ToString();
                    }
                }

                // The status dropdown defaults to the last status saved by PerformSearch; when
                // none is saved or the saved value is empty, it defaults to "Active".
                string lookupPref = null;
                if (Preferences["AssetLookupPref"] != null)
                {
                    lookupPref = Preferences["AssetLookupPref"].ToString();
                }

                if (lookupPref == null || lookupPref.Length == 0)
                {
                    lookupPref = "Active";
                }

                DropDownBox ddbstatus = (DropDownBox)FindControl("SearchCombo_ddbStatus");
                if (ddbstatus != null)
                {
                    ddbstatus.DefaultValue = lookupPref;
                }
            }

            return res;
        }


        /// <summary>
        /// Counts the inspections on the asset whose CompletedDateTime is null; a failed load or an
        /// empty result gives 0.
        /// </summary>
        private int GetNumOpenInspections(int AssetKey)
        {
            Result result = Result.Success;
            int nNum = 0;

            IAssetInspectionCollection insps = (IAssetInspectionCollection)NewComponent("Welririx.AssetManagement.AssetInspectionCollection");
            DBOperativeCollection oWhere = new DBOperativeCollection();
            oWhere.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.AssetKey", ComparisonOperator.EQUAL, AssetKey));
            oWhere.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.CompletedDateTime", ComparisonOperator.IS_NULL, "null"));
            result += insps.Load(oWhere);
            if (result.IsSuccess && !(result.IsNoDataFound))
            {
                nNum = insps.Count;
            }
            return nNum;
        }

        /// <summary>
        /// Loads every work order linked to the asset and counts those not marked completed; a
        /// failed load gives 0.
        /// </summary>
        private int GetNumOpenWorkOrders(int AssetKey)
        {
            Result result = Result.Success;
            int nNum = 0;
            IWorkOrderCollection wos = (IWorkOrderCollection)NewComponent("Welririx.WorkManagement.WorkOrderCollection");
            if (wos != null)
            {
                wos.Clear();
                wos.SetProperty("Asset", AssetKey);
                result = wos.Load();
                if (result.IsSuccess && (!(result.IsNoDataFound)))
                {
                    foreach (IWorkOrder wo in wos)
                    {
                        if (!wo.IsCompleted)
                        {
                            nNum += 1;
                        }
                    }
                }
            }
            return nNum;
        }

        /// <summary>
        /// Get a count of the number of valuations that are effective for a given asset.
        /// </summary>
        /// <param name="AssetKey">the asset</param>
        /// <returns></returns>
        private int GetNumberOfAssetValuations(int AssetKey)
        {
            Result result = Result.Success;
            int nNum = 0;
            IAssetValuationCollection assetValuations = (IAssetValuationCollection)NewComponent("Welririx.AssetManagement.AssetValuation.AssetValuationCollection");
            if (assetValuations != null)
            {
                assetValuations.Asset = AssetKey;
                result = assetValuations.Load();
                if (result.IsSuccess && (!(result.IsNoDataFound)))
                {
                    foreach (IAssetValuation valuation in assetValuations)
                    {
                        if (valuation.IsEffective)
                        {
                            nNum += 1;
                        }
                    }
                }
            }
            return nNum;
        }

        /// <summary>
        /// The argument is ignored; this only forwards to the parameterless SetDefaultValues.
        /// </summary>
        protected Result SetDefaultValues(object oComponent)
        {
            Result res = Result.Success;

            res = SetDefaultValues();

            return res;
        }

        /// <summary>
        /// Reads back the values written by SaveStateSettings under the same keys, so both methods
        /// must change together.
        /// </summary>
        protected override Result RetrieveStateSettings()
        {
            Result res = base.RetrieveStateSettings();

            CurrentPage = asString(GetStateValue("_CurrentPage"));
            ExpireKeys = (ArrayList)GetStateValue("_ExpireKeys");
            ActivateKeys = (ArrayList)GetStateValue("_ActivateKeys");

            m_CurrentFromUom = asString(GetStateValue("_CurrentFromUom"));
            m_CurrentToUom = asString(GetStateValue("_CurrentToUom"));
            m_RecentFromValue = asDouble(GetStateValue("_RecentFromValue"));
            m_RecentToValue = asDouble(GetStateValue("_RecentToValue"));

            return res;
        }

        /// <summary>
        /// A missing state value becomes NaN rather than 0, so an unset distance can be told apart
        /// from a real zero.
        /// </summary>
        private double asDouble(object p)
        {
            if (p == null)
                return double.NaN;
            else
                return (double)p;
        }

        /// <summary>
        /// A missing value becomes an empty string, so CompareTo calls on CurrentPage never see
        /// null.
        /// </summary>
        private string asString(object p)
        {
            if (p == null)
                return string.Empty;
            else
                return p.ToString();
        }

        /// <summary>
        /// Each key written here is read back in RetrieveStateSettings and removed in
        /// CleanUpStateSettings.
        /// </summary>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

            SaveStateValue("_CurrentPage", CurrentPage);
            SaveStateValue("_ExpireKeys", ExpireKeys);
            SaveStateValue("_ActivateKeys", ActivateKeys);
            SaveStateValue("_CurrentFromUom", m_CurrentFromUom);
            SaveStateValue("_CurrentToUom", m_CurrentToUom);
            SaveStateValue("_RecentFromValue", m_RecentFromValue);
            SaveStateValue("_RecentToValue", m_RecentToValue);
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            ClearStateValue("_CurrentPage");
            ClearStateValue("_ExpireKeys");
            ClearStateValue("_ActivateKeys");
            ClearStateValue("AssetTypes");

            ClearStateValue("_CurrentFromUom");
            ClearStateValue("_CurrentToUom");
            ClearStateValue("_RecentFromValue");
            ClearStateValue("_RecentToValue");
        }

        /// <summary>
        /// Collects the selected asset keys and opens the expire confirm dialog when there is at
        /// least one key.
        /// </summary>
        public Result OnAssetExpire()
        {
            Result result = Result.Success;
            ExpireKeys = new ArrayList();
            ArrayList keys = new ArrayList();
            result = GetAssetKeys(out keys);
            ExpireKeys = keys;
            if (ExpireKeys.Count > 0)
            {
                // With a single asset, the asset is loaded first and the dialog opens only if its
                // ExpireDate still holds the null default; otherwise a message says it is already
                // expired.
                if (ExpireKeys.Count == 1)
                {
                    IComponent comp = (IComponent)NewComponent(AssetMoniker);
                    if (comp != null)
                    {
                        comp.Clear();
                        comp.SetProperty("AssetKey", ExpireKeys[0]);
                        result = comp.LoadByKey();
                        if (result.IsSuccess && (!(result.IsNoDataFound)))
                        {
                            DateTime expDate = (DateTime)comp.GetProperty("ExpireDate");
                            if (expDate == NullDefault.DateTimeDefault)
                            {
                                CurrentPage = @"AssetExpireConfirm.aspx";
                                result = OpenModalWindow(PagePath + appletPath + @"AssetExpireConfirm.aspx", 400, 350, "Asset Expire Confirm");
                            }
                            else
                            {
                                OpenMessageBox("Asset is already expired");
                            }
                        }
                    }
                }
                else if (ExpireKeys.Count > 1)
                {
                    // Bulk Expire
                    CurrentPage = @"AssetExpireConfirm.aspx";
                    result = OpenModalWindow(PagePath + appletPath + @"AssetExpireConfirm.aspx", 400, 350, "Asset Expire Confirm");
                }
            }
            return result;
        }

        public Result OnExpireConfirmCancel()
        {
            return CloseView(false);
        }

        /// <summary>
        /// Reads the employee ID and date from the dialog and rejects an ID that does not load,
        /// showing a validation message and leaving the dialog open.
        /// </summary>
        public Result OnExpireConfirmOK()
        {
            Result result = Result.Success;

            string name = GetControlValContaining<string>(@"ebExpiredBy");
            DateTime expDt = GetControlValContaining<DateTime>(@"ebExpiredDate");

            IEmployee employee = NewComponent<IEmployee>();
            employee.EmployeeID = name;
            result = employee.LoadByID();
            if (result.IsNoDataFound)
            {
                result = SetValidationMessage("ebExpiredBy", LoadLocalString("InvalidEmployee", typeof(AssetLookupBaseApplet)));
                return result;
            }

            // Closes the dialog by naming ExpireAsset and passing the name and date in the order
            // of that method's parameters.
            result = CloseModalView("ExpireAsset", new object[] { name, expDt });

            return result;
        }

        /// <summary>
        /// Expires every key in ExpireKeys; because result is reassigned on each pass, the returned
        /// result is that of the last asset, and an exception is shown in an error box instead of
        /// being thrown.
        /// </summary>
        public virtual Result ExpireAsset(string ExpireName, DateTime ExpireDt)
        {
            Result result = Result.Success;

            try
            {
                if (ExpireKeys.Count > 0)
                {
                    foreach (int nKey in ExpireKeys)
                    {
                        result = DoAssetExpire(nKey, ExpireName, ExpireDt);
                    }
                }
            }
            catch (Exception ex)
            {
                OpenErrorBox(ex);
            }
            return result;
        }

        /// <summary>
        /// Loads the asset by key and, only if ExpireDate is still the null default, sets the
        /// expiring employee and date and saves them in a transaction named "ExpireAsset".
        /// </summary>
        public Result DoAssetExpire(int nSelectedKey, string ExpireName, DateTime ExpireDt)
        {
            Result result = Result.Success;

            IComponent comp = (IComponent)NewComponent(AssetMoniker);
            if (comp != null)
            {
                comp.Clear();
                comp.SetProperty("AssetKey", nSelectedKey);
                result = comp.LoadByKey();
                if (result.IsSuccess && (!(result.IsNoDataFound)))
                {
                    DateTime expDate = (DateTime)comp.GetProperty("ExpireDate");
                    if (expDate == NullDefault.DateTimeDefault)
                    {
                        comp.SetProperty("ExpiredBy.EmployeeID", ExpireName);
                        comp.SetProperty("ExpireDate", ExpireDt);

                        result = comp.BeginTransaction("ExpireAsset");
                        if (result.IsSuccess)
                        {
                            result = comp.Update();
                        }

                        // A failed BeginTransaction or Update both lead to the rollback, so a
                        // partial change is not committed.
                        if (result.IsSuccess)
                        {
                            comp.CommitTransaction("ExpireAsset");
                        }
                        else
                        {
                            comp.RollBackTransaction("ExpireAsset");
                        }
                    }
                }
            }
            return result;
        }

        public virtual Result OnEmployeePopup()
        {
            return CallChildApplet(@"Welririx.Resources.EmployeePopupApplet"
                                                , new EventDelegate(OnEmployeePopupClosed)
                                                , null)
                                ;
        }

        /// <summary>
        /// The popup returns its grid state, whose selected key is taken as the employee ID and
        /// written into the expired-by box.
        /// </summary>
        public virtual Result OnEmployeePopupClosed(params object[] obj)
        {
            Result result = Result.Success;

            if (obj.Length > 0)
            {
                string name = (string)((GridState)obj[0]).SelectedKey;
                result = SetControlValue("ebExpiredBy", name);
            }
            return result;
        }

        /// <summary>
        /// Collects the selected keys and opens the activate confirm dialog; unlike expiring, it
        /// does not check the current state of the assets first.
        /// </summary>
        public Result OnAssetActivate()
        {
            Result result = Result.Success;
            ActivateKeys = new ArrayList();
            ArrayList keys = new ArrayList();
            result = GetAssetKeys(out keys);
            ActivateKeys = keys;
            if (ActivateKeys.Count > 0)
            {
                CurrentPage = @"AssetActivateConfirm.aspx";
                result = OpenModalWindow(PagePath + appletPath + @"AssetActivateConfirm.aspx", 400, 236, "Asset Activate Confirm");
            }
            return result;
        }

        /// <summary>
        /// Activates each key in ActivateKeys and returns the result of the last one; exceptions
        /// are shown in an error box.
        /// </summary>
        public Result ActivateAsset()
        {
            Result result = Result.Success;

            try
            {
                if (ActivateKeys.Count > 0)
                {
                    foreach (int nKey in ActivateKeys)
                    {
                        result = DoAssetActivate(nKey);
                    }
                }
            }
            catch (Exception ex)
            {
                OpenErrorBox(ex);
            }
            return result;
        }

        /// <summary>
        /// Clears ExpiredBy and sets ExpireDate back to NullDefault.DateTimeDefault, the same value
        /// that the expire code reads as not expired, so the asset counts as active again.
        /// </summary>
        public Result DoAssetActivate(int nSelectedKey)
        {
            Result result = Result.Success;

            IComponent comp = (IComponent)NewComponent(AssetMoniker);
            if (comp != null)
            {
                comp.Clear();
                comp.SetProperty("AssetKey", nSelectedKey);
                result = comp.LoadByKey();
                if (result.IsSuccess && (!(result.IsNoDataFound)))
                {
                    comp.SetProperty("ExpiredBy.EmployeeID", "");
                    comp.SetProperty("ExpireDate", NullDefault.DateTimeDefault);

                    result = comp.BeginTransaction();
                    if (result.IsSuccess)
                    {
                        result = comp.Update();
                    }

                    if (result.IsSuccess)
                    {
                        comp.CommitTransaction();
                    }
                    else
                    {
                        comp.RollBackTransaction();
                    }
                }
            }
            return result;

        }

        public Result OnConfirmCancel()
        {
            return CloseView(false);
        }

        /// <summary>
        /// Only the activate page gives a function name, ActivateAsset; on any other page
        /// CloseModalView gets an empty name.
        /// </summary>
        public Result OnConfirmOK()
        {
            string sFuncName = "";
            if (CurrentPage.CompareTo("AssetActivateConfirm.aspx") == 0)
            {
                sFuncName = "ActivateAsset";
            }

            return CloseModalView(sFuncName);
        }

        /// <summary>
        /// Returns the first control key ending in "gdSearch", or null when no such control is
        /// present.
        /// </summary>
        protected override string GetGridName()
        {
            string gridName = null;
            IDictionaryEnumerator enumerator = VContext.ControlValues.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Key.ToString().EndsWith(@"gdSearch"))
                {
                    gridName = enumerator.Key.ToString();
                    break;
                }
            }
            return gridName;
        }

        // These assets manipulations do a straight instance by instance action
        // based on the selected grid rows.  We don't need the complicated
        // logic of GetSearchHits in the base SearchApplet for these
        private Result GetAssetKeys(out ArrayList RetKeys)
        {
            string gridName = "";
            ArrayList keys = new ArrayList();
            foreach (DictionaryEntry entry in VContext.ControlValues)
            {
                if (entry.Key.ToString().EndsWith(@"gdSearch"))
                {
                    gridName = entry.Key.ToString();
                    break;
                }
            }

            if (gridName != null)
            {
                GridState gs = GetControlValue(gridName) as GridState;
                if (gs != null)
                {
                    // With no selection, a message box asks the user to pick a row and the key
                    // list stays empty; callers rely on that empty list to do nothing.
                    if (gs.SelectedRows.Count > 0)
                    {
                        foreach (GridState.GridRow row in gs.SelectedRows)
                        {
                            foreach (GridState.GridCell cell in row.Cells)
                            {
                                if (cell.Column.Bind != null && cell.Column.Bind.IndexOf("AssetKey") > 0)
                                {
                                    keys.Add(int.Parse(cell.Value.ToString()));
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        OpenMessageBox("Select an item from the grid.");
                    }
                }
                else
                {
                    OpenMessageBox("Select an item from the grid.");
                }
            }
            RetKeys = keys;
            // Always reports success; callers check the count of keys instead.
            return Result.Success;
        }

        /// <summary>
        /// Builds a display name from the numeric asset type: for code 68 the two IDs, for codes
        /// 81, 21, 31 and 41 the unit ID types and assets plus the parallel line number, and
        /// otherwise the plain ID.
        /// </summary>
        private string GetAssetName(IAsset oAsset)
        {
            string sName = "This asset";
            int nType = (int)oAsset.AssetType.AssetType;
            switch (nType)
            {
                case 68:
                    sName = oAsset.ID + " " + oAsset.ID2;
                    break;
                case 81:
                    sName = oAsset.UnitIDType.Description + " " + oAsset.UnitIDAsset.ID + " "
                    + oAsset.UnitID2Type.Description + " " + oAsset.UnitID2Asset.ID + " "
                    + oAsset.ParallelLineNumber;
                    break;
                case 21:
                    sName = oAsset.UnitIDType.Description + " " + oAsset.UnitIDAsset.ID + " "
                    + oAsset.UnitID2Type.Description + " " + oAsset.UnitID2Asset.ID + " "
                    + oAsset.ParallelLineNumber;
                    break;
                case 31:
                    sName = oAsset.UnitIDType.Description + " " + oAsset.UnitIDAsset.ID + " "
                    + oAsset.UnitID2Type.Description + " " + oAsset.UnitID2Asset.ID + " "
                    + oAsset.ParallelLineNumber;
                    break;
                case 41:
                    sName = oAsset.UnitIDType.Description + " " + oAsset.UnitIDAsset.ID + " "
                    + oAsset.UnitID2Type.Description + " " + oAsset.UnitID2Asset.ID + " "
                    + oAsset.ParallelLineNumber;
                    break;
                default:
                    sName = oAsset.ID;
                    break;
            }

            return sName;
        }

        public Result OnSelectContractor()
        {
            Result result = Result.Success;
            string contractorID = (string)GetControlValContaining("SearchEdit_Contractor");
            result = CallChildApplet(@"Welririx.Resources.ContractorLookupApplet"
                                                , new EventDelegate(OnContractorPopupClosed)
                                                , contractorID)
                                ;
            return result;
        }

        /// <summary>
        /// The lookup returns -1 when no contractor is chosen; otherwise the contact is loaded by
        /// key and its contractor ID is put in the search box.
        /// </summary>
        public Result OnContractorPopupClosed(params object[] val)
        {
            Result result = Result.Success;
            int contractorKey = (int)val[0];
            if (contractorKey != -1)
            {
                IContactIdentity con = (IContactIdentity)NewComponent("Welririx.Resources.ContactIdentity");
                con.IdentityKey = contractorKey;
                con.LoadByKey();
                SetControlValueContaining("SearchEdit_Contractor", con.ContractorId);
            }
            return result;
        }

        /// <summary>
        /// Finds the asset type dropdown, whose key contains "ACAssetParam_ddl", and reads from its
        /// value the applet name that decides the area, subarea, district and location lookups.
        /// </summary>
        public virtual Result OnAssetTypeSelect()
        {
            Result result = Result.Success;
            string controlKey = "";
            string paramControlName = "ACAssetParam_ddl";
            IDictionaryEnumerator enumerator = VContext.ControlValues.GetEnumerator();
            while (enumerator.MoveNext())
            {
                controlKey = enumerator.Key.ToString();
                if (controlKey.IndexOf(paramControlName) > 0)
                {
                    paramControlName = controlKey;
                    break;
                }
            }

            string assetApplet = (string)GetControlValue(paramControlName);
            string tableName = "";
            string areaName = GetDecoratedName("ebArea");
            string subAreaName = GetDecoratedName("ebSubArea");
            string districtName = GetDecoratedName("ebDistrict");
            string locationName = GetDecoratedName("ebLocation");
            // The NULL applet value means no asset type is chosen, so the four location boxes are
            // disabled.
            if (assetApplet != "Welririx.AssetManagement.AssetControl_NULLApplet")
            {
                result += EnableControl(areaName, true);
                result += EnableControl(subAreaName, true);
                result += EnableControl(districtName, true);
                result += EnableControl(locationName, true);

                string prodFamily = "";
                // Removing the prefix and "Applet" gives the table name, so
                // "Welririx.AssetManagement.AssetControl_FooApplet" becomes "Foo", and the product
                // family is then looked up from that table.
                assetApplet = assetApplet.Replace("Welririx.AssetManagement.AssetControl_", "");
                tableName = assetApplet.Replace("Applet", "");
                prodFamily = BaseClassUtil.GetProductFamilyFromTable(tableName);

                // Each location box is pointed at the matching family table, for example family
                // plus "Area", so that its own search uses the right product family.
                result += Page.AddCommand(new CmdSetControlAttribute(areaName, "searchProdFam", "AssetManagement." + prodFamily));
                result += Page.AddCommand(new CmdSetControlAttribute(areaName, "searchTable", prodFamily + "Area"));
                result += Page.AddCommand(new CmdSetControlAttribute(subAreaName, "searchProdFam", "AssetManagement." + prodFamily));
                result += Page.AddCommand(new CmdSetControlAttribute(subAreaName, "searchTable", prodFamily + "SubArea"));
                result += Page.AddCommand(new CmdSetControlAttribute(districtName, "searchProdFam", "AssetManagement." + prodFamily));
                result += Page.AddCommand(new CmdSetControlAttribute(districtName, "searchTable", prodFamily + "District"));
                result += Page.AddCommand(new CmdSetControlAttribute(locationName, "searchProdFam", "AssetManagement." + prodFamily));
                result += Page.AddCommand(new CmdSetControlAttribute(locationName, "searchTable", prodFamily + "Location"));
            }
            else
            {
                result += EnableControl(areaName, false);
                result += EnableControl(subAreaName, false);
                result += EnableControl(districtName, false);
                result += EnableControl(locationName, false);
            }
            return result;
        }

        /// <summary>
        /// Adds status, roadway location and asset type filters to oWhere before handing it to the
        /// base search.
        /// </summary>
        protected override Result PerformSearch(DBOperativeCollection oWhere, bool substitute)
        {
            Result res = Result.Success;
            string status = null;
            if (oWhere == null)
            {
                oWhere = new DBOperativeCollection();
            }
            // The status comes from the status dropdown when it is on the page; otherwise the
            // saved preference is used, or "Active" if there is none.
            string statusName = GetDecoratedName("ddbStatus");
            if (statusName == null)
            {
                if (Preferences["AssetLookupPref"] != null)
                {
                    status = Preferences["AssetLookupPref"].ToString();
                }
                else
                {
                    status = "Active";
                }
            }
            else
            {
                status = (string)GetControlValue(statusName);
            }
            IComponent compAsset = NewComponent(AssetMoniker);
            compAsset.GetProperty("Asset");

            // Add operatives to restrict query to Active/Expired Assets
            if (!(compAsset is IRoadway))
            {
                if (status.CompareTo("Active") == 0)
                {
                    AddExpireOperative(oWhere, compAsset.TablesProductFamily, compAsset.PrettyName + ".Asset", "ExpireDate").Assert();
                }
                else if (status.CompareTo("Expired") == 0)
                {
                    oWhere.Add(
                        new IDOperativeByCommonID(compAsset.TablesProductFamily
                                                    , compAsset.PrettyName + ".Asset.ExpireDate"
                                                    , ComparisonOperator.LESS_THAN
                                                    , ServerApplication.GetDateToday()));
                }
            }
            else
            {
                if (compAsset is IRoadway)
                {
                    if (status.CompareTo("Active") == 0)
                    {
                        AddExpireOperative(oWhere, @"AssetManagement.Roadway", @"Roadway", "ExpireDateTime").Assert();
                    }
                    else if (status.CompareTo("Expired") == 0)
                    {
                        oWhere.Add(
                            new IDOperativeByCommonID(
                                            "AssetManagement.Roadway"
                                            , "Roadway.ExpireDateTime"
                                            , ComparisonOperator.LESS_THAN
                                            , ServerApplication.GetDateToday()));
                    }
                }
            }
            // Saving the status here makes it the default that InitialLoad sets on the status
            // dropdown next time.
            Preferences["AssetLookupPref"] = status;
            // wheres for filtering by roadway location
            string roadwayId = GetDecoratedName("ebRoadwayID");
            // A roadway ID box on the page switches to the roadway search, in which assets are
            // matched through the association table to a roadway unit ID and, optionally, to a
            // distance range in feet.
            if (roadwayId != null)
            {
                string rwId = GetControlValue(roadwayId).ToString();
                if (rwId != null && rwId.Trim().Length > 0)
                {
                    string freeform = null;
                    ArrayList fromParams = null;
                    SqlBuilder sb = null;
                    res = GetSearchWheres(out sb, out fromParams);
                    double from = GetFromFeet();
                    double to = GetToFeet();
                    // The leading "AND " is added only when other where operatives already exist,
                    // so the free-form text joins onto them.
                    if (sb.WhereOperatives.Count == 0 && oWhere.Count == 0)
                    {
                        // freeform operative with subquery
                        freeform = compAsset.TableName + @".COMPKEY IN ";
                        freeform += "(Select RWCOMP.ASSOCKEY from ASSETMANAGEMENT_ROADWAY.RWCOMP RWCOMP, ASSETMANAGEMENT.COMP COMP ";
                        freeform += "where RWCOMP.COMPKEY = COMP.COMPKEY and COMP.UNITID ";
                    }
                    else
                    {
                        freeform = @"AND " + compAsset.TableName + @".COMPKEY IN ";
                        freeform += "(Select RWCOMP.ASSOCKEY from ASSETMANAGEMENT_ROADWAY.RWCOMP RWCOMP, ASSETMANAGEMENT.COMP COMP ";
                        freeform += "where RWCOMP.COMPKEY = COMP.COMPKEY and COMP.UNITID ";
                    }
                    // Single quotes are doubled for the SQL literal, so O'Brien becomes O''Brien;
                    // a "%" anywhere switches to a LIKE match.
                    string rwIdLiteral = rwId.Replace("'", "''");
                    if (rwId.IndexOf("%") >= 0)
                        freeform += " like '" + rwIdLiteral + "' ";
                    else
                        freeform += " = '" + rwIdLiteral + "' ";

                    // A bound is added only when it converts to more than zero feet, so leaving
                    // From or To at zero leaves that end open.
                    if (from > 0.0)
                        freeform += "and RWCOMP.DISTFROMFT >= " + from.ToString();
                    if (to > 0.0)
                        freeform += "and RWCOMP.DISTTOFT <= " + to.ToString();

                    freeform += ")";
                    oWhere.Add(new IDOpFreeForm(freeform));
                    res = base.PerformSearch(oWhere, sb, fromParams, substitute);
                }
                else
                {
                    res = base.PerformSearch(oWhere, substitute);
                }
            }
            else
            {
                // the none-roadway search

                // Search by Asset Type
                int nTypeKey = Converter.CastToInt(GetStateValue("AssetTypeCode"));
                // Type keys of 1 or less add no filter; a non-system type adds an equality filter
                // on the agency-defined table for its class, and system types add nothing here.
                if (nTypeKey > 1)
                {
                    IAssetType systype = NewComponent<IAssetType>();
                    systype.AssetType = nTypeKey;
                    res += systype.LoadByKey();
                    if (res.IsSuccess && (!res.IsNoDataFound))
                    {
                        if (!systype.IsSystemType())
                        {
                            switch (systype.Class)
                            {
                                case AssetTypeClass.Simple:
                                    oWhere.Add(new IDOperativeByCommonID("AssetManagement.AgencyDefined"
                                        , "SimpleAgencyAsset.AssetType.AssetType", ComparisonOperator.EQUAL, systype.AssetType));
                                    break;
                                case AssetTypeClass.Network:
                                    oWhere.Add(new IDOperativeByCommonID("AssetManagement.AgencyDefined"
                                        , "NetworkAgencyAsset.AssetType.AssetType", ComparisonOperator.EQUAL, systype.AssetType));
                                    break;
                                case AssetTypeClass.Segment:
                                    oWhere.Add(new IDOperativeByCommonID("AssetManagement.AgencyDefined"
                                        , "SegmentAgencyAsset.AssetType.AssetType", ComparisonOperator.EQUAL, systype.AssetType));
                                    break;
                            }
                        }
                    }
                }
                res = base.PerformSearch(oWhere, substitute);
            }
            return res;
        }

        // Follow-on from bug 32728: in AssetMgt.Inspection, for some reason the
        // AddOrderByOps OrderByOperatives were not being set to case insensitive.
        // This fixes that problem for all the AssetMgmt apps.
        protected override void AddOrderByOps(GridState gridState, ref SqlBuilder builder)
        {
            base.AddOrderByOps(gridState, ref builder);

            if (builder.OrderByOperatives != null)
            {
                foreach (IDOperative myOp in builder.OrderByOperatives)
                {
                    myOp.IsCaseInsensitive
                        = ServerApplication.SysConfig.Config.RuntimeFlags.IsCaseInsensitiveEnabled;
                }
            }

        }

        #region Roadway Methods

        /// <summary>
        /// Opens the roadway popup with the current roadway ID as its starting value.
        /// </summary>
        public Result OnRoadwayPopup()
        {
            Result result = Result.Success;
            string roadwayId = GetControlValueContaining("ebRoadwayID").ToString();
            result += CallChildApplet(@"Welririx.AssetManagement.Roadway.RoadwayAssetPopupApplet", new EventDelegate(ReturnFromRoadwayPopup), roadwayId);
            return result;
        }

        /// <summary>
        /// Copies the Roadway.ID cell of the first selected popup row into the roadway ID box and
        /// ignores any other rows.
        /// </summary>
        public Result ReturnFromRoadwayPopup(params object[] obj)
        {
            Result result = Result.Success;
            if (obj.Length > 0 && obj[0] is GridState)
            {
                GridState popupState = obj[0] as GridState;
                if (popupState != null && popupState.SelectedRows.Count > 0)
                {
                    foreach (GridState.GridCell cell in popupState.SelectedRows[0].Cells)
                    {
                        if (cell.Column.Bind == "Roadway.ID")
                        {
                            SetControlValueContaining("ebRoadwayID", cell.Value.ToString());
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Converts the From distance to feet. A "DM:" unit loads the roadway by ID and converts
        /// relative to that marker, and any other unit multiplies by the foot multiplier held in
        /// the dropdown value.
        /// </summary>
        public double GetFromFeet()
        {
            double fromFeet = 0.0;
            double num = (double)GetControlValue(GetDecoratedName("ebRWFrom"));
            string uom = (string)GetControlValue(GetDecoratedName("ddbFromUom"));
            if (uom.StartsWith("DM:"))
            {
                // distance marker
                IRoadway rw = (IRoadway)NewComponent("Welririx.AssetManagement.Roadway.Roadway");
                if (rw != null)
                {
                    rw.ID = GetControlValue(GetDecoratedName("ebRoadwayID")).ToString();
                    rw.LoadByID();
                    // Skips the three-character "DM:" prefix to get the marker key.
                    int distKey = (int)Converter.StringToObject(uom.Substring(3), "System.Int32");
                    Result res = LinearAssetUtils.GetFeetFromDistanceMarker(rw.AssetKey, distKey, num, CurrentUser, out fromFeet);
                    // A warning from the conversion is shown as a validation message on the From
                    // box, and the converted value is still returned.
                    if (res.Severity == ResultSeverity.Warning)
                    {
                        CmdSetValidationMsg cmdValMsg = new CmdSetValidationMsg(GetDecoratedName("ebRWFrom"), res.Description);
                        Page.AddCommand(cmdValMsg);
                    }
                }
            }
            else
            {
                fromFeet = num * Converter.CastToDouble(uom);
            }
            return fromFeet;
        }

        /// <summary>
        /// Works the same way as GetFromFeet, but for the To box and unit, and shows warnings on
        /// the To box.
        /// </summary>
        public double GetToFeet()
        {
            double toFeet = 0.0;
            double num = (double)GetControlValue(GetDecoratedName("ebRWTo"));
            string uom = (string)GetControlValue(GetDecoratedName("ddbToUom"));
            if (uom.StartsWith("DM:"))
            {
                // distance marker
                IRoadway rw = (IRoadway)NewComponent("Welririx.AssetManagement.Roadway.Roadway");
                if (rw != null)
                {
                    rw.ID = GetControlValue(GetDecoratedName("ebRoadwayID")).ToString();
                    rw.LoadByID();
                    int distKey = (int)Converter.StringToObject(uom.Substring(3), "System.Int32");
                    Result res = LinearAssetUtils.GetFeetFromDistanceMarker(rw.AssetKey, distKey, num, CurrentUser, out toFeet);
                    if (res.Severity == ResultSeverity.Warning)
                    {
                        CmdSetValidationMsg cmdValMsg = new CmdSetValidationMsg(GetDecoratedName("ebRWTo"), res.Description);
                        Page.AddCommand(cmdValMsg);
                    }
                }
            }
            else
            {
                toFeet = num * Converter.CastToDouble(uom);
            }
            return toFeet;
        }

        #endregion

        #region Manufacturer
        public Result OnManufacturerPopup()
        {
            Result result = Result.Success;
            string manufacturer = (string)GetControlValContaining("ebManufacturer");
            result = CallChildApplet(@"Welririx.Resources.ManufacturerPopupApplet"
                                                , new EventDelegate(OnManufacturerPopupClosed)
                                                , manufacturer)
                                ;
            return result;
        }

        /// <summary>
        /// Writes the name that the manufacturer popup returns into the manufacturer box; an empty
        /// or null reply leaves the box unchanged.
        /// </summary>
        public Result OnManufacturerPopupClosed(params object[] parameters)
        {
            Result result = Result.Success;
            if (parameters != null && parameters.Length > 0)
            {
                string manufactName = parameters[0].ToString();
                string cntrlName = GetDecoratedName("ebManufacturer");
                result += SetControlValue(cntrlName, manufactName);
            }
            return result;
        }
        #endregion

        #endregion
    }
}
