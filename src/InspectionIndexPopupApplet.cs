/*
 * Drives a popup lookup window that lists inspection indexes for one asset type and hands the
 * chosen index name back to its caller. InitView opens the page and records the asset type, which
 * survives between browser calls through the save, retrieve and clean-up state overrides. On
 * initial load, PerformSearch loads matching indexes into a two-column table and passes it to the
 * results grid. DefaultSelectRule then closes the view, passing the first selected row's index
 * name.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Collections;
using Welririx.Core.Data;
using Welririx.Core.Module;
using Welririx.Core.Module.Data;
using Welririx.Core.UI;
using Welririx.Security.Authentication;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.WebPageControllers;

namespace Welririx.AssetManagement
{
	public class InspectionIndexPopupApplet : Welririx.UI.Web.ChildVisualApplet
	{
		/// <summary>
		/// Asset type used as the equality filter in PerformSearch; it is persisted under the state
		/// key "m_iAssetType".
		/// </summary>
		private int m_iAssetType; 
		protected override string PageUrl
		{
			get { return PagePath + "/LOSCalculator/InspectionIndexLookup.aspx"; }
		}
		#region State Setting Control methods
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			ClearStateValue ("m_iAssetType");
		}
		/* 
		* Saves the values of any variables that need to be retained between browser calls.
		* This method needs to be called before any Web method of this class returns a value.
		*/
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
			SaveStateValue ("m_iAssetType", m_iAssetType); 
		}
		/* 
		* Restore any previously saved variables.
		* This method should be called at the begining of any web method that relies on past values of variables.
		*/
		protected override Result RetrieveStateSettings()
		{
			Result result = Result.Success;
			result += base.RetrieveStateSettings();
			// The cast expects the value stored by SaveStateSettings under the same key.
			m_iAssetType = (int)GetStateValue("m_iAssetType");
			return result;
		}
		#endregion

		/// <summary>
		/// InitView - opens the lookup window for the given asset type
		/// </summary>
		public Result InitView(int iAssetType)
		{
			Result result = Result.Success; 

			result += OpenWindow(PageUrl, 525, 461);

			m_iAssetType = iAssetType; 
			return result; 
		}

		protected override Result InitialLoad()
		{
			Result result = Result.Success;

			result += PerformSearch();
			result += base.InitialLoad();

			return result; 
		}

		public Result PerformSearch()
		{
			Result result = Result.Success; 

			string strIndexName = (string) GetControlValueContaining("ebIndexName"); 
			System.Data.DataTable dt = new System.Data.DataTable(); 
			dt.Columns.Add("gcIndexName", typeof(string));
			dt.Columns.Add("gcDesc", typeof(string));
			IAssetInspectionIndexCollection col = (IAssetInspectionIndexCollection) NewComponent("Welririx.AssetManagement.AssetInspectionIndexCollection");
			if (col != null)
			{
				DBOperativeCollection colWhere = new DBOperativeCollection();
				colWhere.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionIndex.AssetType.AssetType", ComparisonOperator.EqualTo, m_iAssetType));
				// The name filter is added only when text was entered, so an empty or missing box
				// lists every index of the asset type.
				if (strIndexName != null && strIndexName.Length > 0)
				{
					colWhere.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionIndex.InspectionIndex", ComparisonOperator.Like, strIndexName));
				}
				result += col.Load(colWhere);
				// If loading fails, the table stays empty but is still given to the grid below.
				if (result.IsSuccess)
				{
					foreach (IAssetInspectionIndex i in col)
					{
						dt.Rows.Add(new object []{i.InspectionIndex, i.IndexDescription});
					}
				}
			}

			// Uses the grid state from the page when present, otherwise the grid control's own
			// state.
			GridState state = (GridState)GetControlValueContaining("gdResults");
			if (state != null)
			{
				result += state.AddData(dt);
			}
			else
			{
				Grid grid = (Grid)FindControl("gdResults");
				if (grid != null)
					result += grid.State.AddData(dt);
			}
			return result; 
		}

		public override Result DefaultSelectRule()
		{
			Result result = Result.Success;

			GridState state = (GridState) GetControlValueContaining("gdResults");
			// Only the first selected row is used; with no selection the view stays open and
			// Success is returned.
			if (state != null && state.SelectedRows.Count > 0)
			{
				// Reads the "gcIndexName" column that PerformSearch fills from InspectionIndex.
				string strIndexName = state.SelectedRows[0].Cells["gcIndexName"].Value.ToString();
				result += CloseView(true, strIndexName);
			}
			return result; 
		}
	}
}
