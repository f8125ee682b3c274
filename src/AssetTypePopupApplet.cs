/*
 * Backs a popup that searches and lists asset types. InitView loads the AssetTypePopupPage
 * control, and PerformSearch zeroes MaxRecords before running the inherited search. LoadGridData
 * then rebuilds each page of results: it loads each raw row's type code as an IAssetType component
 * and keeps the row only when that component reports a purchased license family. OnSelect closes
 * the popup and hands back the grid state once a row is selected.
 */
using System;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Selectors;
using Welririx.Core.Data.Paging;
using Welririx.Core.Security;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Localization;

using Welririx.AssetManagement;

using Welririx.Search;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// A popup page to search asset types.
    /// </summary>
    public class AssetTypePopupApplet : SearchApplet
    {
        protected const string   _PAGE_LOOKUP       = @"/AssetTypePopupPage.ascx";

        #region Initial Load and InitView

        /// <summary>
        /// Overrides the standard initView.
        /// </summary>
        public override Result InitView()
        {
            // The page path is PagePath followed by the constant above, so a PagePath of P gives P
            // + "/AssetTypePopupPage.ascx".
            return InitView(true, true, PagePath + _PAGE_LOOKUP);
        }

        /// <summary>
        /// Override the performSearch to get All the new Asset type to Access
        /// </summary>
        public override Result PerformSearch()
        {
            // Setting MaxRecords to 0 on every call means no value left from earlier use reaches
            // base.PerformSearch.
            MaxRecords = 0;
            return base.PerformSearch();
        }

        #endregion

        #region Grid Operations

        /// <summary>
        /// Loads the data into the grid.
        /// </summary>
        protected override Result LoadGridData(Welririx.Core.Data.Paging.DataTablePager table, GridState gridState)
        {
            Result result = Result.Success;
        
            // The grid gets a new table, not the pager's rows. Raw COMPTYPE and COMPDESC values
            // are copied into columns named AssetType.AssetType and AssetType.Description.
            DataTable dtData = new DataTable();
            dtData.Columns.Add("AssetType.AssetType", typeof(int));
            dtData.Columns.Add("AssetType.Description", typeof(string));

            int iAssetType;
            IAssetType assetType;
           
            foreach (DataRow dr in table.Rows)
            {
                iAssetType = Converter.CastToInt(dr["COMPTYPE"]);

                assetType = NewComponent<IAssetType>();
                assetType.AssetType = iAssetType;
                result = assetType.LoadByKey();

                // A failed or empty load ends the loop. Rows already added stay, later rows are
                // skipped, and that failing result is returned. For example, with types 3, 5 and 7
                // where 5 isn't found, only 3 can appear.
                if (!result.IsSuccess || result.IsNoDataFound) break;

                // Rows without a purchased license family are dropped, so the grid can show fewer
                // rows than the pager holds.
                if (assetType.HasPurchasedLicenseFamily())
                {
                    dtData.Rows.Add(new object[] { iAssetType, dr["COMPDESC"].ToString() });
                }
            }

            gridState.AddData((object)dtData);
            return result;
        }

        #endregion

        #region Rule Methods
        public Result OnSelect()
        {
            Result result = Result.Success;

            GridState assetTypeGridState = GetControlValue(GetDecoratedName("gAssetType")) as GridState;

            // With no grid state or no selected row, the popup stays open and Success is returned.
            if ((assetTypeGridState != null) && (assetTypeGridState.SelectedRows.Count > 0))
            {
                result = CloseModalView(assetTypeGridState);
            }
            return result;
        }
        #endregion
    }
}
