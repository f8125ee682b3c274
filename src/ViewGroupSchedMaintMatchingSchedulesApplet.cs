/*
 * Shows, in a 600 by 436 window, the group scheduled maintenance records that match the non-empty
 * fields of a given group schedule, have not expired and are scheduled no later than a given end
 * date. InitView(key, date) saves the schedule and end date as state values and opens the page, so
 * they are still there when the page loads. On load, the private method reads them, builds the
 * criteria, loads the collection that SetDefaultValues registered in CompList and binds the page
 * grid to it by the same key. OnClickOK closes the modal view, and CleanUpStateSettings removes
 * both saved values.
 */
using System;
using Welririx.UI.Web;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
	public class ViewGroupSchedMaintMatchingSchedulesApplet: ChildVisualApplet
	{
		#region Private Members
		/// <summary>
		/// Key that registers the collection in CompList and that the grid's Bind later uses to
		/// find it, so both uses must stay the same string.
		/// </summary>
		private string m_GSMCollection = "GroupScheduledMaintenanceCollection";
		#endregion


		protected override string PageUrl
		{
			get
			{
				return base.PagePath + @"/ScheduledMaintenance/ViewGroupSchedMaintMatchingSchedules.aspx";
			}
		}

		/// <summary>
		/// Clears the two state values written by the InitView overloads, so a later opening of
		/// this applet cannot pick up a stale schedule or end date.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings ();

			ClearStateValue("SV_GRPMAINTSCHED");
			ClearStateValue("ScheduledEndDate");
		}

		#region Methods 
		protected override Result SetDefaultValues()
		{
			Result result = base.SetDefaultValues();

			//GroupScheduledMaintenanceCollection
			IGroupScheduledMaintenanceCollection colGSM = (IGroupScheduledMaintenanceCollection)NewComponent("Welririx.AssetManagement.GroupScheduledMaintenanceCollection");
			// If the component cannot be created, nothing is registered, and the load later finds
			// no collection and skips the query.
			if(colGSM != null)
				CompList.Add(colGSM, m_GSMCollection);

			return result;
		}
		/// <summary>
		/// Opens the page that lists the matching group schedules.
		/// </summary>
		/// <returns>Result</returns>
		public Result InitView()
		{
			Result result = Result.Success;
	
			//open the maintenance  window for viewing...
			OpenWindow(this.PageUrl, 600, 436);

			return result;
		}

		/// <summary>
		/// Saves the group scheduled maintenance to match against and opens the page.
		/// </summary>
		/// <param name="key">Group scheduled maintenance to match against. </param>
		/// <returns>Result</returns>
		public override Result InitView(object key)
		{
			Result result = Result.Success;
			
			IGroupScheduledMaintenance gsm = null;
			// A key of any other type saves null, and the load then skips the query and returns
			// the base load's result.
			if(key is IGroupScheduledMaintenance)
			{
				gsm = (IGroupScheduledMaintenance)key;
			}
			//save the key in the State message in the case of post backing
			SaveStateValue("SV_GRPMAINTSCHED", gsm);
			result = this.InitView();

			return result;
		}

		/// <summary>
		/// The end date is saved before delegating, so it is in state when the page loads; the load
		/// needs it because it unboxes this value.
		/// </summary>
		public Result InitView(object key, DateTime scheduledEndDate)
		{
			Result result = Result.Success;

			//save the key in the State message in the case of post backing
			SaveStateValue("ScheduledEndDate", scheduledEndDate);
			// Combines the delegated result with Success through the Result type's + operator.
			result += this.InitView(key);
			return result;
		}

		/// <summary>
		/// The private method runs base.InitialLoad itself, so this override does not call it
		/// directly.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			//based on the incoming search criteria initially load the data
			result = LoadGroupMaintenanceSchedules();
			return result;
		}
		#endregion

		#region Private Methods
		/// <summary>
		///  This will search for all asset group schedules that will be matching the key
		/// </summary>
		private Result LoadGroupMaintenanceSchedules()
		{
			Result result = base.InitialLoad();
			IGroupScheduledMaintenanceCollection colGSM = (IGroupScheduledMaintenanceCollection)CompList.GetByID(m_GSMCollection);

			if(colGSM != null && GetStateValue("SV_GRPMAINTSCHED") != null) 
			{
			
				DBOperativeCollection opColl = new DBOperativeCollection();
				string strSchemaName = "AssetManagement";
				string strCommonID;

				IGroupScheduledMaintenance gsm = (IGroupScheduledMaintenance)GetStateValue("SV_GRPMAINTSCHED");
				// Each field with a non-empty value adds an Equal criterion, and an empty field
				// leaves that column unfiltered, so a schedule with every field empty matches on
				// expiry and date alone. The asset group and activity are first loaded by their
				// IDs to get the keys that the criteria compare.
				if(gsm.AssetGroup.AssetGroupID != "")
				{
					IAssetGroup assetGroup = (IAssetGroup)NewComponent("Welririx.AssetManagement.AssetGroup");
					assetGroup.AssetGroupID = gsm.AssetGroup.AssetGroupID;
					assetGroup.LoadByID();

					strCommonID = "GroupScheduledMaintenance.AssetGroup.GroupKey";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, assetGroup.GroupKey));	
				}
				if(gsm.Activity.ActivityCode != "")
				{
					IActivityDefinition activityDefinition= (IActivityDefinition)NewComponent("Welririx.WorkManagement.ActivityDefinition");
					activityDefinition.ActivityCode = gsm.Activity.ActivityCode;
					activityDefinition.LoadByID();

					strCommonID = "GroupScheduledMaintenance.Activity.ActivityDefinitionKey";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, activityDefinition.ActivityDefinitionKey));
				}
				if(gsm.Priority.Code != "")
				{
					strCommonID = "GroupScheduledMaintenance.Priority.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, gsm.Priority.Code));	
				}
				if(gsm.AssignedTo.EmployeeID != "")
				{
					strCommonID = "GroupScheduledMaintenance.AssignedTo.EmployeeID";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, gsm.AssignedTo.EmployeeID));	
				}
				if(gsm.Responsibility.Code != "")
				{
					strCommonID = "GroupScheduledMaintenance.Responsibility.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, gsm.Responsibility.Code));	
				}
				if(gsm.Authorization.Code != "")
				{
					strCommonID = "GroupScheduledMaintenance.Authorization.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, gsm.Authorization.Code));	
				}
				if(gsm.ScheduleGroup.Code != "")
				{
					strCommonID = "GroupScheduledMaintenance.ScheduleGroup.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, gsm.ScheduleGroup.Code));	
				}
				if(gsm.MaintenanceType.Code!= "")
				{
					strCommonID = "GroupScheduledMaintenance.MaintenanceType.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, gsm.MaintenanceType.Code));	
				}
				if(gsm.Source.Code != "")
				{
					strCommonID = "GroupScheduledMaintenance.Source.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, gsm.Source.Code));	
				}
				if(gsm.Project.Code != "")
				{
					strCommonID = "GroupScheduledMaintenance.Project.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, gsm.Project.Code));	
				}
				
					
				// Inner group of the two expiry tests, no expire date or an expire date on or
				// after the server's today, nested as one operative with And and Or as its
				// concatenators.
				DBOperativeCollection opCollExpir = new DBOperativeCollection();

				opCollExpir.Add (new IDOperativeByCommonID(strSchemaName, "GroupScheduledMaintenance.ExpireDate", ComparisonOperator.Is, null));
				opCollExpir.Add (new IDOperativeByCommonID(strSchemaName, "GroupScheduledMaintenance.ExpireDate", ComparisonOperator.GreaterThanEqual, ServerApplication.GetDateToday()));

				opColl.Add (new IDOpNestCollection(opCollExpir, Concatinator.And, Concatinator.Or));

				// Unboxes the end date saved by InitView(key, date); it bounds ScheduledDateTime
				// from above, inclusive.
				DateTime endDate = (DateTime) GetStateValue("ScheduledEndDate");;
				strCommonID = "GroupScheduledMaintenance.ScheduledDateTime";
				opColl.Add(new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.LessThanEqual, endDate));
					
				// The load's result replaces the base load's result.
				result = colGSM.Load(opColl);
				if(result.IsSuccess && !(result.IsNoDataFound))
				{
					//bind the data to the page
					Grid grid = (((ViewGroupSchedMaintMatchingSchedules)this.Page).woGrid);
					grid.Bind = m_GSMCollection;
				}
			}
			return result;
		}
		#endregion

		#region Handle Button Events
		/// <summary>
		/// Closes the modal view, passing true and an empty argument array.
		/// </summary>
		public Result OnClickOK()
		{
			return this.CloseModalView(true, new object[0] {});
		}
		#endregion
	}
}
