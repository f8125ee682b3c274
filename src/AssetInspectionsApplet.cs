using System;
using System.Data;
using System.Web;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Description: Custom asset inspection search applet...
	/// </summary>
	public class AssetInspectionsApplet : Welririx.Search.SearchApplet
	{
		#region Variable Declaration Section
		protected int			m_AssetKey = 1;
		protected int			m_AssetTypeCode = 1;
		protected int			m_Inspection = 1;
		protected bool			m_UseAsPopup;
		#endregion

		/// <summary>
		/// Retrieves custom states
		/// </summary>
		/// <returns>A result object.</returns>
		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();

			// Asset key and type code are unboxed with a hard cast, so state must already hold
			// ints for them or the cast throws.
			m_AssetKey = (int) base.GetStateValue("_AssetKey");
			m_AssetTypeCode = (int) base.GetStateValue("_AssetTypeCode");
			m_UseAsPopup = base.GetStateValue<bool>("_UseAsPopup");
			m_Inspection = base.GetStateValue<int>("_Inspection");

			return result;
		}

		/// <summary>
		/// Saves custom states
		/// </summary>
		/// <param name="final">A value indicating the method call type.</param>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

			// Every key saved here must also be cleared in CleanUpStateSettings and read back in
			// RetrieveStateSettings.
			SaveStateValue("_AssetKey", m_AssetKey);
			SaveStateValue("_AssetTypeCode", m_AssetTypeCode);
			SaveStateValue("_UseAsPopup", m_UseAsPopup);
			SaveStateValue("_Inspection", m_Inspection);
		}

		/// <summary>
		/// Cleanup custom states
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			ClearStateValue("_AssetKey");
			ClearStateValue("_AssetTypeCode");
			ClearStateValue("_UseAsPopup");
			ClearStateValue("_Inspection");
		}

		/// <summary>
		/// Sets custom defaults.
		/// </summary>
		/// <returns>A result object.</returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;

			try
			{
				result = base.SetDefaultValues();

				if (this.CompList != null)
				{
					// The component list is cleared so a new search does not show components from
					// an earlier one.
					this.CompList.Clear();
				}
			}
			catch (Exception e)
			{
				OpenErrorBox(e);
			}
			
			return result;
		}


		/// <summary>
		/// Start the Asset Inspection View
		/// </summary>
		/// <param name="AssetKey"></param>
		/// <param name="AssetType"></param>
		/// <returns></returns>
		public Result InitView(object AssetKey, object AssetType)
		{
			Result result = Result.Success;

			// The key and type code are stored before the window opens, so the page loads with
			// them.
			m_AssetKey = Converter.CastToInt(AssetKey);
			m_AssetTypeCode = Converter.CastToInt(AssetType);

			if (m_UseAsPopup)
			{
			// Picker mode opens a modal window, which the selection later closes through
			// CloseModalView; otherwise a normal window is opened.
			result = OpenModalWindow(this.PagePath + "/AssetInspectionsPage.aspx", 800, 586, this.LoadLocalString("LookupInspection"));
			}
			else
			{
				result = OpenWindow(this.PagePath + "/AssetInspectionsPage.aspx", 800, 586);
			}

			return result;
		}

		/// <summary>
		/// Start the Asset Inspection View
		/// </summary>
		/// <param name="AssetKey"></param>
		/// <param name="AssetType"></param>
		/// <returns></returns>
		public Result InitView(object AssetKey, object AssetType, int Inspection, bool UseAsPopup)
		{
			Result result = Result.Success;

			// The popup flag and inspection number must be set before calling the two-argument
			// overload, since that overload reads m_UseAsPopup.
			m_UseAsPopup = UseAsPopup;
			m_Inspection = Inspection;
			result = InitView(AssetKey, AssetType);

			return result;
		}

		/// <summary>
		/// Adds a close button, if this is used as a picker.
		/// </summary>
		/// <returns>A result object.</returns>
		protected override Result InitialLoad() 
		{
			Result result = Result.Success;

			if (m_UseAsPopup)
			{
				Grid grdSearchGrid = this.FindControl<Grid>("gdSearch");
				if (grdSearchGrid != null)
				{
					// In picker mode a double-click selects a row, and the zoom on the inspection
					// key column is removed so a click cannot open the inspection instead.
					grdSearchGrid.OnDoubleClickRuleId = "OnSelect";

					foreach(GridColumn gridColumn in grdSearchGrid.Columns)
					{
						if (string.CompareOrdinal(gridColumn.ZoomColumn, "gcInspectionKey") == 0)
						{
							gridColumn.ZoomRule = "";
						}
					}
				}

				NavigationBar navbar = (NavigationBar) this.GetByID("NavigationBar1");

				if (navbar != null)
				{
					// Close button
					Button btnClose = new Button();
					btnClose.PredefinedType = Button.PredefinedButtons.Close;
					btnClose.ClickRuleId = "OnSelect";

					// The close button goes at position 0, so it is first on the bar, and it runs
					// the same rule as a double-click.
					navbar.Items.AddButtonAt(0, btnClose);
				}

				// Set Inspection Number
				if (m_Inspection > 1)
				{
					EditBox ebInspectionKey = this.FindControl<EditBox>("ebInspectionKey");
					if (ebInspectionKey != null)
						ebInspectionKey.Value = m_Inspection;
				}
			}

			return base.InitialLoad();
		}


		#region Inspection Type Lookup

		/// <summary>
		/// Opens the inspection type lookup popup.
		/// </summary>
		/// <returns>A result object.</returns>
		public Result OnInspectionTypePopupOpen()
		{
			Result result = Result.Success;

			string agencyMoniker = BaseClassUtil.GetAssetInspectionTypeTableMoniker(this.m_AssetTypeCode, "S");

			// The last dot-separated part of the moniker names the business object, so "X.Y.Z"
			// sorts on "Z.InspectionType".
			if (agencyMoniker != null && agencyMoniker.CompareTo("") != 0)
			{
				int index = agencyMoniker.LastIndexOf(".");
				index += 1;
				string cbSorter = agencyMoniker.Substring(index); //get last field of moniker
				cbSorter += ".InspectionType";
				
				result += base.SystemPopupSearch(agencyMoniker, cbSorter);
			}
			else
			{
				// Without a moniker for this asset type no lookup opens and NoDataFound is
				// returned.
				result = Result.NoDataFound;
			}

			return result;

		}		//	End Method OnInspectionTypePopupOpen
		#endregion

		#region OnSearch
		/// <summary>
		/// Method called when Search button is pressed.
		/// </summary>
		/// <param name="val">Array of event parameters.</param>
		/// <returns>Returns a value indicating success/failure of the operation.</returns>
		public Result OnInspectionSearch(params object[] val)
		{
			Result result = Result.Success;

			// Get InspectionKey
			int nInspectionKey = (int)this.GetControlValueContaining("ebInspectionKey");

			// Get Date range
			SearchRange fromDateRange = (SearchRange) this.GetControlValueContaining("srInspectionCompletedDate");
			string strInspectionDate1 = ((System.Web.UI.WebControls.TextBox)fromDateRange.Items[0]).Text;
			DateTime fromInspectionDate = NullDefault.DateTimeDefault;
			// An empty box leaves the date at NullDefault.DateTimeDefault, which later means no
			// bound on that side; non-empty text that is not a date is reported to the user.
			if (strInspectionDate1.CompareTo("") != 0 && !DateTime.TryParse(strInspectionDate1, out fromInspectionDate))
			{
				OpenMessageBox("Invalid start date");
				return result;
			}
			
			string strInspectionDate2 = ((System.Web.UI.WebControls.TextBox)fromDateRange.Items[1]).Text;
			DateTime toInspectionDate = NullDefault.DateTimeDefault;
			if (strInspectionDate2.CompareTo("") != 0 && !DateTime.TryParse(strInspectionDate2, out toInspectionDate))
			{
				OpenMessageBox("Invalid end date");
				return result;
			}

			// Get InspectionType
			string strInspectionType = (string)this.GetControlValueContaining("ebInspectionType");

			// Form moniker
			string agencyMoniker = BaseClassUtil.GetAssetInspectionTableMoniker(m_AssetTypeCode, "S");

			//Strip of the moniker, only want it from and after BOName to help get the field names
			int index = agencyMoniker.IndexOf(".");
			index += 1;
			agencyMoniker = agencyMoniker.Substring(index);
      
			index = agencyMoniker.LastIndexOf(".");
			string strTableName = agencyMoniker.Substring(0, index);
			index += 1;
			string strBOName = agencyMoniker.Substring(index);


			// create the select
			DBOperativeCollection pColumns = new DBOperativeCollection();
			DBOperativeCollection pWhere = new DBOperativeCollection();
			string str;

			// Columns
			str = strBOName + ".InspectionNumber";
			pColumns.Add(new IDOperativeByCommonID(strTableName, str));
			str = strBOName + ".InspectionType.InspectionType";
			pColumns.Add(new IDOperativeByCommonID(strTableName, str));
			str = strBOName + ".CompletedDateTime";
			pColumns.Add(new IDOperativeByCommonID(strTableName, str));
			str = strBOName + ".Asset";
			// Results are always restricted to the current asset.
			pWhere.Add(new IDOperativeByCommonID(strTableName, str, ComparisonOperator.Equal, m_AssetKey));
			// Set Inspection Number if used as Picker
			if (nInspectionKey > 0)
			{
				str = strBOName + ".InspectionNumber";
				pWhere.Add(new IDOperativeByCommonID(strTableName, str, ComparisonOperator.Equal, nInspectionKey));
			}

			// Where clause (type, from/to date)
			if (strInspectionType.CompareTo("") != 0)
			{
				str = strBOName + ".InspectionType.InspectionType";
				pWhere.Add(new IDOperativeByCommonID(strTableName, str, ComparisonOperator.Equal, strInspectionType));
			}
            
			// Each date bound is inclusive, and either may be left open.
			if (fromInspectionDate != NullDefault.DateTimeDefault)
			{
				str = strBOName + ".CompletedDateTime";
				pWhere.Add(new IDOperativeByCommonID(strTableName, str, ComparisonOperator.GreaterThanOrEqual, fromInspectionDate));
			}

			if (toInspectionDate != NullDefault.DateTimeDefault)
			{
				str = strBOName + ".CompletedDateTime";
				pWhere.Add(new IDOperativeByCommonID(strTableName, str, ComparisonOperator.LessThanOrEqual, toInspectionDate));
			}

			// perform Select
			CDBSchema schema = null;
			DataSource ds = new DataSource();
			SchemaLoader loader = new SchemaLoader(base.CurrentUser.GetProvider());
			DataSetPager dsPager = null;

			string str1 = strBOName + ".Asset";
			// The schema starts from the asset link and adds the inspection type so the type name
			// can be selected as a column.
			result += loader.GenerateSchemaByCommonID(strTableName, str1, ref schema);

			if (result.IsSuccess)
			{
				result += loader.AddToSchemaByCommonID(strTableName, str1, ref schema);
			}
			
			if (result.IsSuccess)
			{
				str1 = strBOName + ".InspectionType";
				result += loader.AddToSchemaByCommonID(strTableName, str1, ref schema);
			}

			if (result.IsSuccess)
			{
				result += ds.Init(schema, base.CurrentUser.GetProvider());
			}

			if (result.IsSuccess)
			{
				result += ds.Select_AsSingleTable(pColumns, pWhere, null, ref dsPager);
			}

			GridState grid = (GridState) this.GetControlValueContaining("gdSearch");
			if (grid != null && result.IsSuccess)
			{            
				DataTable dt = new DataTable();
				dt.Columns.Add("gcInspectionKey", typeof(int));
				dt.Columns.Add("gcInspectionType", typeof(string));
				dt.Columns.Add("gcInspectionTypeInt", typeof(int));
				dt.Columns.Add("gcCompletedDate", typeof(DateTime));

				// Perform the load
				if (dsPager.Tables.Count > 0 && dsPager.Tables[0].Rows.Count > 0)
				{
				int nCode;
				string str2;
				DateTime dtDate;
				foreach (DataRow dr in dsPager.Tables[0].Rows)
				{
						nCode = Converter.CastToInt(dr[0]);
						str2 = Converter.CastToString(dr[1]);
						dtDate = Converter.ConvertToType<DateTime>(dr[2]);
						// The integer type column is always filled with 0.
						dt.Rows.Add(new object[] {nCode, str2, 0, dtDate});
				}
				}

				// The grid is cleared and refilled even if no rows were found, so an empty search
				// empties the grid.
				grid.ClearData();
				grid.AddData(dt, false);
			}

			return result;

		}	//	End Method OnInspectionSearch
		#endregion

		#region OnInspectionKeyClicked
		/// <summary>
		/// Method called when user clicks on the inspection key zoom.
		/// </summary>
		/// <param name="inspectionKey">Key corresponding to the selected inspection.</param>
		/// <returns>Result object.</returns>
		public Result OnZoomRule_InspectionActivityAction(int inspectionKey)
		{
			Result result = Result.Success;

			GridState grid = (GridState)this.GetControlValueContaining("gdSearch");
			if(grid != null)
			{
				// The inspection applet is opened only when a grid row is selected and the asset
				// type has an applet moniker.
				if (grid.SelectedRows.Count > 0)
				{
					string appletName = BaseClassUtil.GetAssetInspectionAppletMoniker(m_AssetTypeCode, "S");
					if (appletName != null && appletName.CompareTo("") != 0)
						result += base.CallChildApplet(appletName, new EventDelegate(OnInspectionSearch), new object[] { inspectionKey });
				}
			}

			return result;
		}	//	End Method OnInspectionKeyClicked
		#endregion

		#region OnSelect
		/// <summary>
		/// Method called when user selects an inspection.
		/// </summary>
		/// <returns>A result object.</returns>
		public Result OnSelect()
		{
			Result result = Result.Success;

			VisualDelegate parentApplet = this.ParentDelegate;
			if(parentApplet != null)
			{
				GridState grid = this.GetControlValueContaining<GridState>("gdSearch");
				if (grid != null && grid.SelectedRows.Count > 0)
				{
					if (m_UseAsPopup)
					{
						// The selected grid state is handed back to the caller; with no parent
						// applet nothing happens and no message is shown.
						result = CloseModalView(grid);
					}
					else
					{
						result = CloseView(grid);
					}
				}
				else
				{
					OpenMessageBox("Select a record.");
				}
			}

			return result;
		}	//	End Method OnSelect
		#endregion

	}		//	End Class AssetInspectionsApplet
}
