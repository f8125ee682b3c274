/*
 * Fills a to-do grid with asset inspections that have no assignee and no completion time, and
 * opens the matching inspection applet when the user zooms on a row. InitializeToDoListGrid sets
 * up the columns through SetupGridColumns and then loads rows through ReturnDataTable, while
 * UpdateToDoListGrid only reloads rows. ReturnDataTable chains schema building, data source setup
 * and a single select, and returns a DataSetPager or null. The column paths and the selected
 * fields must stay aligned. After a zoom, ZoomToDoListGrid clears the grid's row selection.
 */
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Exceptions;
using Welririx.Core.LocalizedStrings.Languages.EN;
using Welririx.UI.Web.Controls;
using Welririx.Resources;
using Welririx.Property;
using IAddress = Welririx.Property.IAddress;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Acts as a to-do list through IToDoList and relies on the VisualApplet base for CurrentUser,
    /// localized strings, component creation and error display.
    /// </summary>
    public class OpenUnassignedAssetInspectionsApplet : Welririx.UI.Web.VisualApplet, Welririx.UI.Web.Controls.IToDoList
    {
        #region IToDoList Members

        /// <summary>
        /// Clears existing columns first, so repeated calls do not duplicate them. Rows are added
        /// only when the combined Result of column setup and query reports success and a pager was
        /// returned.
        /// </summary>
        public Welririx.Core.Result InitializeToDoListGrid(Grid oGrid, Welririx.Core.AccessControl.IAccessUser oUser, StringDictionary oParameters)
        {
            Welririx.Core.Result oResult = Welririx.Core.Result.Success;

            Welririx.UI.Web.Controls.Grid myGrid = oGrid;
            myGrid.Columns.Clear();
            myGrid.UseBindForId = true;
            myGrid.SendSelectedRow = true;
            oResult = SetupGridColumns(myGrid);

            Welririx.Core.Data.Paging.DataSetPager dsp = null;

            oResult += ReturnDataTable(out dsp);

            if (oResult.IsSuccess && dsp != null)
            {
                // Only the first table of the pager goes into the grid.
                myGrid.AddData(dsp.Tables[0]);
            }

            return oResult;

        }

        /// <summary>
        /// Reloads rows into the existing grid state and leaves the columns unchanged. The grid id,
        /// user and parameters are not used, because the query always runs for CurrentUser.
        /// </summary>
        public Welririx.Core.Result UpdateToDoListGrid(string sGridId, GridState oGridState, Welririx.Core.AccessControl.IAccessUser oUser, StringDictionary oParameters)
        {
            Welririx.Core.Result oResult = Welririx.Core.Result.Success;

            Welririx.Core.Data.Paging.DataSetPager dsp = null;

            oResult += ReturnDataTable(out dsp);

            if (oResult.IsSuccess && dsp != null)
            {
                // Like the initialize path, this passes the pager's first table, with false as the
                // second argument.
                oGridState.AddData(dsp.Tables[0], false);
            }


            return oResult;
        }

        /// <summary>
        /// InitView, OnValidate and PopulateToDoListActionCommands only report Success, so no
        /// action commands are added.
        /// </summary>
        public Welririx.Core.Result InitView()
        {
            return Welririx.Core.Result.Success;
        }

        public Welririx.Core.Result OnValidate()
        {
            return Welririx.Core.Result.Success;
        }

        public Welririx.Core.Result PopulateToDoListActionCommands(MenuCommandCollection oCommands)
        {
            return Welririx.Core.Result.Success;
        }

        #endregion IToDoList Members

        /// <summary>
        /// Adds the visible columns in display order and then a hidden key column. Each third
        /// constructor argument is an AssetInspection path that ReturnDataTable also selects. There
        /// is no assignee column, because every row shown has an empty AssignedTo.
        /// </summary>
        private Welririx.Core.Result SetupGridColumns(Grid myGrid)
        {

            Result oResult = Result.Success;

            string sCaption = "InspectionNumber";
            // sCaption starts as the resource key and is passed by ref so that the lookup can
            // replace it with the localized caption. Each lookup's Result is added into oResult.
            oResult += LoadLocalString(ref sCaption, sCaption);

            GridColumn gridColumn = new GridColumn("gcInspectionNumber", sCaption, "AssetInspection.InspectionNumber");
            gridColumn.Width = Unit.Pixel(120);
            gridColumn.DataType = DataType.String;
            // The zoom rule string equals the ZoomToDoListGrid method name below, so the two must
            // be renamed together.
            gridColumn.ZoomRule = "ZoomToDoListGrid";
            gridColumn.ZoomColumn = "gcInspectionNumber";
            myGrid.Columns.Add(gridColumn);

            sCaption = "InspectionType";
            oResult += LoadLocalString(ref sCaption, sCaption);
            gridColumn = new GridColumn("gcInspectionType", sCaption, "AssetInspection.InspectionType");
            gridColumn.Width = Unit.Pixel(100);
            gridColumn.DataType = DataType.Code;
            myGrid.Columns.Add(gridColumn);

            sCaption = "AssetType";
            oResult += LoadLocalString(ref sCaption, sCaption);
            gridColumn = new GridColumn("gcAssetType", sCaption, "AssetInspection.AssetType.Description");
            gridColumn.Width = Unit.Pixel(100);
            gridColumn.DataType = DataType.Code;
            myGrid.Columns.Add(gridColumn);

            sCaption = "From";
            oResult += LoadLocalString(ref sCaption, sCaption);
            gridColumn = new GridColumn("gcFrom", sCaption, "AssetInspection.Asset.UnitIDType.Description");
            gridColumn.Width = Unit.Pixel(100);
            gridColumn.DataType = DataType.Code;
            myGrid.Columns.Add(gridColumn);

            // Both asset ID columns share the caption key ID; the From and To columns beside them
            // tell them apart.
            sCaption = "ID";
            oResult += LoadLocalString(ref sCaption, sCaption);
            gridColumn = new GridColumn("gcAssetID", sCaption, "AssetInspection.Asset.ID");
            gridColumn.Width = Unit.Pixel(100);
            gridColumn.DataType = DataType.Code;
            myGrid.Columns.Add(gridColumn);

            sCaption = "To";
            oResult += LoadLocalString(ref sCaption, sCaption);
            gridColumn = new GridColumn("gcTo", sCaption, "AssetInspection.Asset.UnitID2Type.Description");
            gridColumn.Width = Unit.Pixel(100);
            gridColumn.DataType = DataType.Code;
            myGrid.Columns.Add(gridColumn);

            sCaption = "ID";
            oResult += LoadLocalString(ref sCaption, sCaption);
            gridColumn = new GridColumn("gcAssetID2", sCaption, "AssetInspection.Asset.ID2");
            gridColumn.Width = Unit.Pixel(100);
            gridColumn.DataType = DataType.Code;
            myGrid.Columns.Add(gridColumn);

            sCaption = "ParallelLineNumber";
            oResult += LoadLocalString(ref sCaption, sCaption);
            gridColumn = new GridColumn("gcParallelLineNumber", sCaption, "AssetInspection.Asset.ParallelLineNumber");
            gridColumn.Width = Unit.Pixel(50);
            gridColumn.DataType = DataType.Code;
            myGrid.Columns.Add(gridColumn);


            sCaption = "ScheduledTime";
            oResult += LoadLocalString(ref sCaption, sCaption);
            gridColumn = new GridColumn("gcScheduledTime", sCaption, "AssetInspection.ScheduledDateTime");
            gridColumn.Width = Unit.Pixel(100);
            gridColumn.DataType = DataType.DateTime;
            myGrid.Columns.Add(gridColumn);

            sCaption = "Responsibility";
            oResult += LoadLocalString(ref sCaption, sCaption);
            gridColumn = new GridColumn("gcResponsibility", sCaption, "AssetInspection.Responsibility");
            gridColumn.Width = Unit.Pixel(100);
            gridColumn.DataType = DataType.Code;
            myGrid.Columns.Add(gridColumn);

            sCaption = "Address";
            oResult += LoadLocalString(ref sCaption, sCaption);
            // This column sets no DataType and gets its content from AddressColumnsApplet in
            // Compact mode, through the same Asset.Address path that ReturnDataTable hands to the
            // address component.
            gridColumn = new GridColumn("gcAddress", sCaption, "AssetInspection.Asset.Address");
            gridColumn.Width = Unit.Pixel(200);
            gridColumn.SourceMoniker = "Welririx.Property.AddressColumnsApplet";
            gridColumn.SourceMode = "Compact";
            gridColumn.Moniker = "Welririx.AssetManagement.AssetInspection";
            myGrid.Columns.Add(gridColumn);


            // The hidden key column uses a literal caption and is made the KeyColumn, so its value
            // becomes the row key that ZoomToDoListGrid compares with CommonKey.
            gridColumn = new GridColumn("gcCommonInspectionKey", "CommonInspectionKey", "AssetInspection.CommonInspectionKey");
            gridColumn.DataType = DataType.String;
            gridColumn.Moniker = "Welririx.AssetManagement.AssetInspection";
            gridColumn.HideAlways = true;
            myGrid.Columns.Add(gridColumn);

            myGrid.KeyColumn = "gcCommonInspectionKey";
            return oResult;
        }

        /// <summary>
        /// Sets dsp to the query pager and returns the Result of the chain. dsp stays null if a
        /// step fails before the select. Exceptions go to OpenErrorBox instead of the caller, and
        /// the Result then keeps the value it had before the exception.
        /// </summary>
        private Welririx.Core.Result ReturnDataTable(out Welririx.Core.Data.Paging.DataSetPager dsp)
        {
            Result oResult = Result.Success;
            dsp = null;
            try
            {
                // Eleven fields are selected: one for each grid column except the address, plus
                // CommonInspectionKey for the key column.
                Welririx.Core.Data.DBOperativeCollection selectCols = new Welririx.Core.Data.DBOperativeCollection();
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.InspectionNumber"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.InspectionType"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.AssetType.Description"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.UnitIDType.Description"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.ID"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.UnitID2Type.Description"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.ID2"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.ParallelLineNumber"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.ScheduledDateTime"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Responsibility"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.CommonInspectionKey"));

                IAddress oAddr = (IAddress)ServerApplication.NewComponent("Welririx.Property.Address", null, CurrentUser);

                // The address component gets this select list and the Asset.Address path shown by
                // the gcAddress column.
                oResult = oAddr.GetSearchParams("AssetManagement", "AssetInspection.Asset.Address", selectCols, null, null, false, false);

                Welririx.Core.Data.DBOperativeCollection criteria = new Welririx.Core.Data.DBOperativeCollection();
                // Selects inspections with a null AssignedTo and a null CompletedDateTime, that
                // is, not yet assigned and not yet completed.
                criteria.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.AssignedTo", ComparisonOperator.Null, null));
                criteria.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.CompletedDateTime", ComparisonOperator.Null, null));


                Welririx.Core.Data.DataSource ds = new Welririx.Core.Data.DataSource();

                if (ds != null)
                {
                    Welririx.Core.Data.SchemaLoader schemaLoader = ServerApplication.GetSchemaLoader(CurrentUser.GetProvider());
                    Welririx.Core.Data.CDBSchema schema = null;

                    // schema starts as null, so GenerateSchemaByCommonID must come first to create
                    // it. Each following step extends the same schema and runs only while the
                    // previous one succeeded. AssignedTo is not added here.
                    oResult = schemaLoader.GenerateSchemaByCommonID("AssetManagement", "AssetInspection.AssetType", ref schema);
                    if (oResult.IsSuccess)
                        oResult = schemaLoader.AddToSchemaByCommonID("AssetManagement", "AssetInspection.Asset.UnitIDType", ref schema);

                    if (oResult.IsSuccess)
                        oResult = schemaLoader.AddToSchemaByCommonID("AssetManagement", "AssetInspection.Asset.UnitID2Type", ref schema);

                    if (oResult.IsSuccess)
                        oResult = oAddr.AddTablesToSchema(schemaLoader,"AssetManagement", "AssetInspection.Asset.Address", ref schema);


                    if ( oResult.IsSuccess)
                    {
                        // The data source is initialized with the finished schema and the current
                        // user's provider, and the select fills dsp only when Init succeeds.
                        oResult = ds.Init(schema, CurrentUser.GetProvider());
                        if (oResult.IsSuccess)
                        {

                            oResult = ds.Select_AsSingleTable(selectCols, criteria, null, ref dsp);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                OpenErrorBox(e);
            }

            return oResult;
        }

        public Result ZoomToDoListGrid(object oParameters)
        {
            Result oResult = Result.Success;

            if (oParameters != null)
            {
                // The parameter string locates the zoomed grid's state control, and its data
                // source is cast to a DataViewPager.
                GridState dataGrid = (GridState)GetControlValueContaining(oParameters.ToString());
                Welririx.Core.Data.Paging.DataViewPager dataView = (Welririx.Core.Data.Paging.DataViewPager)dataGrid.DataSource;

                if (dataView != null)
                {
                    // The selected key is inserted into the filter text to find the row with the
                    // same CommonKey. If no row or more than one row matches, nothing is opened
                    // and the selection is not cleared.
                    System.Data.DataRow[] rows = dataView.Table.DataTable.Select("CommonKey = " + dataGrid.SelectedKey);

                    if (rows.Length == 1)
                    {
                        // CommonKey loads the inspection, and the INSPKEY value is passed to the
                        // child applet.
                        int inspectionKey = Converter.CastToInt(rows[0]["CommonKey"]);
                        int assetInspKey = Converter.CastToInt(rows[0]["INSPKEY"]);


                        IAssetInspection assetInspection = (IAssetInspection)NewComponent("Welririx.AssetManagement.AssetInspection");
                        assetInspection.CommonInspectionKey = inspectionKey;
                        oResult += assetInspection.LoadByKey();


                        // The applet opens only when the load succeeded and returned data, using a
                        // moniker chosen from the inspection's asset type and the mode "service".
                        if (oResult.IsSuccess && !oResult.IsNoDataFound)
                        {
                            // Get the moniker.

                            string sMoniker = BaseClassUtil.GetAssetInspectionAppletMoniker(assetInspection.AssetType.AssetType, "service");

                            // Call the applet.
                            oResult += CallChildApplet(sMoniker, null, assetInspKey, true);
                        }

                        // Runs whenever exactly one row matched, even if the load failed, so the
                        // selection is cleared after every zoom attempt on a found row.
                        dataGrid.SelectedRows.Clear();
                    }
                }
            }

            return oResult;
        }

    }
}
