/*
 * Shows, in a 650 by 436 window, the unit maintenance schedules that match the set fields of a
 * given unit schedule and have not expired. Each shown schedule is also either due by usage or
 * scheduled no later than a given end date. InitView(key, date) saves the schedule and end date as
 * state values and opens the page. On load, the private method queries with equality and expiry
 * criteria into a second, newly created collection. It then copies the qualifying rows into the
 * collection that SetDefaultValues registered in CompList and binds the page grid to it by that
 * key.
 */
using System;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
	public class ViewMatchingSchedulesApplet: ChildVisualApplet
	{
		#region Private Members
		/// <summary>
		/// Registration key in CompList and the grid's Bind value; only this collection is shown,
		/// while the query loads into a separate one.
		/// </summary>
		private string m_UMSCollection = "UnitMaintenanceScheduleCollection";
		#endregion


		protected override string PageUrl
		{
			get
			{
				return this.PagePath + @"/ScheduledMaintenance/ViewMatchingSchedules.aspx";
			}
		}

		/// <summary>
		/// Clears both state values set by the InitView overloads so a later opening starts without
		/// them.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings ();

			ClearStateValue("UnitMaintenanceSchedule");
			ClearStateValue("ScheduledEndDate");
		}

		#region Methods 
		protected override Result SetDefaultValues()
		{
			Result result = base.SetDefaultValues();

			//UnitMaintenanceScheduleCollection
			IUnitMaintenanceScheduleCollection colUMS = (IUnitMaintenanceScheduleCollection)NewComponent("Welririx.AssetManagement.UnitMaintenanceScheduleCollection");
			// If creation fails, nothing is registered and the load skips the query.
			if(colUMS != null)
				CompList.Add(colUMS, m_UMSCollection);

			return result;
		}
		/// <summary>
		/// Opens the page that lists the matching unit maintenance schedules.
		/// </summary>
		/// <returns>Result</returns>
		public override Result InitView()
		{
			Result result = Result.Success;
	
			//open the maintenance  window for viewing...
			OpenWindow(PageUrl, 650, 436);

			return result;
		}

		/// <summary>
		/// Saves the unit maintenance schedule to match against and opens the page.
		/// </summary>
		/// <param name="key">Unit maintenance schedule to match against. </param>
		/// <returns>Result</returns>
		public override Result InitView(object key)
		{
			Result result = Result.Success;
			
			IUnitMaintenanceSchedule ums = null;
			// Any other key type saves null, which makes the load skip the query.
			if(key is IUnitMaintenanceSchedule)
			{
				ums = (IUnitMaintenanceSchedule)key;
			}
			//save the key in the State message in the case of post backing
			SaveStateValue("UnitMaintenanceSchedule", ums);
			result = this.InitView();

			return result;
		}

		/// <summary>
		/// The end date is saved first so it is in state when the load unboxes it; the delegated
		/// result replaces Success.
		/// </summary>
		public Result InitView(object key, DateTime ScheduleEndDate)
		{
			Result result = Result.Success;

			//save the key in the State message in the case of post backing
			SaveStateValue("ScheduledEndDate", ScheduleEndDate);
			result = this.InitView(key);
			return result;
		}

		protected override Result InitialLoad()
		{
			// base.InitialLoad also runs at the start of LoadUnitMaintenanceSchedules, and its
			// result here is replaced by that method's.
			Result result = base.InitialLoad();
			//based on the incoming search criteria initially load the data
			result = LoadUnitMaintenanceSchedules();
			return result;
		}
		#endregion

		#region Private Methods
		/// <summary>
		///  This will search for all asset schedules that will be matching the key
		/// </summary>
		private Result LoadUnitMaintenanceSchedules()
		{
			Result result = base.InitialLoad();
			IUnitMaintenanceScheduleCollection colUMS = (IUnitMaintenanceScheduleCollection)CompList.GetByID(m_UMSCollection);

			if(colUMS != null && GetStateValue("UnitMaintenanceSchedule") != null) 
			{
			
				DBOperativeCollection opColl = new DBOperativeCollection();
				string strSchemaName = "AssetManagement";
				string strCommonID;

				IUnitMaintenanceSchedule ums = (IUnitMaintenanceSchedule)GetStateValue("UnitMaintenanceSchedule");
				// Asset key and asset type add a criterion only when above 1, so values of 0 or 1
				// leave them unfiltered. The string fields below add one only when non-empty, and
				// the activity code is first loaded to get its definition key.
				if(ums.Asset.AssetKey > 1)
				{
					strCommonID = "UnitMaintenanceSchedule.Asset.AssetKey";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, ums.Asset.AssetKey));	
				}
				if(ums.AssetType.AssetType > 1)
				{
					strCommonID = "UnitMaintenanceSchedule.AssetType.AssetType";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, ums.AssetType.AssetType));	
				}
				if(ums.Activity.ActivityCode != "")
				{
					IActivityDefinition activityDefinition= (IActivityDefinition)NewComponent("Welririx.WorkManagement.ActivityDefinition");
					activityDefinition.ActivityCode = ums.Activity.ActivityCode;
					activityDefinition.LoadByID();

					strCommonID = "UnitMaintenanceSchedule.Activity.ActivityDefinitionKey";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, activityDefinition.ActivityDefinitionKey));
				}
				if(ums.Priority.Code != "")
				{
					strCommonID = "UnitMaintenanceSchedule.Priority.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, ums.Priority.Code));	
				}
				if(ums.AssignedTo.EmployeeID != "")
				{
					strCommonID = "UnitMaintenanceSchedule.AssignedTo.EmployeeID";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, ums.AssignedTo.EmployeeID));	
				}
				if(ums.Responsibility.Code != "")
				{
					strCommonID = "UnitMaintenanceSchedule.Responsibility.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, ums.Responsibility.Code));	
				}
				if(ums.Authorization.Code != "")
				{
					strCommonID = "UnitMaintenanceSchedule.Authorization.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, ums.Authorization.Code));	
				}
				if(ums.ScheduleGroup.Code != "")
				{
					strCommonID = "UnitMaintenanceSchedule.ScheduleGroup.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, ums.ScheduleGroup.Code));	
				}
				if(ums.MaintenanceType.Code != "")
				{
					strCommonID = "UnitMaintenanceSchedule.MaintenanceType.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, ums.MaintenanceType.Code));	
				}
				if(ums.Source.Code != "")
				{
					strCommonID = "UnitMaintenanceSchedule.Source.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, ums.Source.Code));	
				}
				if(ums.Project.Code != "")
				{
					strCommonID = "UnitMaintenanceSchedule.Project.Code";
					opColl.Add (new IDOperativeByCommonID(strSchemaName, strCommonID, ComparisonOperator.Equal, ums.Project.Code));	
				}
				
					
				// Expiry group, no expire date or one on or after the server's today, nested as
				// one operative with And and Or as its concatenators. No scheduled-date criterion
				// is added to the query; the date is tested in memory below.
				DBOperativeCollection opCollExpir = new DBOperativeCollection();

				opCollExpir.Add (new IDOperativeByCommonID(strSchemaName, "UnitMaintenanceSchedule.ExpireDate", ComparisonOperator.Is, null));
				opCollExpir.Add (new IDOperativeByCommonID(strSchemaName, "UnitMaintenanceSchedule.ExpireDate", ComparisonOperator.GreaterThanEqual, ServerApplication.GetDateToday()));

				opColl.Add (new IDOpNestCollection(opCollExpir, Concatinator.And, Concatinator.Or));

				// Unboxes the end date saved by InitView(key, date).
				DateTime endDate = (DateTime) GetStateValue("ScheduledEndDate");;

				IUnitMaintenanceScheduleCollection colUMS2 = (IUnitMaintenanceScheduleCollection)NewComponent("Welririx.AssetManagement.UnitMaintenanceScheduleCollection");
			
				if(colUMS2 != null)
				{
					result = colUMS2.Load(opColl);
					if(result.IsSuccess && !(result.IsNoDataFound))
					{
						// A schedule due by usage is kept whatever its date; otherwise it is kept
						// only if its date is set beyond NullDefault.DateTimeDefault and is no
						// later than endDate. So a schedule with the default date and no usage due
						// is dropped, and one dated exactly on endDate is kept.
						foreach (IUnitMaintenanceSchedule x in colUMS2)
						{
							if(x.IsUsageMaintenanceDue(x, x.UserInfo))
							{
								colUMS.Add(x);
							}
							else if(x.ScheduledDateTime > NullDefault.DateTimeDefault 
								&& (x.ScheduledDateTime <= endDate))
							{
								colUMS.Add(x);
							}
						}
					
						//bind the data to the page
						Grid grid = (((ViewMatchingSchedules)this.Page).woGrid);
						grid.Bind = m_UMSCollection;
					}
				}
			}
			// Returns the query's result, or base.InitialLoad's result when no query is run.
			return result;
		}
		#endregion

		#region Handle Button Events
		/// <summary>
		/// Closes the modal view with true and an empty argument array.
		/// </summary>
		public Result OnClickOK()
		{
			return this.CloseModalView(true, new object[0] {});
		}
		#endregion
	}
}
