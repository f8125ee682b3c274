using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.List;
using Welririx.WorkManagement;
using Welririx.AssetManagement.Water;
using Welririx.UI.Web;
using Welririx.UI.Web.Data;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Lab = Welririx.UI.Web.Controls.Label;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Readings grid applet that adds and edits through a popup child applet and deletes directly
	/// from the grid.
	/// </summary>
	public class WMTRReadingsApplet : ChildVisualApplet
	{
		#region Variable declarations

		protected int	m_AssetKey = 1;
		protected bool	m_HasEditRights = true;
		protected int m_WorkOrderNumber = 1;
		protected int m_ServiceRequestNumber = 1;

		/// <summary>
		/// The collection has its name passed into the AddComponent method.  This makes it 
		/// possible to find the object in the component list
		/// </summary>
		protected const string m_READING = "Readings";

		/// <summary>
		/// Action's types definition
		/// </summary>
		public const int m_nActionAdd = 1;
		/// <summary>
		/// Action type constants; they are not referenced in this class.
		/// </summary>
		public const int m_nActionUpd = 2;
		#endregion

		#region Database code section
		/// <summary>
		/// Migrate any values from Session to local memory objects
		/// </summary>
		/// <returns></returns>
		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();
			// The direct cast throws if "_AssetKey" is missing from state, unlike the generic
			// GetStateValue calls.
			m_AssetKey = (int)this.GetStateValue("_AssetKey");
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
			this.SaveStateValue("_AssetKey", this.m_AssetKey);
			this.SaveStateValue("_WorkOrder", m_WorkOrderNumber);
			this.SaveStateValue("_ServiceRequest", m_ServiceRequestNumber);
			this.SaveStateValue("_HasEditRights", this.m_HasEditRights);
		}
		/// <summary>
		/// Removes all session variables from Welririx Server session.  This should be called by the 
		/// calling applet in all cases of navigation, even if control is being passed on.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			// The base cleanup runs before this applet's keys are cleared, the reverse of the
			// other applet's order.
			base.CleanUpStateSettings();
			this.ClearStateValue("_AssetKey");
			this.ClearStateValue("_WorkOrder");
			this.ClearStateValue("_ServiceRequest");
			this.ClearStateValue("_HasEditRights");
		}
		#endregion

		#region Applet's method override

		/// <summary>
		/// SetDefaultValus - Set values that are going to be used within the Welririx Applet.
		/// This method is called once during the applet's Init event, and fills all
		/// Components (Components and supporting Collections) to be empty. 
		/// Future calls to SetDefaultValues do nothing.
		/// </summary>
		/// <returns>Result.Success is returned if operation suceeds.</returns>
		protected override Result SetDefaultValues()
		{
			Result res = Result.Success;
   
			try
			{
				// Any earlier base result is replaced by this one, not combined with it.
				res = base.SetDefaultValues();
 
				// Check if the CompList variable has been used somewhere else before. 
				if (this.CompList != null)
				{
					// Existing components are cleared, so "Readings" is the only entry.
					this.CompList.Clear();
				}
				
   
				//Add a new component to the CompList
				this.CompList.Add(NewComponent("Welririx.AssetManagement.Water.MeterReadingCollection", Context.CurrentUser), m_READING);
			}
			catch (Exception e)
			{
				// An exception is shown to the user, but the returned result stays as it was.
				OpenErrorBox(e);
			}
		
			return res;
		}
		#endregion

		#region InitView

		/// <summary>
		/// Initial display of the meter reading screen
		/// </summary>
		/// <param name="AssetKey"></param>
		/// <param name="HasEditRights"></param>
		/// <returns></returns>
		public Result InitView(object AssetKey, bool HasEditRights)
		{
			this.m_HasEditRights = HasEditRights;
			return InitView(AssetKey);
		}

		/// <summary>
		/// InitView - loads the readings of the asset and opens the usage details window
		/// </summary>		
		/// <param name="AssetKey">asset key</param>
		/// 
		public override Result InitView(object AssetKey)
		{
			Result res = Result.Success;

			this.m_AssetKey = Converter.CastToInt(AssetKey);

			// The direct cast throws if the entry is not a collection; a missing entry gives null
			// and is skipped.
			IMeterReadingCollection myReadings = (IMeterReadingCollection)base.CompList.GetByID(m_READING);
			if (myReadings != null)
			{
				myReadings.WaterMeter = m_AssetKey;
				res += myReadings.Load();
			}

			// Launch the popup
			res = OpenWindow(this.PagePath + "/UsageDetailsPage.aspx", 800, 586);
			SaveStateValue("_HasEditRights", this.m_HasEditRights);

			return res;
		}

		/// <summary>
		/// Embedded version: it loads the readings and swaps the plain grid page into the given
		/// placeholder.
		/// </summary>
		public Result InitViewEx(object key, string id, int AssetKey, int WOKey, int SRKey, bool HasEditRights)
		{
			Result result = Result.Success;

			m_AssetKey = AssetKey;
			m_WorkOrderNumber = WOKey;
			m_ServiceRequestNumber = SRKey;
			m_HasEditRights = HasEditRights;

			// Load the readings collection here
			IMeterReadingCollection myReadings = base.CompList.GetByID(m_READING) as IMeterReadingCollection;
			if (myReadings != null)
			{
				myReadings.WaterMeter = m_AssetKey;
				result += myReadings.Load();
			}

			result += this.SwapView(id, this.PagePath + "/MeterReadingsPage.ascx");

			return result;
		}
		#endregion
		#region InitialLoad

		/// <summary>
		/// InitialLoad - Load Grid
		/// calling: ChildVisualApplet.InitialLoad.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result res = Result.Success;	
				
			// load the meter and show the grid page that matches its unit type
			if (res.IsSuccess)
			{
				IWaterMeter myMeter;
				// This cast throws if the factory returns something that is not an IWaterMeter.
				myMeter = (IWaterMeter)ServerApplication.NewComponent("Welririx.AssetManagement.Water.WaterMeter", null, CurrentUser);
				myMeter.AssetKey = this.m_AssetKey;
				res += myMeter.LoadByKey();

				if (res.IsSuccess)
				{   
                    //DE5554: WMTR-Apps: Compound Meter Display
                    //Check for true or false condition based on type of unit.
                    if (myMeter.UnitType.Configuration.Equals(MeterRegisterConfig.MeterEnergyAccumulation |
                        MeterRegisterConfig.MeterRegUseCorrection |
                        MeterRegisterConfig.MeterReadingFilter))
                        res = SwapView("uccReadingsGrid", PagePath + "/CompoundMeterReadingsPage.ascx");
                    else
                        res = SwapView("uccReadingsGrid", PagePath + "/MeterReadingsPage.ascx");
				}
			}

			
			// The base InitialLoad runs even when the meter load failed.
			res += base.InitialLoad();
			return res;
		}
		#endregion
		#region Initialload(string id) set access

		/// <summary> 
		/// Default InitialLoad method. This method is called at every Init event,
		/// so all initialization that needs to occur each time the applet is called is
		/// done in this method.
		/// </summary>
		/// <param name="id">the InstanceID of the CBR control.</param> 
		protected override Result InitialLoad(string id)
		{
			// Found by the ID "gridReading"; if it is not found, this setup is skipped silently.
			Grid grid = (Grid)FindControl("gridReading");
			if (grid != null)
			{
				grid.AddAccessID = 47346; //"Reading_Add";
				grid.EditAccessID = 47347; //"Reading_Edit";
				grid.DeleteAccessID = 47348; //"Reading_Delete";

				// This throws if the column is not defined in the grid markup.
				grid.Columns["gcProblemCode"].HideAlways = false;
				grid.Columns["gcProblemCode"].Bind = "ProblemCode.Code";

				grid.Columns["gcAudit"].HideAlways = false;
				grid.Columns["gcAudit"].Bind = "IsAudit";

				grid.Columns["gcNoRead"].HideAlways = false;
				grid.Columns["gcNoRead"].Bind = "IsNoRead";			

				// The page is shared with the sewer and storm readings, which have none of these.
				grid.Columns["gcEstimate"].Bind = "IsEstimate";
				grid.Columns["gcCycle"].Bind = "IsCycle";
				grid.Columns["gcReadyToBill"].Bind = "IsReadyToBill";
				grid.Columns["gcFieldNotes"].Bind = "FieldNotes";

			}
			return base.InitialLoad(id);
		}
		#endregion
		#region Resultset Methods

		/// <summary>
		/// OnAddReading to fire the WMTRReadingPage to accept new updates to the reading;
		/// </summary>
		/// <returns></returns>
		public Result OnAddMeterReading()
		{
			Result result = Result.Success;
			
			// A reading key of 0 tells the child applet to create a new reading with the given
			// work order and service request.
			result = CallChildApplet("Welririx.AssetManagement.ManageWMTRReadingApplet",
				new EventDelegate(OnMeterReadingPopupClose), new object[] {this.m_AssetKey, 0, m_WorkOrderNumber, m_ServiceRequestNumber});
			return result;
		}


		/// <summary>
		/// OnEditReading opens the reading popup for the given reading.
		/// This is a call back event from the UCC CBR component
		/// </summary>
		/// <returns></returns>
		public Result OnEditMeterReading(int p_ReadingKey)
		{
			Result result = Result.Success;

			// Only the asset and reading keys are passed, so the work order and service request
			// are not prefilled.
			result = CallChildApplet("Welririx.AssetManagement.ManageWMTRReadingApplet", new EventDelegate(OnMeterReadingPopupClose), new object[]{this.m_AssetKey, p_ReadingKey});
			return result;
		}


		/// <summary>
		/// OnDeleteReading to fire the deletion of the curently 
		/// selected reading from the grid and the database. 
		/// This is a call back event from the UCC CBR component
		/// </summary>
		/// <returns></returns>
		public Result OnDeleteMeterReading()
		{
			Result result = Result.Success;
			
			IMeterReading myReading = (IMeterReading)NewComponent("Welririx.AssetManagement.Water.MeterReading", CurrentUser);
			if (myReading != null)
			{
				GridState myGrid = GetControlValue(GetDecoratedName("gridReading")) as GridState;
				if (myGrid != null)
				{
					if (myGrid.DeletedKeys.Count > 0)
					{
						// Only the first deleted key is handled.
						myReading.ReadingKey = Converter.CastToInt(myGrid.DeletedKeys[0]);
						result += myReading.LoadByKey();
						if (result.IsSuccess && !result.IsNoDataFound)
						{
							result += myReading.Delete();
						}
					}
				}
			}
			
			// A missing grid or component is not reported as an error here.
			return result;
		}


		/// <summary>
		/// OnSaveReading fires when the SAVE event is fired from the popup window.
		/// Nothing is done because the save is already performed in the popup, this applet simply
		/// has to do a reload of the readings collection to ensure the grid is updated.
		/// </summary>
		/// <param name="p_GridState"></param>
		/// <returns></returns>
		public Result OnMeterReadingPopupClose(params object[] p_GridState)
		{
			Result result = Result.Success;

			IMeterReadingCollection myReading = (IMeterReadingCollection)this.CompList.GetByID(m_READING);
			if (myReading != null)
			{
				// The readings are reloaded for the current asset so the grid shows what the popup
				// saved.
				myReading.WaterMeter = m_AssetKey;
				result += myReading.Load();
				UpdateGridStates();
			}
			return result;
		}
		#endregion

		
	}
}
