/*
 * Provides a popup search that lists assets of one unit type and one asset type and returns the
 * chosen row to its caller. InitView(string, int) records both filters, builds the title from a
 * localized format and the asset type's description, then opens the search page. The filters and
 * the title are kept between requests through the save, retrieve and clean-up state overrides.
 * PerformSearch filters on both values, and SelectRecord finds the grid selection and closes the
 * popup with it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web;
using System.Collections;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Configuration;
using Welririx.Core.ServerApplication;
using Welririx.UI.Client;
using Welririx.UI.Client.Controls;


namespace Welririx.AssetManagement
{
	public class PopupByUnitType : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.EditBox ebUnitID;
		protected Welririx.UI.Web.Controls.Grid gridEmployeeByJobClass;
		protected Welririx.UI.Web.Controls.GridColumn gcAssetKey;
		protected Welririx.UI.Web.Controls.SearchGridLayout SearchGridLayout1;

		/// <summary>
		/// This handler does nothing; the applet below points its page URL at this control.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}


		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
	
	public class PopupByUnitTypeApplet : Welririx.Search.SearchApplet
	{
		public int m_nAssetType = 0;
		public string m_strUnitType = "";
		public string m_strDescription = "";

		protected override string PageUrl
		{
			get { return base.PagePath + "/PopupByUnitType.ascx"; }
		}

		protected override string DefaultTitle
		{
			get { return m_strDescription; }
		}
		public override Result PerformSearch()
		{
			DBOperativeCollection operatives;
			operatives = new DBOperativeCollection();

			// Filters on the stored unit type and asset type, each by equality, and passes the
			// list to the base search.
			operatives.Add(new IDOperativeByCommonID("AssetManagement", "Asset.UnitType",
				ComparisonOperator.Equal, m_strUnitType));
			operatives.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetType",
				ComparisonOperator.Equal, m_nAssetType));

			return PerformSearch(operatives, false);
		}

		/// <summary>
		/// set values for controls in the applet
		/// </summary>
		/// <returns>success for otherwise</returns>
		protected  override Result SetDefaultValues()
		{
			Result result;
			result = base.SetDefaultValues();
			if (result.IsSuccess)
			{
				CompList.Add ("Welririx.Property.Address", "Address");
			}
			return result;
		}
 
		/// <summary>
		/// Get the properties that saved in the session up for using
		/// </summary>
		protected override Result RetrieveStateSettings()
		{
			Result result;
			result = base.RetrieveStateSettings();
			if (result.IsSuccess)
			{
				// The casts expect the values written by SaveStateSettings; unboxing the asset
				// type throws if it was never stored.
				m_strUnitType = (string)GetStateValue("m_strUnitType");
				m_nAssetType = (int)GetStateValue("m_nAssetType");
				m_strDescription = (string)GetStateValue("m_strDescription");
			}
			return result;
		}

		/// <summary>
		/// save the properties to the session at the end of the page
		/// </summary>
		protected override void SaveStateSettings(Boolean final) 
		{
			base.SaveStateSettings(final);
			SaveStateValue("m_strUnitType", m_strUnitType);
			SaveStateValue("m_nAssetType", m_nAssetType);
			SaveStateValue("m_strDescription", m_strDescription);
		}

		/// <summary>
		/// clear the properties that saved in the session
		/// </summary>
		protected override void  CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			ClearStateValue("m_strUnitType");
			ClearStateValue("m_nAssetType");
			ClearStateValue("m_strDescription");
		}


		/// <summary>
		/// Sets the selected records from the search
		/// </summary>
		/// <returns>Success if properties can be loaded, error if otherwise.</returns>
		public override Result SelectRecord()//overriding the base 's interface
		{
			Result rtn = Result.Success;
			// Looks for the selection first in the standard search grid, then in the grid named by
			// GetGridName. Failing both, it uses the value of the first control value whose key
			// contains the edit-box grid marker as the grid name.
			Welririx.UI.Web.Controls.GridState gridSelections = GetControlValue(Welririx.Search.SearchApplet.SystemSearchGridName) as Welririx.UI.Web.Controls.GridState;
			if(gridSelections == null)
			{
				string SearchGridName = GetGridName();
				if(SearchGridName == null)
				{
					IDictionaryEnumerator valueEnumerator = VContext.ControlValues.GetEnumerator();
					while(valueEnumerator.MoveNext())
					{
						if(valueEnumerator.Key.ToString().IndexOf(Welririx.Search.SearchApplet.EditBoxGridName) != -1)
						{
							SearchGridName = valueEnumerator.Value.ToString();
							break;
						}
					}
				}
	 
				if(SearchGridName != null)
					gridSelections = GetControlValue(SearchGridName) as Welririx.UI.Web.Controls.GridState;
			}

			if(gridSelections!=null && gridSelections.SelectedRows.Count > 0)
			{
				// A missing or true modal flag closes the popup as a modal view. With no flag and
				// no parent delegate, a delegate to the search applet's SystemPopupClosed is
				// created first. Only a false flag closes the popup as a plain view.
				if(VContext.Session[SessionModal] == null || ((Boolean) VContext.Session[SessionModal]))
				{
					if(VContext.Session[SessionModal] == null && ParentDelegate == null)
						ParentDelegate = new Welririx.UI.Web.VisualDelegate(null, "Welririx.Search.SearchApplet", "SystemPopupClosed");
					// Passes the grid state and the column name back, then writes the first
					// selected row's ID cell as a string into the control with an empty name.
					rtn = CloseModalView(new object[] {gridSelections, "Asset.UnitID"});
					rtn = SetControlValue("", Welririx.Core.Converter.CastToString(gridSelections.SelectedRows[0].Cells.GetByInternalColumnID("ID").Value));
				}
				else
					rtn = CloseView(new object[] {gridSelections, "Asset.UnitID"});
			}

			return rtn;
		}

		public override Result InitView()
		{
			Result result;
			result = Result.Success;

			result = InitView (true, true, PageUrl);
			return result;
		}

		/// <summary>
		/// 显示查找页面前的准备工作
		/// </summary>
		/// <returns>失败或成功</returns>
		public Result InitView (string strUnitType, int nAssetType)
		{
			Result result;
			result = Result.Success;

			// The title format takes the asset type description as {0} and the unit type as {1}.
			// For example, "{0} - {1}" with "Pump" and "A1" gives "Pump - A1".
			IAssetType assetType;
			string strTmp = ""; 
			assetType = (IAssetType) NewComponent ("Welririx.AssetManagement.AssetType");

			m_strUnitType = strUnitType;
			m_nAssetType = nAssetType;

			if (assetType != null)
			{
				assetType.AssetType = nAssetType;

				// The asset type is loaded only after the title string loads. A failure at either
				// step leaves the page unopened and returns that result.
				result = LoadLocalString (ref strTmp, "PopupByUnitTypeTitle");
				//check result
				if (result.IsSuccess)
				{
					result = assetType.LoadByKey();
				}
			}


			// If the asset type component is null, result stays Success and an empty description is
			// used in its place.
			if (result.IsSuccess)
			{
				m_strDescription = string.Format(strTmp, assetType == null ? "" : assetType.Description, strUnitType);

				//打开页面
				result = InitView (true, true, PageUrl);
			}
			return result;
		}
	}
}
