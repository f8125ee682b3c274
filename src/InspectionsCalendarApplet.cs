/*
 * Feeds asset inspections from employee schedules into a calendar. Both populator methods load the
 * schedule entries of the given employees that reference an inspection and start between midnight
 * on the range's first day and 23:59:59 on its last. When completed items are hidden, they drop
 * entries whose inspection has a completion time. The summary view gets one localized count per
 * day, and the detail view gets one item per inspection keyed "S_" plus asset type and inspection
 * number. OnZoom later splits that key to open the inspection viewer, and closing the viewer makes
 * the parent refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Welririx.Core;
using Welririx.Core.Calendar;
using Welririx.Core.Data;
using Welririx.Resources;
using Welririx.ResourcesManager.Scheduling;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	public class InspectionsCalendarApplet : ContainedVisualApplet, ICalendarPopulator
	{
		public InspectionsCalendarApplet()
		{
			
		}
		
		public Result GetSummaryCalendarItems(ISummaryCalendarItemCollection oItems, 
		                                      string[] oEmployeeIds, 
		                                      bool showCompleted, 
		                                      bool showUnassigned)
		{
			Result result = Result.Success;

			string text = "InspectionsMonthDisplay";

			// An empty employee list adds no items and returns Success.
			if(oEmployeeIds.Length > 0)
			{
				// The ids are copied into an ArrayList to serve as the value list of the Include
				// filter.
				ArrayList oIds = new ArrayList();
				foreach(string id in	oEmployeeIds)
				{
					oIds.Add(id);
				}

				IEmployeeScheduleCollection oESC = (IEmployeeScheduleCollection)NewComponent("Welririx.ResourcesManager.Scheduling.EmployeeScheduleCollection");
				if (oESC != null)
				{
					DBOperativeCollection operatives = new DBOperativeCollection();
					// The range bounds are rebuilt from year, month and day, so their time of day
					// is ignored and whole days are covered.
					operatives.Add(new IDOperativeByCommonID("ResourcesManager.Scheduling", "EmployeeSchedule.ScheduledStartDateTime", 
					                                         ComparisonOperator.GreaterThanOrEqual, 
					                                         new DateTime(oItems.BeginRange.Year, oItems.BeginRange.Month, oItems.BeginRange.Day, 0, 0,0)));
					operatives.Add(new IDOperativeByCommonID("ResourcesManager.Scheduling", "EmployeeSchedule.ScheduledStartDateTime", 
					                                         ComparisonOperator.LessThanOrEqual, 
					                                         new DateTime(oItems.EndRange.Year, oItems.EndRange.Month, oItems.EndRange.Day, 23, 59, 59)));
					operatives.Add(new IDOperativeByCommonID("ResourcesManager.Scheduling", "EmployeeSchedule.Inspection", 
					                                         ComparisonOperator.IsNotNull, 
					                                         1));
					operatives.Add(new IDOperativeByCommonID("ResourcesManager.Scheduling", "EmployeeSchedule.Employee.EmployeeID", 
															 ComparisonOperator.Include, 
					                                         oIds));
		
					result += oESC.Load(operatives);

					// Filtering runs only after a successful load. Its result replaces the load
					// result, so a failed inspection load stops item creation.
					if(result.IsSuccess && !showCompleted)
					{
							result = FilterCompleteAssetInspections(oESC);
					}


				// Walks day by day from BeginRange to EndRange and counts the schedules starting
				// on each day. Three matches give one item whose localized text is formatted with
				// "3", and empty days get none. The whole collection is rescanned for each day.
				if(result.IsSuccess && oESC.Count > 0)
				{
						//add the calendar item for each unit of time
						
						for(DateTime month = oItems.BeginRange; month <= oItems.EndRange ; month = month.AddDays(1))
						{
							int iCount = 0;
							// only create the summary calendar item for a day that has events
							 foreach (IEmployeeSchedule item in oESC)
								 {
	 								if (item.ScheduledStartDateTime.Date == month.Date)
									{	
										iCount++;
									}
								 }
							if (iCount > 0)
							{
								text = "InspectionsMonthDisplay";       
								LoadLocalString(ref text, text, iCount.ToString());
								oItems.Add(new SummaryCalendarItem(month, text));
							}
						}
					}
				}

			}

			return result;
		}

		/// <summary>
		/// For each schedule, an asset inspection is loaded by inspection number, asset type and
		/// source, and those with a non-empty completion time are collected. Removal waits until
		/// the loop ends because the collection is still being enumerated. The first failed load
		/// stops the loop, nothing is removed, and the failure is returned.
		/// </summary>
		private Result FilterCompleteAssetInspections(IEmployeeScheduleCollection oESC)
		{
			Result result = Result.Success;
			List<IEmployeeSchedule> removeList = new List<IEmployeeSchedule>();
			foreach(IEmployeeSchedule item in oESC)
			{
				IAssetInspection comp = (IAssetInspection)ServerApplication.NewComponent("Welririx.AssetManagement.AssetInspection", base.CurrentUser);
				comp.InspectionNumber = item.Inspection;
				comp.AssetType.AssetType = item.AssetType.AssetType;
				comp.Source = item.Source;

				result = comp.Load();
				if(!result.IsSuccess)
				{
					break;
				}
		
				if(!Welririx.Core.Business.Component.IsEmptyValue(comp.CompletedDateTime))
				{
					removeList.Add(item);
				}
			}
			
			if(result.IsSuccess)
			{
				foreach(IEmployeeSchedule item in removeList)
				{
					oESC.Remove(item);
				}
			}
			return result;
		}
		public Result GetDetailCalendarItems(IDetailCalendarItemCollection oItems, string[] oEmployeeIds, bool showCompleted, bool showUnassigned)
		{
			Result result = Result.Success;

			string mapType = "InspectionsDailyType";            
			string mapText = "InspectionsDailyDesc";

			if(oEmployeeIds.Length > 0)
			{
				ArrayList oIds = new ArrayList();
				foreach(string id in	oEmployeeIds)
				{
					oIds.Add(id);
				}
				IEmployeeScheduleCollection oESC = (IEmployeeScheduleCollection)NewComponent("Welririx.ResourcesManager.Scheduling.EmployeeScheduleCollection");

				if(oESC != null)
				{						
					oESC.Clear();
					DBOperativeCollection operatives = new DBOperativeCollection();
					operatives.Add(new IDOperativeByCommonID("ResourcesManager.Scheduling", "EmployeeSchedule.ScheduledStartDateTime", 
					                                         ComparisonOperator.GreaterThanOrEqual, 
					                                         new DateTime(
					                                         	oItems.BeginRange.Year, 
					                                         	oItems.BeginRange.Month, 
					                                         	oItems.BeginRange.Day, 0, 0,0)));


					operatives.Add(new IDOperativeByCommonID("ResourcesManager.Scheduling", "EmployeeSchedule.ScheduledStartDateTime", 
					                                         ComparisonOperator.LessThanOrEqual, 
					                                         new DateTime(oItems.EndRange.Year, oItems.EndRange.Month, oItems.EndRange.Day, 23, 59, 59)));

					operatives.Add(new IDOperativeByCommonID("ResourcesManager.Scheduling", "EmployeeSchedule.Inspection", 
					                                         ComparisonOperator.IsNotNull, 
					                                         1));

					operatives.Add(new IDOperativeByCommonID("ResourcesManager.Scheduling", "EmployeeSchedule.Employee.EmployeeID", 
					                                         ComparisonOperator.Include, 
					                                         oIds));
					result += oESC.Load(operatives);
					if(result.IsSuccess && !showCompleted)
					{
						result = FilterCompleteAssetInspections(oESC);
					}
		
					if(result.IsSuccess && oESC.Count > 0)
					{
						// add the calendar item for each activity.
						mapType = "InspectionsDailyType";        
						// The localized type label is loaded once and shared by every detail item.
						LoadLocalString(ref mapType, mapType);

						foreach(IEmployeeSchedule item in oESC)
						{
							IAssetInspection comp = (IAssetInspection)NewComponent("Welririx.AssetManagement.AssetInspection");
							if(comp != null)
							{
								comp.Source = item.Source;
								comp.AssetType.AssetType = item.AssetType.AssetType;
								comp.InspectionNumber = item.Inspection;
								// Each inspection is loaded by its key. A failed load or no data
								// skips that schedule, and the result is overwritten for each
								// schedule.
								result = comp.LoadByID();
		
								if(result.IsSuccess && !result.IsNoDataFound)
								{
									mapText = "InspectionsDailyDesc";
									LoadLocalString(ref mapText, mapText, comp.InspectionType, comp.AssetType.Description);
                                    											
									// With asset type 4 and inspection 120 the key is "S_4_120",
									// the form OnZoom expects.
									string comKeyID = "S_" + comp.AssetType.AssetType.ToString() + "_" + comp.InspectionNumber.ToString();
									DetailCalendarItem item2 = new DetailCalendarItem(comKeyID,
									                                                  item.Inspection.ToString(),
									                                                  item.ScheduledStartDateTime,
									                                                  item.ScheduledCompletionDateTime,
									                                                  mapType,
									                                                  item.Employee.EmployeeID,
									                                                  mapText);
									// The loaded inspection is attached to the item as its map
									// component.
									item2.MapComponents.Add(comp);
									oItems.Add(item2);
								}
							}
						}
					}
				}
			}
			// Returns Success whatever the loads reported; a failed load only means fewer items.
			return Result.Success;
		}
		
		public override Result InitView()
		{
			return Result.Success;
		}
		
		public Result OnZoom(string sKey)
		{
			Result result = Result.Success;
			// The key must split into exactly three parts. "S_4_120" gives asset type 4, used with
			// "S" to look up the viewer applet moniker, and inspection number 120, passed to that
			// applet. A key with any other part count, or an empty moniker, opens nothing.
			string[] argList = sKey.Split('_');
			if (argList.Length == 3)
			{
                string sApp = BaseClassUtil.GetAssetInspectionAppletMoniker(Converter.CastToInt(argList[1]), "S");
				if(sApp.Length > 0)
				{
					//showing the Asset Inspection Detail
					result += this.CallChildApplet(sApp
						, new EventDelegate(this.ViewerClosed), Converter.CastToInt(argList[2]), true);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Invoked when the Viewer applet has closed.  This method will call on the parent applet
		///  to refresh its calendar.
		/// </summary>
		/// <returns></returns>
		public Result ViewerClosed(params Object[] returnValues)
		{
			return CallParentDelegate("RefreshForChild");
		}
		/// <summary>
		/// Rescheduling from the calendar is accepted without changing any schedule.
		/// </summary>
		public Result OnRescheduleItem(string key, string empid, DateTime startDate, IDetailCalendarItemCollection items)
		{
			return Result.Success;
		}
		
	}
}
