/*
 * Turns a collection of sample-unit components into a two-column DataTable of unit number and
 * description. It passes that table and the sample-unit search control path to the search base
 * class as its data source. PerformSearch adds no query, so that table is all the grid shows.
 */
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Search;

namespace Welririx.AssetManagement
{
	public class AssetSampleUnitSearchApplet : SearchApplet
	{
		protected override string PageUrl
		{
			get
			{
				return base.PagePath + "/../AssetManagementApplet/Inspections/AssetSampleUnitSearch.ascx";
			}
		}

		public Result InitView(IComponentCollection oSampleUnits)
		{
			Result result = Result.Success;

			DataTable dataSource = new DataTable();

			// The table-building result replaces the initial Success, and the base InitView
			// outcome is then added to it.
			result = CreateSampleUnitDataTable(oSampleUnits, out dataSource);

			result += base.InitView(true, true, base.PagePath + "/../AssetManagementApplet/Inspections/AssetSampleUnitSearch.ascx", dataSource);
			
			return result;
		}

		private Result CreateSampleUnitDataTable(IComponentCollection oUnits, out DataTable dt)
		{
			Result result = Result.Success;

			dt = new DataTable();
			dt.Columns.Add("SampleUnitNumber", typeof(string));
			dt.Columns.Add("SampleDescription", typeof(string));

			dt.Columns[0].Caption = "SampleUnitNumber";
			dt.Columns[1].Caption = "SampleDescription";

			// Values are given in the same order the columns were added, unit number first and
			// description second.
			foreach (IComponent unit in oUnits)
			{
				// Set values into the corresponding columns of the row 
				dt.Rows.Add(new object[]{
				                        	unit.GetProperty("SampleUnitNumber").ToString(),
				                        	unit.GetProperty("SampleDescription").ToString(),
				                        });
			}

			return result;
		}

		public override Result PerformSearch()
		{
			return Result.Success;
		}
		
	}
}
