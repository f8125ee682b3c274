/*
 * Runs an asset lookup search whose filters depend on an asset type, an optional asset key and an
 * optional comma-separated list of unit types. InitView works these out, either directly or from
 * the component behind the calling field. It saves the type code, asset name and unit types in
 * state so that InitialLoad, PerformSearch and the unit type popup can read them on later
 * requests. PerformSearch adds an active or expired condition, then the type and unit type
 * conditions, and stores the chosen status as the user's preference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Search;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core.Data;
using Welririx.Core;
using Welririx.Core.Business;
using System.Reflection;
using Welririx.ApplicationPlatform.Business;
using Welririx.UI.Web;
using Welririx.Core.Authentication;
using System.Collections;
using Welririx.Core.Runtime;

namespace Welririx.AssetManagement
{
    public class AssetControlLookupApplet : SearchApplet
    {
        #region session variables
        /// <summary>
        /// State keys read back on later requests: TYPECODE by PerformSearch and OnUnitTypePopup,
        /// ASSETNAME by OnUnitTypePopup, UNITTYPES by GetUnitTypes; CleanUpStateSettings clears all
        /// three after the base cleanup.
        /// </summary>
        protected const string TYPECODE = "_AssetTypeCode";
        protected const string ASSETNAME = "_AssetName";
        protected const string UNITTYPES = "_DefaultUnitTypes";
        #endregion  // session variables

        /// <summary>
        /// When the saved type code equals this value, the unit type condition goes on
        /// StreetSegment.UnitType in the AssetManagement.Street area instead of on Asset.UnitType.
        /// </summary>
        private const int SEGMENT_TYPE_CODE = 68;

        /// <summary>
        /// Session key for the control that opened the unit type popup; it includes the instance
        /// id, so two instances write under different keys.
        /// </summary>
        protected string SessionPopupSource
        {
            get
            {
                return VContext.InstanceId + "_SOURCE";
            }
        }

        #region InitView and OnInit

        /// <summary>
        /// Passes -1 as the asset type, and because that is below 1 the type is taken from the
        /// moniker of the asset that is found.
        /// </summary>
        public Result InitView(int compKey)
        {
            return InitView(compKey, -1);
        }

        public Result InitView(int compKey, int assetType)
        {
            Result ret = Result.Success;

            string selComp;
            string compMon;
            ret = this.GetCommonValue(VContext.SourceID, out selComp, out compMon);
            if (ret.IsSuccess)
            {
                // Drops the last dotted segment, so "A.B.C.Field" becomes "A.B.C"; the path needs
                // at least one dot, because LastIndexOf returns -1 otherwise and Substring then
                // throws.
                selComp = selComp.Substring(0, selComp.LastIndexOf('.'));
                
                object compObj = GetComponentProperty(selComp);
                if (compObj == null)
                {
                    // Builds the root component from the moniker and tries shorter paths by
                    // removing the leading segment, so "A.B.C" is tried as "B.C" and then "C",
                    // stopping at the first non-null result; a path with no dot skips the loop and
                    // leaves the object null.
                    Welririx.Core.Business.IComponent rootComp = ServerApplication.NewComponent(compMon, CurrentUser);
                    while (selComp.IndexOf(".") > -1)
                    {
                        selComp = selComp.Substring(selComp.IndexOf(".") + 1);
                        try
                        {
                            compObj = rootComp.GetProperty(selComp);
                        }
                        catch (Exception)
                        {
                            //This is just a fallback. If we can't find the drill-down path then try a shorter one.
                            //If none is found then don't worry. Just leave it as null.
                        }
                        if (compObj != null)
                            break;
                    }
                }

                // When neither kind of asset is found, the method returns the success result
                // without initialising the search.
                if (compObj is IBaseAsset || compObj is IAsset)
                {
                    // An IAsset is replaced by its parent, which is null here if that parent is
                    // not an IBaseAsset; the type then stays as it was passed in.
                    IBaseAsset asset = compObj is IBaseAsset ? (IBaseAsset)compObj : ((Welririx.Core.Business.IComponent)(IAsset)compObj).Parent as IBaseAsset;
                    if (assetType < 1 && asset != null)
                        assetType = BaseClassUtil.GetTypeCodeFromAssetMoniker(asset.MonikerName);

                    IAssetType assetComp = NewComponent<IAssetType>();
                    assetComp.AssetType = assetType;
                    if (asset != null)
                        asset.ID = "";//the lookup page will have the id set if it is related to a parent
                    string customSearchPage = null;
                    Applet lookupApplet = null;
                    if (ret.IsSuccess)
                    {
                        // Creates the type's applet only to read its non-public instance property
                        // CustomSearchControl by reflection; that property must exist, because
                        // GetProperty returns null otherwise and the GetValue call throws.
                        VisualContext context = new VisualContext(null, this.Page, null, null, assetComp.AppletMoniker, null);
                        ret = Welririx.UI.Web.Applet.CreateApplet(out lookupApplet, this.CurrentUser, context);
                        if (ret.IsSuccess)
                        {
                            customSearchPage = (string)lookupApplet.GetType().GetProperty("CustomSearchControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lookupApplet, null);
                        }
                    }
                    if (ret.IsSuccess)
                    {
                        DBOperativeCollection ic = new DBOperativeCollection();
                        // Only keys above 1 add an AssetKey condition; a key of 1, 0 or below
                        // leaves the initial search without one.
                        if (compKey > 1)
                            ic.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetKey", compKey));

                        ret = this.InitView(ic, assetType, customSearchPage, assetComp.ShortDisplayName);
                    }
                }

            }

            return ret;

        }

        public Result InitView(DBOperativeCollection InitialSearchParams, int AssetTypeCode, string CustomSearchPage, string AssetName)
        {
            return InitView(InitialSearchParams, AssetTypeCode, CustomSearchPage, AssetName, string.Empty);
        }

        public Result InitView(DBOperativeCollection InitialSearchParams, int AssetTypeCode, string CustomSearchPage, string AssetName, string UnitTypes)
        {

            Result ret = Result.Success;
            //This prevents OARefresh from using the custom search state
            this.UseCustomSearchCache = false;

            IAssetType assetTypeComp = NewComponent<IAssetType>();
            assetTypeComp.AssetType = AssetTypeCode;
            // The title is the type's full display name followed by " Lookup".
            this.DefaultTitle = assetTypeComp.FullDisplayName + " Lookup";
            SaveStateValue(TYPECODE, AssetTypeCode); //required because of OARefresh in InitView
            SaveStateValue(ASSETNAME, AssetName); //required because of OARefresh in InitView
            // An empty string, which the four-argument overload passes, yields no unit types in
            // GetUnitTypes, so no unit type condition is added and the unit type box stays
            // enabled.
            SaveStateValue(UNITTYPES, UnitTypes);
            VContext.Session[SessionInitialValues] = InitialSearchParams;
            ret += base.InitView(true, true, CustomSearchPage);
            return ret;
        }

        #endregion InitView and OnInit

        #region InitialLoad

        /// <summary>
        /// Picks the status drop-down default in this order: the saved AssetLookupPref preference,
        /// then the control's own default if it is not blank, then "Active"; a missing drop-down is
        /// skipped.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result ret = Result.Success;

            string status = null;
            if (Preferences["AssetLookupPref"] != null)
            {
                status = Preferences["AssetLookupPref"].ToString();
            }

            var comboBox = (DropDownBox)FindControl("SearchCombo_ddbStatus");
            if (comboBox != null)
            {
                if (status == null)
                {
                    status = String.IsNullOrWhiteSpace(comboBox.DefaultValue) ? "Active"
                        : comboBox.DefaultValue;
                }
                comboBox.DefaultValue = status;
            }

            var edit = (EditBox)FindControl("SearchEdit_ebUnitType");
            // Disables the unit type box only when InitView supplied at least one unit type.
            if (edit != null && GetUnitTypes().Count > 0)
            {
                EnableControl("SearchEdit_ebUnitType", false);
            }

            ret = base.InitialLoad();

            return ret;
        }

        #endregion InitialLoad

        #region clean up functions

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            this.ClearStateValue(TYPECODE);
            this.ClearStateValue(ASSETNAME);
            this.ClearStateValue(UNITTYPES);
        }

        #endregion // clean up functions

        #region performing search

        /// <summary>
        /// Adds the status, type and unit type conditions to the given conditions, creating the
        /// collection if it is null, before the base search runs.
        /// </summary>
        protected override Result PerformSearch(DBOperativeCollection oWhere, bool substitute)
        {
            Result ret = Result.Success;
            string status = null;

            if (oWhere == null)
            {
                oWhere = new DBOperativeCollection();
            }

            // With no status drop-down, the saved preference or "Active" is used; with one, its
            // current value is used, and that value must be a non-null string for the comparisons
            // below.
            string decoratedName = GetDecoratedName("ddbStatus");
            if (decoratedName == null)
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
                status = (String)GetControlValue(decoratedName);
            }

            // "Active" adds the shared expiry condition and "Expired" adds a vendor-specific date
            // condition; any other status adds no expiry condition.
            if (status.CompareTo("Active") == 0)
            {
                ret += AddExpireOperative(oWhere, "AssetManagement", "Asset");
            }
            else if (status.CompareTo("Expired") == 0)
            {
                // Oracle takes a BETWEEN function on the expire date using now and now plus one
                // day; other vendors take expire dates before today's date.
                if (CurrentUser.GetProvider().PlatformVendor.Equals(Welririx.Core.Data.PlatformVendor.Oracle))
                {
                    oWhere.Add(
                                new IDOpFunction(
                                                FunctionType.BETWEEN,
                                                ComparisonOperator.GT,
                                                DateTime.Now,
                                                new IDOperativeByCommonID("AssetManagement", "Asset.ExpireDate"),
                                                DateTime.Now.AddDays(1)
                                                )
                             );
                }
                else
                {
                    oWhere.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ExpireDate",
                    ComparisonOperator.Less, ServerApplication.GetDateToday()));
                }
            }

            oWhere.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetType.AssetType", Welririx.Core.Data.ComparisonOperator.EQ, GetStateValue(TYPECODE)));

            ArrayList unitTypes = GetUnitTypes();
            if (unitTypes.Count > 0)
            {
                // The unboxing cast needs the state value to be a boxed int, as InitView stores
                // it; for example, a list [A, B] with the segment code gives
                // StreetSegment.UnitType IN (A, B).
                if ((int)GetStateValue(TYPECODE) == SEGMENT_TYPE_CODE)
                {
                    oWhere.Add(new IDOperativeByCommonID("AssetManagement.Street", "StreetSegment.UnitType", Welririx.Core.Data.ComparisonOperator.IN, unitTypes));
                }
                else
                {
                    oWhere.Add(new IDOperativeByCommonID("AssetManagement", "Asset.UnitType", Welririx.Core.Data.ComparisonOperator.IN, unitTypes));
                }
            }

            // The status used here becomes the preference, so the next InitialLoad and the next
            // search without a drop-down start from it.
            Preferences["AssetLookupPref"] = status;
            ret += base.PerformSearch(oWhere, substitute);

            return ret;
        }

        #endregion performing search

        #region unit type popup
        /// <summary>
        /// Remembers the calling control in session, then opens a search over the type's component
        /// on the field path formed by the asset name plus ".UnitType.Code": a saved name X gives
        /// "X.UnitType.Code" and a null name gives ".UnitType.Code".
        /// </summary>
        public Result OnUnitTypePopup()
        {
            Result ret = Result.Success;
            int typecode = Converter.CastToInt(this.GetStateValue(TYPECODE));
            IAssetType assetTypeComp = NewComponent<IAssetType>();
            assetTypeComp.AssetType = typecode;
            string componentname = ((string)this.GetStateValue(ASSETNAME));
            VContext.Session[SessionPopupSource] = VContext.SourceID;
            ret += OpenGenericSearchWindow(new EventDelegate(OnPopupClosed), true, true, assetTypeComp.ComponentMoniker, componentname + ".UnitType.Code");

            return ret;

        }

        /// <summary>
        /// Uses only a GridState passed as the first argument, and writes its selected key, as a
        /// string, to the control that OnUnitTypePopup saved.
        /// </summary>
        public Result OnPopupClosed(params object[] val)
        {
            if (val != null && val.Length > 0 && val[0] is GridState)
            {
                GridState gs = val[0] as GridState;
                if (gs != null)
                {
                    string selectedValue = "";
                    // With no selected row the value stays null and the control is left as it is.
                    selectedValue = gs.SelectedKey != null ? gs.SelectedKey.ToString() : null;
                    if (selectedValue != null)
                    {
                        string destControl = (string)VContext.Session[SessionPopupSource];
                        SetControlValue(destControl, selectedValue);
                    }
                }
            }
            // The saved source is removed on every close, whether or not a value was set.
            VContext.Session.Remove(SessionPopupSource);

            return Result.Success;
        }

        #endregion

        /// <summary>
        /// Splits the saved list on commas and drops empty pieces without trimming, so "A,,B,"
        /// gives [A, B] and "A, B" gives [A, " B"]; a null value gives an empty list.
        /// </summary>
        private ArrayList GetUnitTypes()
        {
            string unitTypesConcat = (string)this.GetStateValue(UNITTYPES);
            ArrayList ret = new ArrayList();

            if (unitTypesConcat == null)
            {
                return ret;
            }

            string[] unitTypes = unitTypesConcat.Split(new Char[] { ',' });
            foreach (string unitType in unitTypes)
            {
                if (unitType != string.Empty)
                {
                    ret.Add(unitType);
                }
            }

            return ret;
        }

    }
}
