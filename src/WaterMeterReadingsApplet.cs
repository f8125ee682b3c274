using System;
using System.ComponentModel;
using Welririx.AssetManagement.Water;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.List;
using Welririx.UI.Web.Controls;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Applet behind the water meter readings grid: it loads one meter's readings, picks the plain
    /// or compound grid page, and adds, edits or deletes readings directly from the grid's state.
    /// </summary>
    public class WaterMeterReadingsApplet : AssetUsageApplet
	{
		#region Variable declarations

		/// <summary>
		/// These defaults hold only until InitView, InitViewEx or RetrieveStateSettings overwrite
		/// them.
		/// </summary>
		protected int	m_AssetKey = 1;
		protected bool	m_HasEditRights = true;
		/// <summary>
		/// A value of 1 or less counts as "no work order", so InitialLoad leaves the grid column
		/// default empty.
		/// </summary>
		protected int   m_WorkOrderNumber = 1;
		protected int   m_ServiceRequestNumber = 1;

		/// <summary>
		/// The collection has its name passed into the AddComponent method.  This makes it 
		/// possible to find the object in the component list
		/// </summary>
		private const string m_READINGS = "MeterReadings";

		/// <summary>
		/// Monikers for supporting collections that are added as new components
		/// to the applet
		/// </summary>
		private const string m_METERREADINGCOLLECTION_Moniker = "Welririx.AssetManagement.Water.MeterReadingCollection";

		/// <summary>
		/// Monikers for creation of new compoents for the grid state process
		/// </summary>
		private const string m_METERREADING_Moniker = "Welririx.AssetManagement.Water.MeterReading";

		/// <summary>
		/// The pages that are to be loaded via a call to SwapView must be registered for 
		/// creation.  This allows the SwapView to load the control within itself dynamically.
		/// </summary>
		private const string m_METERREADING_Page = "WaterMeterReadingsPage.ascx";
        /// <summary>
        /// Shown instead of the plain grid when the meter's unit type has the compound register
        /// configuration.
        /// </summary>
        private const string m_COMPOUNDMETERREADING_Page = "CompoundWaterMeterReadingsPage.ascx";

		/// <summary>
		/// The names of controls which contain IGridState controls in use can only
		/// have their GridState values access by their full name.
		/// </summary>
		private const string m_READINGGRID_ControlId = "grdReading";

		/// <summary>
		/// Popup page opened by InitView(object), sized by the height and width below.
		/// </summary>
		private const string m_MAIN_Page = "UsageDetailsPage.aspx";

		/// <summary>
		/// Size of the usage details popup window
		/// </summary>
		private const int m_iHEIGHT = 550;
		private const int m_iWIDTH = 800;
		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WaterMeterReadingsApplet()
		{
		}

		#endregion

		#region Public methods

		/// <summary>
		/// There is a single PageUrl that represents this applet, except when being used in 
		/// a tabbed applet.  The URL is used when calling OpenWindow.
		/// </summary>
		protected override string PageUrl
		{
			get
			{
				// For example, a PagePath of "/AM" gives "/AM/WaterMeterReadingsPage.ascx".
				string url = this.PagePath + "/" + m_METERREADING_Page;
				return url;
			}
		}

		/// <summary>
		/// Migrate any values from Session to local memory objects
		/// </summary>
		/// <returns></returns>
		protected override Result RetrieveStateSettings()
		{
			Result result;
			result = base.RetrieveStateSettings();
			
			// These keys must match those in SaveStateSettings and CleanUpStateSettings, or values
			// are lost between requests.
			m_AssetKey = GetStateValue<int>("_AssetKey");
			m_WorkOrderNumber = GetStateValue<int>("_WorkOrder");
			m_ServiceRequestNumber = GetStateValue<int>("_ServiceRequest");
			
			m_HasEditRights = GetStateValue<bool>("_HasEditRights");

			return result;
		}
		
		/// <summary>
		/// Migrate any values in memory into session variables for the next call to the 
		/// Welririx Server
		/// </summary>
		/// <returns></returns>
		protected override void SaveStateSettings(bool final)
		{
			// The base state is saved first, then this applet's four values.
			base.SaveStateSettings (final);
			SaveStateValue("_AssetKey", m_AssetKey);
			SaveStateValue("_WorkOrder", m_WorkOrderNumber);
			SaveStateValue("_ServiceRequest", m_ServiceRequestNumber);
			SaveStateValue("_HasEditRights", m_HasEditRights);
		}

		/// <summary>
		/// Removes all session variables from Welririx Server session.  This should be called by the 
		/// calling applet in all cases of navigation, even if control is being passed on.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			// This applet's keys are cleared before the base cleanup runs.
			ClearStateValue("_AssetKey");
			ClearStateValue("_WorkOrder");
			ClearStateValue("_ServiceRequest");
			ClearStateValue("_HasEditRights");
			base.CleanUpStateSettings();
		}

		/// <summary>
		/// Set values that are going to be used within the Welririx Applet.
		/// This method is called once during the applet's Init event, and fills all
		/// Components (Components and supporting Collections) to be empty. 
		/// Future calls to SetDefaultValues do nothing.
		/// </summary>
		/// <returns>Result.Success if operation suceeds.</returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
			result += base.SetDefaultValues();

			// Create the readings collection component also.
			if (result.IsSuccess)
			{
				IMeterReadingCollection myReading = null;
				// If the component cannot be created, nothing is registered, and every later
				// GetByID(m_READINGS) returns null.
				myReading = NewComponent(m_METERREADINGCOLLECTION_Moniker, CurrentUser) as IMeterReadingCollection;
				if ( myReading != null )
					CompList.Add(myReading, m_READINGS);
			}
			return result;
		}

		/// <summary>
		/// Initial display of the meter reading screen.
		/// </summary>
		/// <param name="AssetKey"></param>
		/// <param name="HasEditRights"></param>
		/// <returns></returns>
		public Result InitView(object AssetKey, bool HasEditRights)
		{
			// Edit rights are set before the shared InitView, which saves them to state.
			m_HasEditRights = HasEditRights;

			return InitView(AssetKey);
		}
		
		/// <summary>
		/// Used for Init view for water network view
		/// </summary>
		/// <param name="p_oAssetKey"></param>
		/// <returns></returns>
		public override Result InitView(object p_oAssetKey)
		{
			Result result = Result.Success;

			// This sets the key for this request only; SaveStateSettings persists it.
			m_AssetKey = Converter.CastToInt(p_oAssetKey);

			IMeterReadingCollection oReadings = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
			if (oReadings != null)
			{
				oReadings.WaterMeter = m_AssetKey;
				// The load result is overwritten by the OpenWindow result below, so a failed load
				// does not stop the popup from opening.
				result += oReadings.Load();
			}

			// Launch the popup
			result = OpenWindow(this.PagePath + "/" + m_MAIN_Page, m_iWIDTH, m_iHEIGHT);
			// Saved right away so the popup page can read the edit rights on its first request.
			SaveStateValue("_HasEditRights", m_HasEditRights);

			return result;
		}
		
		/// <summary>
		/// Used for init view in all other applications. Ex. U3
		/// </summary>
		/// <param name="key"></param>
		/// <param name="id"></param>
		/// <param name="AssetKey"></param>
		/// <param name="WOKey"></param>
		/// <param name="SRKey"></param>
		/// <param name="HasEditRights"></param>
		/// <returns></returns>
		public Result InitViewEx(object key, string id, int AssetKey, int WOKey, int SRKey, bool HasEditRights)
		{
			Result result = Result.Success;

			// Used when the grid is embedded in another screen; the work order and service request
			// numbers later become grid column defaults.
			m_AssetKey = AssetKey;
			m_WorkOrderNumber = WOKey;
			m_ServiceRequestNumber = SRKey;
			m_HasEditRights = HasEditRights;

			// Load the readings collection here
			IMeterReadingCollection oReadings = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
			if (oReadings != null)
			{
				oReadings.WaterMeter = m_AssetKey;
				result += oReadings.Load();
			}

			// The grid control is loaded into the placeholder whose ID the caller passes in.
			result += SwapView(id, this.PagePath + "/" + m_METERREADING_Page);

			return result;
		}

		/// <summary>
		/// InitialLoad is called when the applet is used within a tabbed applet
		/// </summary>
		/// <returns></returns>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
				
			// This cast throws if the factory returns something that is not an IWaterMeter or
			// returns null.
			IWaterMeter oMeter = (IWaterMeter)ServerApplication.NewComponent("Welririx.AssetManagement.Water.WaterMeter", null, CurrentUser);
			oMeter.AssetKey = m_AssetKey;
			result += oMeter.LoadByKey();

			// If the meter fails to load, no grid page is swapped in and the failed result is
			// returned.
			if (result.IsSuccess)
			{	
                //DE5554: WMTR-Apps: Compound Meter Display
                //Check for true or false condition based on type of unit.
                if (oMeter.UnitType.Configuration.Equals(MeterRegisterConfig.MeterEnergyAccumulation |
                        MeterRegisterConfig.MeterRegUseCorrection |
                        MeterRegisterConfig.MeterReadingFilter))
                    result = SwapView("uccReadingsGrid", this.PagePath + "/" + m_COMPOUNDMETERREADING_Page);
                else
                    result = SwapView("uccReadingsGrid", this.PagePath + "/" + m_METERREADING_Page);
			}
				
			return result;
		}

        /// <summary> 
        /// Set some access IDs here
        /// </summary>
        /// <param name="id">the InstanceID of the CBR control.</param> 
        protected override Result InitialLoad(string id)
        {
			Grid oGrid = (Grid)FindControl(m_READINGGRID_ControlId);
			if (oGrid != null)
			{
				// These numbers are security access IDs that gate the grid's add, edit and delete
				// buttons.
				oGrid.AddAccessID = 47346; //"Reading_Add"
				oGrid.EditAccessID = 47347; //"Reading_Edit"
				oGrid.DeleteAccessID = 47348; //"Reading_Delete";

				foreach (GridColumn column in oGrid.Columns)
				{
					switch (column.Bind)
					{
						case "WorkOrder.WorkOrderNumber":
							// The grid prefills the number only when a real work order was passed
							// in; 1 or less counts as none.
							if (m_WorkOrderNumber > 1)
								column.DefaultValue = m_WorkOrderNumber.ToString();
							break;
						case "ServiceRequest.ServiceRequestNumber":
							if (m_ServiceRequestNumber > 1)
								column.DefaultValue = m_ServiceRequestNumber.ToString();
							break;
						default: break;
					}
				}
			}
            return base.InitialLoad(id);
        }

        #endregion

		#region On Action methods

		/// <summary>
		/// Delete the current reading from the grid
		/// </summary>
		/// <returns></returns>
		public Result OnDeleteMeterReading()
		{
			Result result = Result.Success;
			IMeterReading myReading = NewComponent(m_METERREADING_Moniker, CurrentUser) as IMeterReading;
			if ( myReading != null )
			{
				// The grid state is found by partial name because the control ID carries a
				// container prefix.
				GridState myGrid = GetControlValueContaining(m_READINGGRID_ControlId) as GridState;
				if (myGrid != null)
				{
					// Only the first deleted key is handled; any others in the same postback are
					// ignored.
					if (myGrid.DeletedKeys.Count > 0)
					{
						myReading.ReadingKey = Converter.CastToInt(myGrid.DeletedKeys[0]);
						result += myReading.LoadByKey();
						// If the key no longer exists, no delete is attempted and no error is
						// added.
						if (result.IsSuccess && !result.IsNoDataFound)
						{
							result += myReading.Delete();
						}
					}
				}
				else
					result += new Result(this, (long)AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, "Reading Grid not found in OnDeleteMeterReading().");
			}
			else
				result += new Result(this, (long)AppletResultCodes.NULLComponent, ResultSeverity.Error, "MeterReading component is null in OnDeleteMeterReading().");

			return result;
		}

		/// <summary>
		/// Add the current reading to the grid.  Perform verification on the WorkOrder number, Inspection number, and 
		/// GroupProject number to ensure they are valid.
		/// </summary>
		/// <returns></returns>
		public Result OnAddMeterReading()
		{
			Result result = Result.Success;
			IMeterReading myReading = NewComponent(m_METERREADING_Moniker, CurrentUser) as IMeterReading;
			if ( myReading != null )
			{
				GridState myGrid = GetControlValueContaining(m_READINGGRID_ControlId) as GridState;
				if (myGrid != null)
				{
					if (myGrid.AddedRows.Count > 0)
					{
						IMeterReadingCollection myReadings = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
						if (myReadings != null)
						{
							GridState.GridRow gridRow = myGrid.AddedRows[0];
							// The new reading is tied to the meter whose readings the collection
							// currently holds.
							myReading.WaterMeter.AssetKey = myReadings.WaterMeter;
							myReading.ReadingKey = Converter.CastToInt((System.Object)gridRow.Cells["gcReadingKey"].Value);
							myReading.ReadingDateTime = Convert.ToDateTime(gridRow.Cells["gcReadingDate"].Value);
							// Here the reading is cast to int, but the modify path uses
							// CastToDouble.
							myReading.Reading = Converter.CastToInt((System.Object)(gridRow.Cells["gcReading"] ?? gridRow.Cells["gcLowReading"]).Value);
							
							int workorder = Converter.CastToInt((System.Object)gridRow.Cells["gcWorkOrder"].Value);
							// An empty or non-positive cell stores 1, which elsewhere in this
							// class means "none".
							myReading.WorkOrder.WorkOrderNumber = workorder > 0 ? workorder : 1;

							int inspection = Converter.CastToInt((System.Object)gridRow.Cells["gcInspection"].Value);
							myReading.Inspection = inspection > 0 ? inspection : 1;

							int GrpProj = Converter.CastToInt((System.Object)gridRow.Cells["gcGroupProj"].Value);
							myReading.GroupProject.GroupProjectKey = GrpProj > 0 ? GrpProj : 1;

							int ServRequest = Converter.CastToInt((System.Object)gridRow.Cells["gcServRequest"].Value);
							myReading.ServiceRequest.ServiceRequestNumber = ServRequest > 0 ? ServRequest : 1;

							// Usage must be calculated before Add so the saved row has its value.
							result += CalculateWaterUsage(myReading);

							if (result.IsSuccess)
							{
								result += myReading.Add(false, false);
								if (result.IsSuccess)
								{
									// Edits are accepted only after a successful save; the
									// collection is then reloaded so the grid shows recalculated
									// usage for neighbouring readings too.
									myGrid.AcceptEdits();
									UpdateReadings();
									myGrid.Refresh(true);
								}
							}
						}
						else
						{
							result += new Result(this, (long)AppletResultCodes.NULLComponent, ResultSeverity.Error, "MeterReadingCollection component is null in OnAddMeterReading().");
						}
					}
				}
				else
					result += new Result(this, (long)AppletResultCodes.NULLComponent, ResultSeverity.Error, "Reading Grid not found in OnAddMeterReading().");
			}
			else
				result += new Result(this, (long)AppletResultCodes.NULLComponent, ResultSeverity.Error, "MeterReading component is null in OnAddMeterReading().");

			return result;
		}


		/// <summary>
		/// Modify the current reading in the grid.  Perform verification on the WorkOrder number, Inspection number, and 
		/// GroupProject number to ensure they are valid.
		/// </summary>
		/// <returns></returns>
		public Result OnModifyMeterReading()
		{
			Result result = Result.Success;
			IMeterReading myReading = NewComponent(m_METERREADING_Moniker, CurrentUser) as IMeterReading;
			if ( myReading != null )
			{
				GridState myGrid = GetControlValueContaining(m_READINGGRID_ControlId) as GridState;
				if (myGrid != null)
				{
					// Only the first updated row is processed per postback.
					if (myGrid.UpdatedRows.Count > 0)
					{
						GridState.GridRow gridRow;
						gridRow = myGrid.UpdatedRows[0];
						myReading.ReadingKey = Converter.CastToInt((System.Object)gridRow.Cells["gcReadingKey"].Value);
						// The stored reading is loaded first, so fields not shown in the grid keep
						// their stored values.
						result += myReading.LoadByKey();
						if (result.IsSuccess)
						{
							myReading.ReadingDateTime = Convert.ToDateTime(gridRow.Cells["gcReadingDate"].Value);
							myReading.Reading = Converter.CastToDouble((System.Object)(gridRow.Cells["gcReading"] ?? gridRow.Cells["gcLowReading"]).Value);

							int workorder = Converter.CastToInt((System.Object)gridRow.Cells["gcWorkOrder"].Value);
							myReading.WorkOrder.WorkOrderNumber = workorder > 0 ? workorder : 1;

							int inspection = Converter.CastToInt((System.Object)gridRow.Cells["gcInspection"].Value);
							myReading.Inspection = inspection > 0 ? inspection : 1;

							int GrpProj = Converter.CastToInt((System.Object)gridRow.Cells["gcGroupProj"].Value);
							myReading.GroupProject.GroupProjectKey = GrpProj > 0 ? GrpProj : 1;

							int ServRequest = Converter.CastToInt((System.Object)gridRow.Cells["gcServRequest"].Value);
							myReading.ServiceRequest.ServiceRequestNumber = ServRequest > 0 ? ServRequest : 1;

							result += CalculateWaterUsage(myReading);

							if (result.IsSuccess)
							{
								result += myReading.Update(false, false);
								if (result.IsSuccess)
								{
									myGrid.AcceptEdits();
									UpdateReadings();
									myGrid.Refresh(true);
								}
							}
						}
						else
						{
							result += new Result(this, (long)AppletResultCodes.FAILEDLoad, ResultSeverity.Error, "MeterReading component load failed in OnModifyMeterReading().");
						}
					}
				}
			}
			else
				result += new Result(this, (long)AppletResultCodes.NULLComponent, ResultSeverity.Error, "MeterReading component is null in OnModifyMeterReading().");

			return result;
		}

		/// <summary>
		/// calculate water usage for reading record
		/// </summary>
		/// <param name="p_objMeterReading">
		/// assigned meter reading for usage calculation
		/// </param>
		/// <returns>
		/// result of server call
		/// </returns>
		private Result CalculateWaterUsage(IMeterReading p_objMeterReading)
		{
			Result result = Result.Success;
			// Usage starts at the null default, so that value is stored if the calculation leaves
			// it unchanged.
			double dUsage = NullDefault.DoubleDefault;

			result += p_objMeterReading.CalculateLowUsage(ref dUsage);
			p_objMeterReading.Usage = dUsage;

			return result;
		}

		/// <summary>
		/// Update the collection of readings so it matches what was just modified
		/// in the database.  This ensures that the correct usage is always displayed.
		/// </summary>
		private void UpdateReadings()
		{
			IMeterReadingCollection myReadings = CompList.GetByID(m_READINGS) as IMeterReadingCollection;
			// Setting WaterMeter again to its own value before Load makes the reload use the same
			// meter key.
			myReadings.WaterMeter = myReadings.WaterMeter;
			// This assumes the collection is registered; if it is missing, this line throws.
			myReadings.Load();
		}
		#endregion

		#region Error Handling Structure

		/// <summary>
		/// AppletResultCodes - result codes used when returning errors from this applet.
		/// </summary>
		public struct AppletResultCodes
		{
			/// <summary>
			/// Codes are passed to Result as a long; the values are local to this applet.
			/// </summary>
			public const long NULLComponent = 0L;
			public const long FAILEDLoad = 1L;
			public const long NOTFOUNDControl = 2L;
			public const long FAILEDOperation = 3L;
		}
		#endregion
	}
}
