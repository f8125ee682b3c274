/*
 * Runs a modal search for the inspection types of one asset type and returns the chosen type's key
 * and name to the caller. InitView records the asset type and builds a localized title.
 * InitialLoad resolves the inspection-type table moniker for that asset type and qualifies the
 * bindings of the edit boxes and grid columns with its component name. PerformSearch combines an
 * optional typed-in inspection type, the asset type and an expiry condition into one filter.
 * LoadGridData drops rows the current user may not add, and SelectRecord closes the view with the
 * first selected row. The asset type, entered type and moniker are kept in state between requests.
 */
namespace Welririx.AssetManagement
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Welririx.Core.Business;
    using Welririx.Core;
    using Welririx.Core.Data;
    using Welririx.Core.Data.Paging;
    using Welririx.Core.IO;
    using Welririx.Search;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Events;
    using Welririx.Resources;
    using Welririx.Core.Resources;
    using Welririx.Core.ServerApplication;
    using Welririx.AssetManagement.Inspection;

    /// <summary>
    ///	Summary description for InspectionTypePopupApplet.
    /// </summary>
    public class InspectionTypePopupApplet : SearchApplet
    {
        /// <summary>
        /// Suffix matched against grid cell bind names in SelectRecord to find the inspection type
        /// value.
        /// </summary>
        private const string _inspectionType = "InspectionType";
        /// <summary>
        /// IDs of the controls that InitialLoad rebinds; when FindControl returns null for an edit
        /// box or the grid, that step is skipped.
        /// </summary>
        private const string _inspectionTypeEB = "SearchEdit_ebInspectionType";
        private const string _inspectionDescEB = "SearchEdit_ebDescription";
        private const string _searchGrid = "gdSearch";
        protected override string PageUrl { get { return PagePath + "/Inspections/InspectionTypePopup.ascx"; } }

        /// <summary>
        /// Persists the three fields under keys that RetrieveStateSettings reads back and
        /// CleanUpStateSettings clears, so the key strings must stay identical in all three
        /// methods.
        /// </summary>
        protected override void SaveStateSettings()
        {
            SaveStateValue("AssetType", _currAssetType);
            SaveStateValue("EnteredInspType", _enteredInspType);
            SaveStateValue("InspTypeMon", _currInspTypeMon);
            base.SaveStateSettings();
        }

        protected override Result RetrieveStateSettings()
        {
            // Restores the asset type as an int, and the entered type and the moniker that the
            // search methods split into family and component names.
            _currAssetType = (int)GetStateValue("AssetType");
            _enteredInspType = (string)GetStateValue("EnteredInspType");
            _currInspTypeMon = (string)GetStateValue("InspTypeMon");
            return base.RetrieveStateSettings();
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue("AssetType");
            ClearStateValue("EnteredInspType");
            ClearStateValue("InspTypeMon");
        }

        /// <summary>
        /// Asset type whose inspection types are listed; it stays 1 until InitView sets it.
        /// </summary>
        private int _currAssetType = 1;
        /// <summary>
        /// Moniker of the inspection-type table, filled by InitialLoad and read by both
        /// PerformSearch methods.
        /// </summary>
        private string _currInspTypeMon = "";
        /// <summary>
        /// Inspection type passed in by the caller; it filters only the next search, which then
        /// clears it.
        /// </summary>
        private string _enteredInspType = "";

        public Result InitView(int assetTypeParam)
        {
            Result oResult = Result.Success;
            _currAssetType = assetTypeParam;
            IAssetType assetType = NewComponent<IAssetType>();
            assetType.AssetType = assetTypeParam;
            string displayText = "";
            // The title resource is formatted with the asset type's display name, and the result
            // becomes DefaultTitle before the base InitView runs.
            ServerApplication.Strings.LoadLocalString(ref displayText, this, "InspectionTypePopupTitle", new string[] { assetType.FullDisplayName });
            DefaultTitle = displayText;
            oResult += InitView(true, true, PageUrl);
            return oResult;
        }

        public Result InitView(int assetTypeParam, string inspectionTypeParam)
        {
            Result oResult = Result.Success;
            _currAssetType = assetTypeParam;
            // Stored before delegating so that InitialLoad can copy it into the inspection type
            // edit box and PerformSearch can filter on it.
            _enteredInspType = inspectionTypeParam;
            oResult += InitView(assetTypeParam);
            return oResult;
        }


        protected override Result InitialLoad()
        {
            Result oResult = Result.Success;
            // Saved for the search methods, which derive the family and component names from this
            // same moniker.
            string moniker = BaseClassUtil.GetAssetInspectionTypeTableMoniker(_currAssetType, "S");
            _currInspTypeMon = moniker;
            string componentName = Moniker.GetCompName(moniker);
            EditBox eb = FindControl<EditBox>(_inspectionTypeEB);
            if (eb != null)
            {
                // The markup's Bind holds an unqualified field name; for example, with component
                // name C a Bind of InspectionType becomes C.InspectionType, which SelectRecord
                // later matches by suffix.
                eb.Bind = componentName + "." + eb.Bind;
                eb.Moniker = moniker;
                eb.Text = _enteredInspType;
            }
            eb = FindControl<EditBox>(_inspectionDescEB);
            if (eb != null)
            {
                // Unlike the other controls, the description box has its field name set outright
                // rather than prefixed.
                eb.Bind = componentName + ".Description";
                eb.Moniker = moniker;
            }
            Grid grid = FindControl<Grid>(_searchGrid);
            if (grid != null)
            {
                foreach (GridColumn oCol in grid.Columns)
                {
                    // Each column is prefixed the same way, so grid values carry
                    // component-qualified bind names.
                    oCol.Bind = componentName + "." + oCol.Bind;
                    oCol.Moniker = moniker;
                }
            }
            return base.InitialLoad();
        }


        public override Result PerformSearch()
        {
            Result oResult = Result.Success;
            DBOperativeCollection oDBOperatives = new DBOperativeCollection();
            string family = Moniker.GetFamilyName(_currInspTypeMon);
            string component = Moniker.GetCompName(_currInspTypeMon);
            string sString;
            // A typed value containing % or ? becomes a LIKE filter after each ? is turned into _,
            // so PM?% becomes PM_%; any other value is matched with EQ.
            if (!String.IsNullOrEmpty(_enteredInspType))
            {
                if (_enteredInspType.IndexOf("%") > -1 || _enteredInspType.IndexOf("?") > -1)
                {
                    sString = _enteredInspType.Replace("?", "_");
                    oDBOperatives.Add(new IDOperativeByCommonID(family, component + ".InspectionType", ComparisonOperator.LIKE, sString));
                }
                else
                    oDBOperatives.Add(new IDOperativeByCommonID(family, component + ".InspectionType", ComparisonOperator.EQ, _enteredInspType));

            }

            // Cleared once the filter is built, so later searches drop this condition unless
            // InitView(int, string) sets it again.
            _enteredInspType = "";
            IAssetType assetType = NewComponent<IAssetType>();
            assetType.AssetType = _currAssetType;

            // System asset types get no asset type condition, so their search is not narrowed by
            // AssetType.
            if (!assetType.IsSystemType())
                oDBOperatives.Add(new IDOperativeByCommonID(family, component + ".AssetType", ComparisonOperator.EQ, assetType.AssetType));

            // Add AND ExpireDate >= Today() OR  ExpireDate IS NULL
            string sFields = "";
            DBOperativeCollection oDBOpsColl = new DBOperativeCollection();
            sFields = component + ".ExpireDate";
            oDBOpsColl.Add(new IDOperativeByCommonID(family, sFields, ComparisonOperator.GreaterThanEqual, ServerApplication.GetDateToday()));
            oDBOpsColl.Add(new IDOperativeByCommonID(family, sFields, ComparisonOperator.IS, (string)null));

            // The two ExpireDate operatives are nested as one group, so the null check and the
            // date check stay together under the outer condition.
            oDBOperatives.Add(new IDOpNestCollection(oDBOpsColl, Concatinator.AND, Concatinator.OR));

            // The base overload is called directly, with substitute set to false.
            return base.PerformSearch(oDBOperatives, false);
        }

        /// <summary>
        /// Adds the same non-system asset type condition as the parameterless PerformSearch to the
        /// passed filter, then runs the base search.
        /// </summary>
        protected override Result PerformSearch(DBOperativeCollection wheres, bool substitute)
        {
            string family = Moniker.GetFamilyName(_currInspTypeMon);
            string component = Moniker.GetCompName(_currInspTypeMon);
            // Retrieve the selected asset type
            IAssetType assetType = NewComponent<IAssetType>();
            assetType.AssetType = _currAssetType;

            if (!assetType.IsSystemType())
                wheres.Add(new IDOperativeByCommonID(family, component + ".AssetType", ComparisonOperator.EQ, assetType.AssetType));

            return base.PerformSearch(wheres, substitute);
        }

        protected override Result LoadGridData(DataTablePager table, GridState gdState)
        {
            Result oResult = Result.Success;
            string sInspType = null, sAccessPath = null;
            ArrayList aRemoveRow = new ArrayList();
            IAssetType oAssetType = NewComponent<IAssetType>();
            oAssetType.AssetType = _currAssetType;
            // Each row's inspection type is appended to the asset type's inspection access path
            // plus /Add; for example, path P and type ANNUAL check P + ANNUAL/Add. Rows that fail
            // the check are only collected here.
            foreach (DataRow row in table.Rows)
            {
                IAssetType oInspAssetType = NewComponent<IAssetType>();
                oInspAssetType.AssetType = _currAssetType;
                sAccessPath = oInspAssetType.GetInspectionAccessPath();
                sInspType = (String)row["INSPTYPE"];
                if (!CurrentUser.HaveAccRight(sAccessPath + sInspType + "/Add"))
                    aRemoveRow.Add(row);
            }
            // Removal happens after the loop because changing table.Rows while enumerating it
            // throws InvalidOperationException.
            foreach (DataRow row in aRemoveRow)
                table.Rows.Remove(row);
            // The base loads the grid from the trimmed table, so users see only the types they may
            // add.
            oResult += base.LoadGridData(table, gdState);
            return oResult;
        }

        public override Result SelectRecord()
        {
            Result oResult = Result.Success;
            // With no grid state or no selected row, the view stays open and Success is returned.
            GridState grid = GetControlValContaining<GridState>(_searchGrid);
            if (grid != null)
                if (grid.SelectedRows.Count > 0)
                {
                    // Cells are found by bind-name suffix because InitialLoad prefixed the names
                    // with the component name. InspectionTypeKey does not end with InspectionType,
                    // so the two lookups hit different cells.
                    int oKey1 = (int)grid.SelectedRows[0].Cells.GetByBindName(delegate(String bindName) { return bindName.EndsWith("InspectionTypeKey"); }).Value;
                    string inspType = grid.SelectedRows[0].Cells.GetByBindName(delegate(String bindName) { return bindName.EndsWith(_inspectionType); }).Value.ToString();
                    // The caller receives the key as an int and the type name as a string, in that
                    // order.
                    CloseModalView(true, new object[] { oKey1, inspType });
                }
            return oResult;
        }

        public override Result ClearForm()
        {
            // Cleared so that a search after clearing the form is not narrowed by the caller's
            // initial inspection type.
            _enteredInspType = "";
            return base.ClearForm();
        }

    }
}
