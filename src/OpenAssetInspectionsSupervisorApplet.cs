/*
 * Fills a to-do grid with uncompleted asset inspections whose assignee's supervisor is the current
 * user, and opens the matching inspection applet when the user zooms on a row.
 * InitializeToDoListGrid rebuilds the columns through SetupGridColumns and then loads rows through
 * ReturnDataTable, while UpdateToDoListGrid only reloads rows into an existing grid state.
 * ReturnDataTable builds a select list, criteria and a schema, runs one select and hands back a
 * DataSetPager, or null when a step fails. The column data paths in SetupGridColumns and the
 * select list in ReturnDataTable name the same AssetInspection fields, so a new column needs a
 * change in both. ZoomToDoListGrid is reached by name through the zoom rule on the inspection
 * number column.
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
    /// Serves as a to-do list through IToDoList and relies on the VisualApplet base for
    /// CurrentUser, localized strings, component creation and error display.
    /// </summary>
    public class OpenAssetInspectionsSupervisorApplet : Welririx.UI.Web.VisualApplet, Welririx.UI.Web.Controls.IToDoList
    {
        #region IToDoList Members

        /// <summary>
        /// Clears existing columns before adding them, so repeated calls do not duplicate columns.
        /// Rows are added only when the combined Result reports success and a pager came back, so a
        /// failed query leaves a grid with columns and no rows.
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

            // The Result from column setup and the Result from the query are combined here, so the
            // success check below depends on both.
            oResult += ReturnDataTable(out dsp);

            if (oResult.IsSuccess && dsp != null)
            {
                // Only the first table of the pager is bound to the grid.
                myGrid.AddData(dsp.Tables[0]);
            }

            return oResult;

        }

        /// <summary>
        /// Refreshes rows only, leaving the columns set by InitializeToDoListGrid in place. The
        /// grid id, user and parameters are not used, because ReturnDataTable always queries for
        /// CurrentUser.
        /// </summary>
        public Welririx.Core.Result UpdateToDoListGrid(string sGridId, GridState oGridState, Welririx.Core.AccessControl.IAccessUser oUser, StringDictionary oParameters)
        {
            Welririx.Core.Result oResult = Welririx.Core.Result.Success;

            Welririx.Core.Data.Paging.DataSetPager dsp = null;

            oResult += ReturnDataTable(out dsp);

            if (oResult.IsSuccess && dsp != null)
            {
                // The whole pager is passed here, with false as the second argument, whereas the
                // initialize path passes the pager's first table.
                oGridState.AddData(dsp, false);
            }


            return oResult;
        }

        /// <summary>
        /// InitView, OnValidate and PopulateToDoListActionCommands only report Success, so this
        /// list adds no action commands of its own.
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
        /// Adds the visible columns in display order, each bound through its third constructor
        /// argument to an AssetInspection path that ReturnDataTable also selects, and then a hidden
        /// key column. The returned Result combines every caption lookup.
        /// </summary>
        private Welririx.Core.Result SetupGridColumns(Grid myGrid)
        {

            Result oResult = Result.Success;

            string sCaption = "InspectionNumber";
            // sCaption starts as the resource key and is passed by ref so that the lookup can
            // overwrite it with the localized caption. Every column below repeats this pattern.
            oResult += LoadLocalString(ref sCaption, sCaption);

            GridColumn gridColumn = new GridColumn("gcInspectionNumber", sCaption, "AssetInspection.InspectionNumber");
            gridColumn.Width = Unit.Pixel(120);
            gridColumn.DataType = DataType.String;
            // The zoom rule string matches the ZoomToDoListGrid method name below, so renaming
            // either one breaks the zoom on this column.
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

            // Both asset ID columns use the caption key ID; the From and To columns to their left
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

            sCaption = "AssignedTo";
            oResult += LoadLocalString(ref sCaption, sCaption);
            // ReturnDataTable adds AssetInspection.AssignedTo to the schema, and this column shows
            // the assignee's EmployeeID taken from that path.
            gridColumn = new GridColumn("gcAssignedTo", sCaption, "AssetInspection.AssignedTo.EmployeeID");
            gridColumn.Width = Unit.Pixel(100);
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
            // Unlike the other columns this one sets no DataType and takes its content from
            // AddressColumnsApplet in Compact mode. Its path is the same Asset.Address path that
            // ReturnDataTable passes to the address component.
            gridColumn = new GridColumn("gcAddress", sCaption, "AssetInspection.Asset.Address");
            gridColumn.Width = Unit.Pixel(200);
            gridColumn.SourceMoniker = "Welririx.Property.AddressColumnsApplet";
            gridColumn.SourceMode = "Compact";
            gridColumn.Moniker = "Welririx.AssetManagement.AssetInspection";
            myGrid.Columns.Add(gridColumn);

            // The key column has a literal caption instead of a localized one. Setting it as
            // KeyColumn makes its value the row key, which ZoomToDoListGrid matches against the
            // CommonKey data column.
            gridColumn = new GridColumn("gcCommonInspectionKey", "CommonInspectionKey", "AssetInspection.CommonInspectionKey");
            gridColumn.DataType = DataType.String;
            gridColumn.Moniker = "Welririx.AssetManagement.AssetInspection";
            gridColumn.HideAlways = true;
            myGrid.Columns.Add(gridColumn);

            myGrid.KeyColumn = "gcCommonInspectionKey";
            return oResult;
        }

        /// <summary>
        /// Returns the Result of the query chain and sets dsp to the pager after the select. dsp
        /// stays null when any step fails before the select. Exceptions are shown through
        /// OpenErrorBox and do not propagate, and the Result then keeps the value it had when the
        /// exception was thrown.
        /// </summary>
        private Welririx.Core.Result ReturnDataTable(out Welririx.Core.Data.Paging.DataSetPager dsp)
        {
            Result oResult = Result.Success;
            dsp = null;
            try
            {
                // Twelve fields are selected: one for each grid column except the address, plus
                // CommonInspectionKey for the hidden key column.
                Welririx.Core.Data.DBOperativeCollection selectCols = new Welririx.Core.Data.DBOperativeCollection();
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.InspectionNumber"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.InspectionType"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.AssetType.Description"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.UnitIDType.Description"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.ID"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.UnitID2Type.Description"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.ID2"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.ParallelLineNumber"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.AssignedTo.EmployeeID"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.ScheduledDateTime"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Responsibility"));
                selectCols.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.CommonInspectionKey"));

               

                IAddress oAddr = (IAddress)ServerApplication.NewComponent("Welririx.Property.Address", null, CurrentUser);

                // The address component receives this same select list together with the
                // Asset.Address path that the gcAddress column displays.
                oResult = oAddr.GetSearchParams("AssetManagement", "AssetInspection.Asset.Address", selectCols, null, null, false, false);

                Welririx.Core.Data.DBOperativeCollection criteria = new Welririx.Core.Data.DBOperativeCollection();
                // The two criteria select inspections whose assignee's Supervisor equals the
                // current user's EmployeeID and whose CompletedDateTime is null.
                criteria.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.AssignedTo.Supervisor", ComparisonOperator.Equals, ((IEmployeeBase)CurrentUser.Employee).EmployeeID));
                criteria.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.CompletedDateTime", ComparisonOperator.Null, null));


                Welririx.Core.Data.DataSource ds = new Welririx.Core.Data.DataSource();

                if (ds != null)
                {
                    Welririx.Core.Data.SchemaLoader schemaLoader = ServerApplication.GetSchemaLoader(CurrentUser.GetProvider());
                    Welririx.Core.Data.CDBSchema schema = null;

                    // GenerateSchemaByCommonID must run first because schema starts as null and is
                    // created here. Each AddToSchema step after it extends the same schema and
                    // runs only if the previous step succeeded, so the first failure becomes the
                    // Result that is returned.
                    oResult = schemaLoader.GenerateSchemaByCommonID("AssetManagement", "AssetInspection.AssetType", ref schema);
                    if (oResult.IsSuccess)
                        oResult = schemaLoader.AddToSchemaByCommonID("AssetManagement", "AssetInspection.Asset.UnitIDType", ref schema);

                    if (oResult.IsSuccess)
                        oResult = schemaLoader.AddToSchemaByCommonID("AssetManagement", "AssetInspection.AssignedTo", ref schema);

                    if (oResult.IsSuccess)
                        oResult = schemaLoader.AddToSchemaByCommonID("AssetManagement", "AssetInspection.Asset.UnitID2Type", ref schema);

                    if (oResult.IsSuccess)
                        oResult = oAddr.AddTablesToSchema(schemaLoader,"AssetManagement", "AssetInspection.Asset.Address", ref schema);


                    if ( oResult.IsSuccess)
                    {
                        // The data source is bound to the finished schema and to the current
                        // user's provider, and dsp is filled only if Init succeeds.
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
                // The parameters are converted to a string to find the grid state control for the
                // zoomed grid, and the grid's data source is cast to a DataViewPager.
                GridState dataGrid = (GridState)GetControlValueContaining(oParameters.ToString());
                Welririx.Core.Data.Paging.DataViewPager dataView = (Welririx.Core.Data.Paging.DataViewPager)dataGrid.DataSource;

                if (dataView != null)
                {
                    // Looks up the row whose CommonKey equals the grid's selected key, which is
                    // inserted into the filter text as it is. If no row or more than one row
                    // matches, nothing is opened.
                    System.Data.DataRow[] rows = dataView.Table.DataTable.Select("CommonKey = " + dataGrid.SelectedKey);

                    if (rows.Length == 1)
                    {
                        // CommonKey is used to load the inspection, while the INSPKEY value is
                        // what the child applet receives.
                        int inspectionKey = Converter.CastToInt(rows[0]["CommonKey"]);
                        int assetInspKey = Converter.CastToInt(rows[0]["INSPKEY"]);


                        IAssetInspection assetInspection = (IAssetInspection)NewComponent("Welririx.AssetManagement.AssetInspection");
                        assetInspection.CommonInspectionKey = inspectionKey;
                        oResult += assetInspection.LoadByKey();


                        // The child applet opens only when the load succeeded and found data. Its
                        // moniker is chosen from the asset type of the loaded inspection together
                        // with the mode "service".
                        if (oResult.IsSuccess && !oResult.IsNoDataFound)
                        {
                            // Get the moniker.

                            string sMoniker = BaseClassUtil.GetAssetInspectionAppletMoniker(assetInspection.AssetType.AssetType, "service");

                            // Call the applet.
                            oResult += CallChildApplet(sMoniker, null, assetInspKey, true);
                        }
                    }
                }
            }

            return oResult;
        }

    }
}
