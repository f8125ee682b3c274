/*
 * Shows and edits the meter readings of one storm meter asset in a grid, and works out water usage
 * before each save. The asset key, work order number, service request number and edit rights
 * survive postbacks through the state settings methods. SetDefaultValues registers a meter reading
 * collection under "MeterReadings", and the InitView methods point it at the storm meter and load
 * it. InitView opens the main usage window, while InitViewEx and InitialLoad swap the readings
 * page into a container. The add, modify and delete handlers each act on the first changed row of
 * the posted grid, compute usage where needed, and reload the collection after a successful add or
 * modify.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Core.AccessControl;
using Welririx.AssetManagement;
using Welririx.AssetManagement.Storm;
using Welririx.WorkManagement;
using Welririx.CRM;

namespace Welririx.AssetManagement
{
public class StormMeterReadingsApplet : AssetUsageApplet
{
//  Member Variables
	protected int m_AssetKey = 1;
	protected int m_WorkOrderNumber = 1;
	protected int m_ServiceRequestNumber = 1;
	protected bool m_HasEditRights=true;
//  Moniker Constants
	private const string m_READINGS = "MeterReadings";
	private const string m_METERREADINGCOLLECTION_Moniker = "Welririx.AssetManagement.Storm.MeterReadingCollection";
	private const string m_METERREADING_Moniker = "Welririx.AssetManagement.Storm.MeterReading";
//	Page Constants
	private const string m_METERREADING_Page = "StormMeterReadingsPage.ascx";
	private const string m_MAIN_Page = "UsageDetailsPage.aspx";
	private const string m_READINGGRID_ControlId = "grdReading";
	private const int m_iHEIGHT = 550;
	private const int m_iWIDTH = 800;

	/// <summary>
	/// Codes put on the error Results that the meter reading handlers return.
	/// </summary>
	public struct AppletResultCodes { public const long NULLComponent=0, FAILEDLoad=1, NOTFOUNDControl=2, FAILEDOperation=3; }

	protected override string PageUrl { get { return base.PagePath + "/UsageDetailsPage.aspx"; } }

////////////////////////////// State Settings //////////////////////////////
	override protected Result RetrieveStateSettings()
	{
		Result result = base.RetrieveStateSettings();

		// These state keys must match the ones written in SaveStateSettings and cleared in
		// CleanUpStateSettings, or a value would be lost or left behind between requests.
		m_AssetKey = GetStateValue<int>( "_AssetKey" );
		m_WorkOrderNumber = GetStateValue<int>( "_WorkOrder" );
		m_ServiceRequestNumber = GetStateValue<int>( "_ServiceRequest" );
		m_HasEditRights = GetStateValue<bool>( "_HasEditRights" );

		return result;
	}

	protected override void SaveStateSettings(bool final)
	{
		base.SaveStateSettings(final);
		
		SaveStateValue( "_AssetKey",m_AssetKey );
		SaveStateValue( "_WorkOrder",m_WorkOrderNumber );
		SaveStateValue( "_ServiceRequest",m_ServiceRequestNumber );
		SaveStateValue( "_HasEditRights",m_HasEditRights );
	}

	protected override void CleanUpStateSettings()
	{
		// The applet's own keys are cleared before the base class runs its own cleanup.
		ClearStateValue("_AssetKey");
		ClearStateValue("_WorkOrder");
		ClearStateValue("_ServiceRequest");
		ClearStateValue("_HasEditRights");

		base.CleanUpStateSettings();
	}

	protected override Result SetDefaultValues()
	{
		Result result = Result.Success;
		result += base.SetDefaultValues();
		if( result.IsSuccess )
		{
			// The collection is stored under m_READINGS; every later method looks it up by that
			// ID, and if creation returned null the lookups return null as well.
			IMeterReadingCollection readingColl = NewComponent(m_METERREADINGCOLLECTION_Moniker, CurrentUser) as IMeterReadingCollection;	
			if( readingColl != null ) { CompList.Add(readingColl, m_READINGS); }
		}
		return result;
	}
	#region InitView
	/// <summary>
	/// The rights are set first because InitView(object) leaves m_HasEditRights as it is.
	/// </summary>
	public Result InitView( object AssetKey, bool HasEditRights )
	{
		m_HasEditRights = HasEditRights;
		return InitView( AssetKey );
	}
	public override Result InitView(object p_oAssetKey)
	{
		Result result = Result.Success;
		m_AssetKey = Converter.CastToInt(p_oAssetKey);	//  needed for DoAccessCheck

		IMeterReadingCollection readingColl= CompList.GetByID(m_READINGS) as IMeterReadingCollection;
		if( readingColl != null )
		{
			// Setting StormMeter before Load makes the collection load the readings of this asset.
			readingColl.StormMeter = m_AssetKey;
			result += readingColl.Load();
		}

		// Opens the main usage page in an 800 by 550 window; this result replaces the one from the
		// collection load.
		result = this.OpenWindow(base.PagePath + "/" + m_MAIN_Page, m_iWIDTH, m_iHEIGHT);
		return result;
	}
	/// <summary>
	/// Unlike InitView, this sets the work order, service request and rights as well, and swaps the
	/// readings page into the control named by id instead of opening a window.
	/// </summary>
	public Result InitViewEx(object key,string id, int AssetKey, int WOKey, int SRKey, bool HasEditRights)
	{
		Result result = Result.Success;
		m_AssetKey = AssetKey;
		m_WorkOrderNumber = WOKey;
		m_ServiceRequestNumber = SRKey;
		m_HasEditRights = HasEditRights;

		IMeterReadingCollection readingColl= CompList.GetByID(m_READINGS) as IMeterReadingCollection;
		if( readingColl != null )
		{
			readingColl.StormMeter = m_AssetKey;
			result += readingColl.Load();
		}

		result += SwapView( id, base.PagePath + "/" + m_METERREADING_Page );
		return result;
	}
	protected override Result InitialLoad() 
	{ 
		Result result = Result.Success; 
		// Without an id, the readings page goes into the "uccReadingsGrid" container.
		result = SwapView("uccReadingsGrid", base.PagePath + "/" + m_METERREADING_Page);
		return result; 
	}

	protected override Result InitialLoad(string id)
	{
		// If the grid is not found, no rights or defaults are applied, and the base load still
		// runs.
		Grid dataGrid = (Grid)this.FindControl( m_READINGGRID_ControlId );
		if( dataGrid != null )
		{	
			//	Make the grid visible based on roles assigned to edit tasks
			if( m_HasEditRights == false )
			{
				dataGrid.CanAdd = false;
				dataGrid.CanEdit = false;
				dataGrid.CanDelete = false;
			}

			// Prefills new rows with the work order or service request this applet was opened for;
			// for example, m_WorkOrderNumber 1057 gives a default of "1057", while 1 leaves the
			// column alone.
			foreach( GridColumn col in dataGrid.Columns )
			{
				switch( col.Bind )
				{
					case "WorkOrder.WorkOrderNumber":
						if( m_WorkOrderNumber <= 1 ) { continue; }
						col.DefaultValue = m_WorkOrderNumber.ToString();
						continue;
					case "ServiceRequest.ServiceRequestNumber":
						if( m_ServiceRequestNumber <= 1 ) { continue; }
						col.DefaultValue = m_ServiceRequestNumber.ToString();
						continue;
				}
			}
		}
		return base.InitialLoad(id);
	}

	#endregion

	#region Meter Reading Methods
	/// <summary>
	/// Handles only the first deleted key; the reading is deleted only with edit rights and when
	/// its storm meter is the one the collection was loaded for. With no deleted keys, it returns
	/// success without doing anything.
	/// </summary>
	public Result OnDeleteMeterReading()
	{
		Result result = Result.Success;
		IMeterReading meterReading = NewComponent(m_METERREADING_Moniker, CurrentUser) as IMeterReading;
		if( meterReading != null )
		{
			GridState state = GetControlValueContaining(m_READINGGRID_ControlId) as GridState;
			if( state != null )
			{
				if( state.DeletedKeys.Count > 0 )
				{
					meterReading.ReadingKey = Converter.CastToInt( state.DeletedKeys[0] );
					result += meterReading.LoadByKey();
					if( result.IsSuccess && result.IsNoDataFound == false )
					{
						IMeterReadingCollection readingColl = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
						if( m_HasEditRights && readingColl != null && meterReading.StormMeter.AssetKey == readingColl.StormMeter )
						{
							result += meterReading.Delete();
						}
						else { result += new Result( this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, "MeterReading cannot be deleted for the current storm meter in OnDeleteMeterReading()." ); }
					}
				}
			}
			else { result += new Result( this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, "Reading Grid not found in OnDeleteMeterReading()." ); }
		}
		else { result += new Result( this, AppletResultCodes.NULLComponent, ResultSeverity.Error, "MeterReading component is null in OnDeleteMeterReading()." ); }
		return result;
	}

	/// <summary>
	/// Builds a new reading from the first added row, tied to the collection's storm meter; rows
	/// are refused without edit rights.
	/// </summary>
	public Result OnAddMeterReading()
	{
		Result result = Result.Success;
		IMeterReading meterReading = NewComponent(m_METERREADING_Moniker, CurrentUser) as IMeterReading;
		if( meterReading != null )
		{
			GridState state = GetControlValueContaining(m_READINGGRID_ControlId) as GridState;
			if( state != null )
			{
				if( state.AddedRows.Count > 0 )
				{
					IMeterReadingCollection readingColl = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
					if( m_HasEditRights == false )
					{
						result += new Result( this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, "MeterReading cannot be added for the current storm meter in OnAddMeterReading()." );
					}
					else if( readingColl != null )
					{
						GridState.GridRow row = state.AddedRows[0];
						meterReading.StormMeter.AssetKey = readingColl.StormMeter;
						meterReading.ReadingKey = Converter.CastToInt( row.Cells["gcReadingKey"].Value );
						meterReading.ReadingDateTime = Convert.ToDateTime( row.Cells["gcReadingDate"].Value );
						meterReading.Reading = Converter.CastToDouble( row.Cells["gcReading"].Value );

						int workOrder = Converter.CastToInt( row.Cells["gcWorkOrder"].Value );
						// A work order, inspection, group project or service request of 0 or less
						// is stored as 1, for example an empty cell that casts to 0.
						meterReading.WorkOrder.WorkOrderNumber = ( workOrder > 0 ) ? workOrder : 1;

						int inspNum = Converter.CastToInt( row.Cells["gcInspection"].Value );
						meterReading.Inspection = ( inspNum > 0 ) ? inspNum : 1;

						int groupProj = Converter.CastToInt( row.Cells["gcGroupProj"].Value );
						meterReading.GroupProject.GroupProjectKey = ( groupProj > 0 ) ? groupProj : 1;

						int servRequest = Converter.CastToInt( row.Cells["gcServRequest"].Value );
						meterReading.ServiceRequest.ServiceRequestNumber = ( servRequest > 0 ) ? servRequest : 1;

						// Usage is worked out before saving, and a failed calculation stops the
						// Add.
						result += CalculateWaterUsage( meterReading );
						if( result.IsSuccess )
						{
							result += meterReading.Add(false, false);	//	Don't update child collections, Don't update readonly fields
							// After a successful save the grid edits are accepted, the collection
							// reloads and the grid is redrawn from it.
							if( result.IsSuccess ) { state.AcceptEdits(); UpdateReadings(); state.Refresh(true); }
						}
					}
					else { result += new Result( this, AppletResultCodes.NULLComponent, ResultSeverity.Error, "MeterReadingCollection component is null in OnAddMeterReading()." ); }
				}
			}
			else { result += new Result( this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, "Reading Grid not found in OnAddMeterReading()." ); }
		}
		else { result += new Result( this, AppletResultCodes.NULLComponent, ResultSeverity.Error, "MeterReading component is null in OnAddMeterReading()." ); }
		return result;
	}

	/// <summary>
	/// Loads the stored reading for the first updated row, so that the ownership check uses the
	/// saved storm meter and not the grid values.
	/// </summary>
	public Result OnModifyMeterReading()
	{
		Result result = Result.Success;
		IMeterReading meterReading = NewComponent(m_METERREADING_Moniker, CurrentUser) as IMeterReading;
		if( meterReading != null )
		{
			GridState state = GetControlValueContaining(m_READINGGRID_ControlId) as GridState;
			if( state != null )
			{
				if( state.UpdatedRows.Count > 0 )
				{
					GridState.GridRow row = state.UpdatedRows[0];
					meterReading.ReadingKey = Converter.CastToInt( row.Cells["gcReadingKey"].Value );
					result += meterReading.LoadByKey();
					IMeterReadingCollection readingColl = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
					// Refused when rights are missing, the collection is absent or the reading
					// belongs to another storm meter; a failed load falls through to the
					// FAILEDLoad error below.
					if( result.IsSuccess && ( m_HasEditRights == false || readingColl == null || meterReading.StormMeter.AssetKey != readingColl.StormMeter ) )
					{
						result += new Result( this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, "MeterReading cannot be modified for the current storm meter in OnModifyMeterReading()." );
					}
					else if( result.IsSuccess )
					{
						meterReading.ReadingDateTime = Convert.ToDateTime( row.Cells["gcReadingDate"].Value );
						meterReading.Reading = Converter.CastToDouble( row.Cells["gcReading"].Value );

						int workOrder = Converter.CastToInt( row.Cells["gcWorkOrder"].Value );
						meterReading.WorkOrder.WorkOrderNumber = ( workOrder > 0 ) ? workOrder : 1;

						int inspNum = Converter.CastToInt( row.Cells["gcInspection"].Value );
						meterReading.Inspection = ( inspNum > 0 ) ? inspNum : 1;

						int groupProj = Converter.CastToInt( row.Cells["gcGroupProj"].Value );
						meterReading.GroupProject.GroupProjectKey = ( groupProj > 0 ) ? groupProj : 1;

						int servRequest = Converter.CastToInt( row.Cells["gcServRequest"].Value );
						meterReading.ServiceRequest.ServiceRequestNumber = ( servRequest > 0 ) ? servRequest : 1;

						result += CalculateWaterUsage( meterReading );
						if( result.IsSuccess )
						{
							result += meterReading.Update(false, false);	//	Don't update child collections, Don't update readonly fields
							if( result.IsSuccess ) { state.AcceptEdits(); UpdateReadings(); state.Refresh(true); }
						}
					}
					else { result += new Result( this, AppletResultCodes.FAILEDLoad, ResultSeverity.Error, "MeterReading component load failed in OnModifyMeterReading()." ); }
				}
			}
			else { result += new Result( this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, "Reading Grid not found in OnModifyMeterReading()." ); }
		}
		else { result += new Result( this, AppletResultCodes.NULLComponent, ResultSeverity.Error, "MeterReading component is null in OnModifyMeterReading()." ); }
		return result;
	}
	#endregion
/// <summary>
/// Asks the reading whether its value rolled over and picks the rollover or the normal usage
/// calculation to match. Usage is assigned whatever the chosen call left behind, starting from
/// NullDefault.DoubleDefault.
/// </summary>
private Result CalculateWaterUsage( IMeterReading p_objMeterReading )
{
	Result result = Result.Success;
	bool isRollOver = NullDefault.BoolDefault;
	result += p_objMeterReading.IsRollover(ref isRollOver);
	if( result.IsSuccess )
	{
		double usage = NullDefault.DoubleDefault;
		if( isRollOver )
		{
			result += p_objMeterReading.CalculateUsageForRollover(ref usage);
		}
		else
		{
			result += p_objMeterReading.CalculateUsage(false, ref usage);
		}
		p_objMeterReading.Usage = usage;
	}
	return result;
}
/// <summary>
/// Runs only after a successful add or modify, and reloads the readings of the same storm meter.
/// The Result of Load is not returned.
/// </summary>
private void UpdateReadings()
{
	IMeterReadingCollection readingColl = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
	readingColl.StormMeter = readingColl.StormMeter;
	readingColl.Load();
}
}
}
