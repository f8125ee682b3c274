/*
 * Lists the open asset inspections assigned to the current user as a to-do grid, and opens the
 * matching inspection when a row is zoomed. InitializeToDoListGrid rebuilds the columns through
 * SetupGridColumns and then fills rows from ReturnDataTable; UpdateToDoListGrid only refetches
 * rows into the posted grid state. Each column's Bind path in SetupGridColumns is the same common
 * ID that ReturnDataTable asks the data source for. The hidden CommonInspectionKey column is the
 * grid's key column, and ZoomToDoListGrid uses it to find the selected row. Results from each step
 * are combined with += into the returned Result.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Property;
using Welririx.Resources;
using Welririx.AssetManagement;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
public class OpenAssetInspectionsApplet : VisualApplet, IToDoList
{
	#region IToDoList Members
	
	public Result InitializeToDoListGrid(Welririx.UI.Web.Controls.Grid oGrid, IAccessUser oUser, StringDictionary oParameters)
	{
		Result retVal = Result.Success;
		//Add columns
		Welririx.UI.Web.Controls.Grid grid = oGrid;

		// Clearing first keeps a repeated initialization from stacking a second set of columns
		// onto the grid.
		grid.Columns.Clear();

		grid.UseBindForId = true;
		grid.SendSelectedRow = true;

		// Set the normal columns
		retVal = SetupGridColumns(grid);
		
		// The pager is an out value that ReturnDataTable sets to null first, so it is null
		// whenever the query did not run or failed before selecting.
		DataSetPager oPager;
		retVal += ReturnDataTable(out oPager);
		if (retVal.IsSuccess && oPager != null)
		{
			// The query is a single-table select, so the first table holds every row.
			grid.AddData(oPager.Tables[0]);
		}

		return retVal;
	}

	public Result UpdateToDoListGrid(string sGridId, GridState oGridState, IAccessUser oUser, StringDictionary oParameters)
	{
		Result retVal = Result.Success;
		DataSetPager oPager;
		retVal += ReturnDataTable(out oPager);
		if (retVal.IsSuccess && oPager != null)
		{
			// Only the rows are refreshed here; the columns built by InitializeToDoListGrid stay
			// in the posted grid state.
			oGridState.AddData(oPager.Tables[0], false);
		}

		return retVal;
	}

  /// <summary>
  /// The to-do list needs no setup, validation or menu commands, so these members just report
  /// success.
  /// </summary>
  public Result InitView()
  {
    return Result.Success;
  }

	public Result OnValidate()
	{
		return Result.Success;
	}
	
	public Result PopulateToDoListActionCommands(MenuCommandCollection oCommands)
	{
		return Result.Success;
	}

	#endregion

	/// <summary>
	/// Builds eleven columns in display order; every header except the hidden key is passed through
	/// LoadLocalString, and each Result is added into the one returned.
	/// </summary>
	private Result SetupGridColumns(Welririx.UI.Web.Controls.Grid myGrid)
	{
		Result result = Result.Success;

	String tempString = "InspectionNumber";
		// tempString goes in as the resource key and comes back holding the header text used on
		// the next line.
		result += LoadLocalString(ref tempString, tempString);
	GridColumn tempColumn = new GridColumn("gcInspectionNumber", tempString, "AssetInspection.InspectionNumber");
		tempColumn.Width = Unit.Pixel(120);
		tempColumn.DataType = DataType.String;
		// Zooming on this column calls the public ZoomToDoListGrid method of this applet.
		tempColumn.ZoomRule = "ZoomToDoListGrid";
		tempColumn.ZoomColumn = "gcInspectionNumber";
	myGrid.Columns.Add(tempColumn);

	tempString = "InspectionType";
		result += LoadLocalString(ref tempString, tempString);
	tempColumn = new GridColumn("gcInspectionType", tempString, "AssetInspection.InspectionType");
		tempColumn.Width = Unit.Pixel(100);
		tempColumn.DataType = DataType.Combo;
	myGrid.Columns.Add(tempColumn);

	tempString = "AssetType";
		result += LoadLocalString(ref tempString, tempString);
	tempColumn = new GridColumn("gcAssetType", tempString, "AssetInspection.AssetType.Description");
		tempColumn.Width = Unit.Pixel(100);
		tempColumn.DataType = DataType.Combo;
	myGrid.Columns.Add(tempColumn);

	tempString = "From";
		result += LoadLocalString(ref tempString, tempString);
	tempColumn = new GridColumn("gcFrom", tempString, "AssetInspection.Asset.UnitIDType.Description");
		tempColumn.Width = Unit.Pixel(100);
		tempColumn.DataType = DataType.Combo;
	myGrid.Columns.Add(tempColumn);

	// Both asset ID columns share the "ID" header; the From and To columns before each one tell
	// them apart.
	tempString = "ID";
		result += LoadLocalString(ref tempString, tempString);
	tempColumn = new GridColumn("gcAssetID", tempString, "AssetInspection.Asset.ID");
		tempColumn.Width = Unit.Pixel(100);
		tempColumn.DataType = DataType.Combo;
	myGrid.Columns.Add(tempColumn);

	tempString = "To";
		result += LoadLocalString(ref tempString, tempString);
	tempColumn = new GridColumn("gcTo", tempString, "AssetInspection.Asset.UnitID2Type.Description");
		tempColumn.Width = Unit.Pixel(100);
		tempColumn.DataType = DataType.Combo;
	myGrid.Columns.Add(tempColumn);

	tempString = "ID";
		result += LoadLocalString(ref tempString, tempString);
	tempColumn = new GridColumn("gcAssetID2", tempString, "AssetInspection.Asset.ID2");
		tempColumn.Width = Unit.Pixel(100);
		tempColumn.DataType = DataType.Combo;
	myGrid.Columns.Add(tempColumn);

	tempString = "ParallelLineNumber";
		result += LoadLocalString(ref tempString, tempString);
	tempColumn = new GridColumn("gcParallelLineNumber", tempString, "AssetInspection.Asset.ParallelLineNumber");
		tempColumn.Width = Unit.Pixel(50);
		tempColumn.DataType = DataType.Combo;
	myGrid.Columns.Add(tempColumn);

	tempString = "ScheduledTime";
		result += LoadLocalString(ref tempString, tempString);
	tempColumn = new GridColumn("gcScheduledTime", tempString, "AssetInspection.ScheduledDateTime");
		tempColumn.Width = Unit.Pixel(100);
		tempColumn.DataType = DataType.DateTime;
	myGrid.Columns.Add(tempColumn);

	tempString = "Responsibility";
		result += LoadLocalString(ref tempString, tempString);
	tempColumn = new GridColumn("gcResponsibility", tempString, "AssetInspection.Responsibility");
		tempColumn.Width = Unit.Pixel(100);
		tempColumn.DataType = DataType.Combo;
	myGrid.Columns.Add(tempColumn);

	// This column has no DataType; its cells are drawn by the address columns applet in Compact
	// mode, over the address fields that ReturnDataTable adds through GetSearchParams.
	tempString = "Address";
		result += LoadLocalString(ref tempString, tempString);
	tempColumn = new GridColumn("gcAddress", tempString, "AssetInspection.Asset.Address");
		tempColumn.Width = Unit.Pixel(200);
		tempColumn.SourceMoniker = "Welririx.Property.AddressColumnsApplet";
		tempColumn.SourceMode = "Compact";
		tempColumn.Moniker = "Welririx.AssetManagement.AssetInspection";
	myGrid.Columns.Add(tempColumn);

	// The key column is never shown and its header is not localized, because users never see it.
	tempColumn = new GridColumn("gcCommonInspectionKey", "CommonInspectionKey", "AssetInspection.CommonInspectionKey");
		tempColumn.DataType = DataType.String;
		tempColumn.Moniker = "Welririx.AssetManagement.AssetInspection";
		tempColumn.HideAlways = true;
	myGrid.Columns.Add(tempColumn);

	// Making this the key column is what puts the inspection key into GridState.SelectedKey for
	// ZoomToDoListGrid.
	myGrid.KeyColumn = "gcCommonInspectionKey";


	return result;
	}

	/// <summary>
	/// Selects the grid's fields for inspections assigned to the current employee that have no
	/// completed time, as one flat table.
	/// </summary>
	private Result ReturnDataTable(out DataSetPager dsp)
	{
		Result retVal = Result.Success;
		// Set before the try block, so the out value is assigned even when an exception skips the
		// query.
		dsp = null;
		try
		{
			//Search Parameters
			DBOperativeCollection oAssetInspectionPropCol = new DBOperativeCollection();
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.InspectionNumber"));
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.InspectionType"));
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.AssetType.Description"));
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.UnitIDType.Description"));
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.ID"));
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.UnitID2Type.Description"));
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.ID2"));
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.ParallelLineNumber"));
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.ScheduledDateTime"));
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Responsibility"));
			oAssetInspectionPropCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.CommonInspectionKey"));
			IAddress oAddress = (IAddress) ServerApplication.NewComponent("Welririx.Property.Address", null, base.CurrentUser);
			// The address component adds its own search fields to the same property collection,
			// under the asset's address path.
			retVal = oAddress.GetSearchParams("AssetManagement", "AssetInspection.Asset.Address", oAssetInspectionPropCol, null, null, false, false);

			//Access Control
			DBOperativeCollection oSecurityCol = new DBOperativeCollection();
			// The second collection holds the filter: AssignedTo must equal the current user's
			// employee key.
			oSecurityCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.AssignedTo", ComparisonOperator.Equal, ((IEmployee) base.CurrentUser.Employee).EmployeeKey));
			// An IsNull test with a null value keeps only inspections that are not yet completed.
			oSecurityCol.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.CompletedDateTime", ComparisonOperator.IsNull, (string)null));

			Welririx.Core.Data.DataSource oDataSource = new Welririx.Core.Data.DataSource();
			if (oDataSource != null)
			{
				SchemaLoader oSchemaLoader = ServerApplication.GetSchemaLoader(base.CurrentUser.GetProvider());
				CDBSchema oCDBSchema = null;
				// The schema starts from the asset type table; each later step adds tables to the
				// same schema and runs only while the previous step succeeded.
				retVal = oSchemaLoader.GenerateSchemaByCommonID("AssetManagement", "AssetInspection.AssetType", ref oCDBSchema);
				if (retVal.IsSuccess)
				{
					retVal = oSchemaLoader.AddToSchemaByCommonID("AssetManagement", "AssetInspection.Asset.UnitIDType", ref oCDBSchema);
				}

				if (retVal.IsSuccess)
				{
					retVal = oSchemaLoader.AddToSchemaByCommonID("AssetManagement", "AssetInspection.Asset.UnitID2Type", ref oCDBSchema);
				}

				if (retVal.IsSuccess)
				{
					// The address component adds its own tables so its search fields can be
					// joined.
					retVal = oAddress.AddTablesToSchema(oSchemaLoader, "AssetManagement", "AssetInspection.Asset.Address", ref oCDBSchema);
				}

				if (retVal.IsSuccess)
				{
					retVal = oDataSource.Init(oCDBSchema, base.CurrentUser.GetProvider());
					if (retVal.IsSuccess)
					{
						// Select_AsSingleTable takes the field list and the filter, and fills dsp
						// only on this last step.
						retVal = oDataSource.Select_AsSingleTable(oAssetInspectionPropCol, oSecurityCol, null, ref dsp);
					}
				}
			}
		}
		catch (Exception excpt)
		{
			// The exception is shown in the applet's error box and not rethrown, so the caller
			// receives the last retVal together with a possibly null pager.
			base.OpenErrorBox(excpt);
		}
		return retVal;
	}
	
	/// <summary>
	/// o identifies the grid control; its posted state provides the selected key and the rows that
	/// are on display.
	/// </summary>
	public Result ZoomToDoListGrid(object o)
	{
		Result result = Result.Success;
		if(o != null)
		{
			GridState oGridState = (GridState) GetControlValueContaining( o.ToString() );
			DataViewPager dataViewPager = (DataViewPager) oGridState.DataSource;

			if (dataViewPager != null)
			{
				// Builds a DataTable filter such as "CommonKey = 42" from the selected key.
				DataRow[] drAry = dataViewPager.Table.DataTable.Select("CommonKey = " + oGridState.SelectedKey);
				// Any result other than exactly one match leaves the zoom doing nothing and
				// returns success.
				if (drAry.Length == 1)
				{
					int nCommonInspectionKey = Converter.CastToInt(drAry[0]["CommonKey"]);
					// The INSPKEY value, not the common key, is what is passed to the child
					// applet.
					int nAssetFacilityStewardshipActivityKey = Converter.CastToInt(drAry[0]["INSPKEY"]);

					IAssetInspection oAssetInspection = (IAssetInspection)NewComponent("Welririx.AssetManagement.AssetInspection");
					oAssetInspection.CommonInspectionKey = nCommonInspectionKey;
					// The inspection is loaded only to learn its asset type, which selects the
					// applet to open.
					result += oAssetInspection.LoadByKey();
					
					if (result.IsSuccess && !result.IsNoDataFound)
					{
						string sMoniker = BaseClassUtil.GetAssetInspectionAppletMoniker(oAssetInspection.AssetType.AssetType, "service");
						// No callback delegate is given, so nothing in this applet runs when the
						// child applet closes.
						result += CallChildApplet(sMoniker, (EventDelegate)null, new object[]{nAssetFacilityStewardshipActivityKey, true});
					}
				}
			}
		}

		return result;
	}

}
}
