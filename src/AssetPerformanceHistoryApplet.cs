/*
 * Shows and edits the reading history of one asset performance indicator. SetDefaultValues
 * registers the indicator component under m_PERF. InitView sets that component's key, loads it and
 * opens the history page. InitialLoad charts the readings, using a line chart for two or more
 * readings or a bar chart for one, and fills the grid, marking out-of-range rows red. The add,
 * update and delete handlers build a HistoricalPerformanceIndicator from the grid state, write it
 * inside a transaction, and then rebuild the grid state through OnLoadPerfHistGrid from the shared
 * indicator component.
 */
#region Imports

using System;
using System.Drawing;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Search;
using Welririx.Core.ServerApplication;
using Welririx.Core.Services;
using Welririx.Core.Web;
using Welririx.Data.Access;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Controls.Charts;

using Welririx.WorkManagement;
using Welririx.AssetManagement;
using Welririx.AddressQueryService;
using Welririx.AddressService;

#endregion Imports
namespace Welririx.AssetManagement
{
	public class AssetPerformanceHistoryApplet : ChildVisualApplet
	{
		#region Constants
		/// <summary>
		/// Key under which the indicator component is stored in CompList and looked up by
		/// InitialLoad, InitView and OnLoadPerfHistGrid.
		/// </summary>
		private const string		m_PERF						= "AssetPerformanceIndicator";
		/// <summary>
		/// These flags choose AddedRows or UpdatedRows in GetGridCellData, and Add or Update in
		/// DoHistPerfAddOrUpd.
		/// </summary>
		public  const int			m_nActionAdd				= 1;		// Add flag
		public  const int			m_nActionUpd				= 2;		// Update flag

        /// <summary>
        /// Foreground colour for grid rows whose value lies strictly above HighestValue or strictly
        /// below LowestValue.
        /// </summary>
        private static readonly Color OutOfRangeRowColor = Color.Red;
        /// <summary>
        /// GetGridName matches any control value key that ends with this ID, not only an exact
        /// match.
        /// </summary>
        private const string ColumnsGridID = "gPerformanceHistory";
         
		#endregion Constants
				
		///<summary> 
		/// override SetDefaultValues, this has to be done before Set_Interfaces
		///</summary>
		///<returns>SUCCESS, FAILED</returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
			try
			{
				result = base.SetDefaultValues();
				//Clear component list
				if (CompList != null) CompList.Clear();				
				// Registers a fresh indicator component for the current user; InitView later sets
				// its key and loads it.
				CompList.Add(NewComponent("Welririx.AssetManagement.AssetPerformanceIndicator", Context.CurrentUser), m_PERF);
				return result;
			}
			catch(Exception xcp)
			{
				// When an exception is caught, the method returns Success, or whatever
				// base.SetDefaultValues had returned before the failure.
				OpenErrorBox(xcp);
				return result;
			}
		}

		///<summary> 
		/// Load the initial page content according to the module
		///</summary>
        /// <returns>This could contain a warning or error</returns>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			result += base.InitialLoad();

			// If no component is registered under m_PERF, no chart or grid is built and only the
			// base result is returned.
			IAssetPerformanceIndicator aAPerfIndicator = (IAssetPerformanceIndicator)CompList.GetByID(m_PERF);
			if (aAPerfIndicator != null)
			{			
				// Chart the Performance History
                ChartControl cc = ((AssetPerformanceHistory)Page).PerfHist;

                // The query selects ReadingDate first and Value second, so the chart code reads
                // the date from column 0 and the value from column 1; the ascending order keeps
                // the points in time order.
                SqlBuilder aSQL = new SqlBuilder(CurrentUser.UsersDefaultProvider);
                aSQL.AddSelectColumn("AssetManagement", "HistoricalPerformanceIndicator.ReadingDate");
                aSQL.AddSelectColumn("AssetManagement", "HistoricalPerformanceIndicator.Value");
                aSQL.AddWhereIDOperativeByCommonID(new IDOperativeByCommonID("AssetManagement",
                    "HistoricalPerformanceIndicator.PerformanceKey", aAPerfIndicator.PerformanceKey));
                aSQL.AddOrderBy(new IDOperativeByCommonID("AssetManagement", "HistoricalPerformanceIndicator.ReadingDate",
                    OrderByDirection.Ascending));

				DataSetPager objPager;
				result = aSQL.ExecuteSql(out objPager);
				
				// Headers for chart nd grid
				string strCaption = "PerfHistoryCaption";
                // The same localized caption, filled with the indicator code's description, titles
                // either chart type.
                result += LoadLocalString(ref strCaption, "PerfHistoryCaption", new string[] { aAPerfIndicator.Code.Description });

				// Two or more readings produce a line chart and exactly one produces a bar chart;
				// with zero readings no chart is assigned.
				if (objPager.Tables[0].Rows.Count > 1)
				{
					LineChart lc = new LineChart();
					cc.Chart = lc;
					lc.Title = strCaption;
					// Three zones are bounded at 0, LowestValue and HighestValue, and only the Low
					// zone has no colour.
					lc.Zones.Add(new Chart.Zone("", 0, Color.DarkGray));
					lc.Zones.Add(new Chart.Zone("Low", aAPerfIndicator.LowestValue, Color.Empty));
					lc.Zones.Add(new Chart.Zone("High", aAPerfIndicator.HighestValue, Color.DarkGray));
					lc.XLabelFormat = LineChart.XLabelFormatType.MonthName;
					lc.Items.Add(new LineChart.LineChartItem());
					foreach (DataRow aRow in objPager.Tables[0].Rows)
					{
						DateTime verify = (DateTime)aRow[0];
						double value = Convert.ToDouble(aRow[1]);
						// Each point uses the reading date's Ticks as x and the reading as y,
						// which matches the MonthName x-label format set above.
						lc.Items[0].Points.Add(new double[] { verify.Ticks, value });
					}
				}
				else if (objPager.Tables[0].Rows.Count == 1)
				{
					BarChart bc							= new BarChart();
					cc.Chart							= bc;
					bc.Title							= strCaption;
					bc.Zones.Add(new Chart.Zone("", 0, Color.DarkGray));
					bc.Zones.Add(new Chart.Zone("Low", aAPerfIndicator.LowestValue, Color.Empty));
					bc.Zones.Add(new Chart.Zone("High", aAPerfIndicator.HighestValue, Color.DarkGray));
					BarChart.BarChartItem item			= new BarChart.BarChartItem();
					// The single bar holds the value of the only reading.
					item.Values.Add(Convert.ToDouble(objPager.Tables[0].Rows[0][1]));
					bc.Items.Add(item);
					// Month labels start from the month and year of that one reading and use the
					// system culture.
					bc.SetMonthXLabels(
						((DateTime)objPager.Tables[0].Rows[0][0]).Month, 
						((DateTime)objPager.Tables[0].Rows[0][0]).Year, 
						1, 
						12, 
						ServerApplication.SysConfig.Culture);
				}
				// grid for updates
				string strCode;
				Object oRow;
				// When the key is greater than 1, the hidden PerformanceKey column gets the
				// indicator's key as its default, so new rows carry it and DoHistPerfAddOrUpd can
				// read it back through that bind.
				if (aAPerfIndicator.PerformanceKey > 1)
				{
					//Grid grabbed from control, settting attribute of AssetPerformanceIndicator key that was hidden in the aspx.
					oRow = FindControl(ColumnsGridID);
					if (oRow is Grid)
					{
						foreach (GridColumn col in ((Grid)oRow).Columns)
						{
							if (col.Bind == "PerformanceKey.PerformanceKey")
							{
								// Only the first column with this bind is set.
								col.DefaultValue = aAPerfIndicator.PerformanceKey.ToString();
								break;
							}
						}
					}
				}
				GroupBox grpbox = (GroupBox)FindControl("gbPerfHist");
				if (grpbox != null)
				{
					strCaption = "GroupBoxTitle";
					result += LoadLocalString(ref strCaption, "GroupBoxTitle", new string[] { aAPerfIndicator.Code.Description });
					grpbox.GroupBoxTitle = strCaption;
				}
				Grid aGrid = (Grid)FindControl(ColumnsGridID);
				if (aGrid != null)
				{
					// Grid rows come from the component's history collection, not from the chart
					// query, and each row is keyed by PerformanceHistoryKey, the key OnPerfHistDel
					// later reads from DeletedKeys.
					foreach (IHistoricalPerformanceIndicator aHPerfIndicator in aAPerfIndicator.HistoricalPerformanceIndicator)
					{
						strCode = "";
						strCode = aGrid.AddRow(aHPerfIndicator.PerformanceHistoryKey);
						// If AddRow returns a null or empty row code, that history record gets no
						// cells.
						if (strCode != null && strCode.Length > 0)
						{
							result += aGrid.SetCellData(strCode, "gcPerfKey", aHPerfIndicator.PerformanceKey.PerformanceKey);
							result += aGrid.SetCellData(strCode, "gcReadDate", aHPerfIndicator.ReadingDate);
							result += aGrid.SetCellData(strCode, "gcValue", aHPerfIndicator.Value);
 							result += aGrid.SetCellData(strCode, "gcWorkOrder", aHPerfIndicator.WorkOrder.WorkOrderNumber);
							result += aGrid.SetCellData(strCode, "gcPerfHistKey", aHPerfIndicator.PerformanceHistoryKey);
							
							// The bounds are exclusive: with Low 10 and High 50, a value of 50
							// keeps the default colour and a value of 51 is shown red.
							if (aHPerfIndicator.Value > aAPerfIndicator.HighestValue || 
							    aHPerfIndicator.Value < aAPerfIndicator.LowestValue)
                            {
                                aGrid.SetRowForeground(strCode, OutOfRangeRowColor);
                            }    
						}
					}
				}
			}
			return result;
		}


		/// <summary> 
		/// Entry point to applet.
		/// </summary>
		///<param name="PerformanceKey">object containing the performance key</param>
		public override Result InitView(object PerformanceKey)
		{
			Result result = Result.Success;
			// The key saved here is removed again in CleanUpStateSettings.
			SaveStateValue("PerformanceKey", PerformanceKey);
			
			//Load Applet Data
			IAssetPerformanceIndicator aAPerfIndicator = (IAssetPerformanceIndicator)CompList.GetByID(m_PERF);
			if (aAPerfIndicator != null)
			{
				// The key is parsed from its string form, so both an int and a numeric string are
				// accepted.
				aAPerfIndicator.PerformanceKey = int.Parse(PerformanceKey.ToString());
				result = aAPerfIndicator.LoadByKey();
			}
			// Opens AssetPerformanceHistory.aspx in a window 650 by 636.
			result = OpenWindow(PagePath + @"/AssetPerformanceHistory.aspx", 650, 636);
			return result;
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
            ClearStateValue("PerformanceKey");
		}

		public Result OnPerfHistAdd()
		{
			Result result = Result.Success;
			// The add and update handlers differ only in the flag they pass on.
			result = DoHistPerfAddOrUpd(m_nActionAdd);
			return result;
		}
		
		public Result OnPerfHistUpd()
		{
			Result result = Result.Success;
			result = DoHistPerfAddOrUpd(m_nActionUpd);
			return result;
		}
		
		public Result OnPerfHistDel()
		{
			Result result = Result.Success;
			IHistoricalPerformanceIndicator aHPerfIndicator = 
				(IHistoricalPerformanceIndicator)NewComponent("Welririx.AssetManagement.HistoricalPerformanceIndicator");
			if (aHPerfIndicator != null)
			{
				GridState gState = (GridState)GetControlValue(ColumnsGridID);
				// Only the first deleted key is handled, and only if it is an int; otherwise
				// nothing is deleted but the grid is still reloaded.
				if ((gState != null) && (gState.DeletedKeys != null) && (gState.DeletedKeys[0] is int))
				{
					int aPerfHistoryKey = (int)gState.DeletedKeys[0];
					aHPerfIndicator.PerformanceHistoryKey = aPerfHistoryKey;
					result = aHPerfIndicator.LoadByKey();
					if (result.IsSuccess)
					{
						// Delete runs in its own transaction and is committed only if Delete
						// succeeds; otherwise it is rolled back.
						result = aHPerfIndicator.BeginTransaction();
						if (result.IsSuccess)
						{
							result = aHPerfIndicator.Delete();
							if (result.IsSuccess)
							{
								aHPerfIndicator.CommitTransaction();
							}
							else
							{
								aHPerfIndicator.RollBackTransaction();
							}
						}
					}
				}
			}
			// The grid is reloaded whether or not a delete ran, and the reload's result is what
			// this method returns.
			result = OnLoadPerfHistGrid();
			return result;
		}
		

		/// <summary>
		/// Inserts a new record, or updates the existing record with the values from the grid.
		/// </summary>
		/// <returns>Success or Failed</returns>
		public Result DoHistPerfAddOrUpd(int AddOrUpd)
		{
			Result result = Result.Success;

			IHistoricalPerformanceIndicator aHPerfIndicator = 
				(IHistoricalPerformanceIndicator)NewComponent("Welririx.AssetManagement.HistoricalPerformanceIndicator");
			if (aHPerfIndicator != null)
			{
				// For an update, the stored record is first loaded by the key in the single
				// updated row, and then its fields are overwritten from that row's cells.
				if (AddOrUpd == m_nActionUpd)
				{
					aHPerfIndicator.PerformanceHistoryKey = (int)GetGridCellData("PerformanceHistoryKey", AddOrUpd);
					result = aHPerfIndicator.LoadByKey();
				}
				// Each field is read from the one added or updated row by matching the column
				// bind, and is cast to int, DateTime or double.
				aHPerfIndicator.PerformanceKey.PerformanceKey = (int)GetGridCellData("PerformanceKey.PerformanceKey", 
					AddOrUpd);
				aHPerfIndicator.ReadingDate = (DateTime)GetGridCellData("ReadingDate", AddOrUpd);
				aHPerfIndicator.Value = (double)GetGridCellData("Value", AddOrUpd);
 				aHPerfIndicator.WorkOrder.WorkOrderNumber = (int)GetGridCellData("WorkOrder.WorkOrderNumber", 
 					AddOrUpd);

				// Add or Update runs inside a transaction; the commit or rollback result is
				// combined with the operation's result.
				result = aHPerfIndicator.BeginTransaction();
				if (result.IsSuccess)
				{
					if (AddOrUpd == m_nActionAdd)
					{
						result = aHPerfIndicator.Add();
					}
					else
					{
						result = aHPerfIndicator.Update();
					}
					if (result.IsSuccess)
					{
						result += aHPerfIndicator.CommitTransaction();
					}
					else
					{
						result += aHPerfIndicator.RollBackTransaction();
					}
				}
				// The grid state is rebuilt after the save, whatever the transaction's outcome.
				result += OnLoadPerfHistGrid();
			}
			return result;
		}

		/// <summary>
		/// Reloads the performance history grid from the indicator's history records.
		/// </summary>
		/// <returns>Success or Failed</returns>
		private Result OnLoadPerfHistGrid()
		{
			Result result = Result.Success;

			IAssetPerformanceIndicator aAPerfIndicator = (IAssetPerformanceIndicator)CompList.GetByID(m_PERF);
			if (aAPerfIndicator != null)
			{
				// The indicator is reloaded from storage so that its history collection includes
				// the change just saved.
				result = aAPerfIndicator.LoadByKey();
				GridState gState = (GridState)GetControlValue(ColumnsGridID);
				if (gState != null)
				{
					// Existing grid state rows are cleared before rebuilding, so deleted records
					// disappear and no rows are duplicated.
					gState.ClearData();
					string aRowKey;
					foreach (IHistoricalPerformanceIndicator aHPerfIndicator in aAPerfIndicator.HistoricalPerformanceIndicator)
					{
						aRowKey="";
						aRowKey = gState.AddRow(aHPerfIndicator.PerformanceHistoryKey);
						if (aRowKey != null && aRowKey.Length > 0)
						{
							result = gState.SetCellData(aRowKey, "gcPerfKey", aHPerfIndicator.PerformanceKey.PerformanceKey);
							result = gState.SetCellData(aRowKey, "gcReadDate", aHPerfIndicator.ReadingDate);
							result = gState.SetCellData(aRowKey, "gcValue", aHPerfIndicator.Value);
							result = gState.SetCellData(aRowKey, "gcPerfHistKey", aHPerfIndicator.PerformanceHistoryKey);
              				result = gState.SetCellData(aRowKey, "gcWorkOrder", aHPerfIndicator.WorkOrder.WorkOrderNumber);

							// Uses the same exclusive bound rule as InitialLoad.
							if (aHPerfIndicator.Value > aAPerfIndicator.HighestValue || 
								aHPerfIndicator.Value < aAPerfIndicator.LowestValue)
                            {
                                gState.SetRowForeground(aRowKey, OutOfRangeRowColor);
                            }
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Finds the grid's state by name suffix and picks AddedRows for the add flag or
		/// UpdatedRows for any other flag. Returns the value of the first cell whose column Bind
		/// equals sBind exactly, or an empty string when the grid is missing, the row count is not
		/// one, or no bind matches.
		/// </summary>
		public object GetGridCellData(string sBind, int nActionFlag)
		{
			object oReturn = "";
			string aCtrlName = "";
			
			aCtrlName = GetGridName((string)ColumnsGridID);
			if (aCtrlName.Length > 0)
			{
				GridState gState = GetControlValue(aCtrlName) as GridState;
				if (gState != null)
				{
					GridState.GridRowCollection gRows=null;
					if (nActionFlag == m_nActionAdd)
					{
						gRows = gState.AddedRows;
					}
					else
					{
						gRows = gState.UpdatedRows;
					}
					// Exactly one changed row is required; for example, two added rows make the
					// method return an empty string.
					if (gRows.Count == 1)
					{
						foreach (GridState.GridCell gCell in gRows[0].Cells)
						{
							if (gCell.Column.ID != null && gCell.Column.Bind.CompareTo(sBind) == 0)
							{
								oReturn = gCell.Value;
								break;
							}
						}
					}
				}
			}
			return oReturn;
		}

		/// <summary>
		/// Returns the first ControlValues key ending with sName, so a prefixed key such as
		/// "x_gPerformanceHistory" matches. Returns an empty string if no key matches, and with
		/// several matches the enumeration order decides.
		/// </summary>
		private string GetGridName(string sName)
		{
			string aKey = "";
			string aCtrlId = "";
			IDictionaryEnumerator dictEnumerator = VContext.ControlValues.GetEnumerator();
			if (dictEnumerator != null)
			{
				while (dictEnumerator.MoveNext())
				{
					aCtrlId = dictEnumerator.Key.ToString();
					if (aCtrlId.EndsWith(sName))
					{
						aKey = aCtrlId;
						break;
					}
				}
			}
			return aKey;
		}
    }
}
