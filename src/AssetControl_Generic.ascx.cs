/*
 * Drives an asset search pop-up for either installed or uninstalled assets. InitView stores the
 * asset ID, install mode and asset type in state. InitialLoad later reads the mode to show or hide
 * the address section and reshape the grid, and seeds the ID edit box. PerformSearch reads the
 * same state plus the edited ID to build its criteria, so InitView must run before the other two.
 */
namespace Welririx.AssetManagement
{
	using System;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.Core.Logging;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.AssetManagement;
	using Welririx.Search;
	using System.Web.SessionState;
	using System.Data.SqlTypes;

	public class AssetControl_GenericApplet : SearchApplet
	{
		#region Constants
		/// <summary>
		/// State keys shared by InitView, InitialLoad, PerformSearch and CleanUpStateSettings;
		/// renaming one breaks the hand-off between them.
		/// </summary>
		private const string m_AssetId = "AssetId";
		private const string m_InstallOrUninstall = "InstallOrUninstall";
		private const string m_AssetType = "AssetType";
		private const string m_Page = "/AssetControl/AssetControl_Generic.ascx";
		/// <summary>
		/// Asset type for which installed searches also exclude components whose water-meter record
		/// has OUTFORACTIVITYFLAG = 'Y'.
		/// </summary>
		private const int m_WaterMeterAssetType = 42;
		#endregion

		#region ResultCodes
		/// <summary>
		/// Provides us a set of result codes to identify easily the reason when the result is negative.
		/// </summary>
		public struct ResultCodesApplet
		{
			/// <summary>
			/// The single code attached to every error Result raised here, so only the message text
			/// tells the failures apart.
			/// </summary>
			public const long FAILOperation = 0x00000000;
		}
		#endregion

		#region constructors
		public AssetControl_GenericApplet()
		{}
		#endregion

		#region Member functions
		protected override void CleanUpStateSettings()
		{
			// Base state is cleared first, then the three keys this applet adds, so a reopened
			// pop-up does not inherit the previous mode or type.
			base.CleanUpStateSettings ();
			ClearStateValue(m_AssetId);
			ClearStateValue(m_InstallOrUninstall);
			ClearStateValue(m_AssetType);
		}
		
		/// <summary>
		/// Null arguments are skipped rather than saved, so a value already in state from an
		/// earlier call stays in effect. The ID and mode are stored as strings and the type as an
		/// int, which PerformSearch reads back with CastToInt.
		/// </summary>
		public Result InitView(object objAssetId, object objInstallOrUninstall, object objAssetType)
		{  
			Result l_result=Result.Success;
			if(objAssetId!=null)
			{
				this.SaveStateValue(m_AssetId, Converter.CastToString(objAssetId));
			}
			if(objInstallOrUninstall!=null)
			{
				this.SaveStateValue(m_InstallOrUninstall, Converter.CastToString(objInstallOrUninstall));
			}
			if(objAssetType!=null)
			{
				this.SaveStateValue(m_AssetType, Converter.CastToInt(objAssetType));
			}

			if(l_result.IsSuccess)
				return base.InitView(true, true, this.PagePath + m_Page);

			return l_result;			
		}
		
		protected override Result InitialLoad()
		{
			Result l_result = Result.Success;
			string l_sInstallOrUninstall = NullDefault.StringDefault;
			string l_sAssetId = NullDefault.StringDefault;
			object l_oInstallOrUninstall=null;
			object l_oAssetId = null;
			// A missing mode is recorded as an error, but loading continues with
			// NullDefault.StringDefault as the mode.
			l_oInstallOrUninstall = GetStateValue(m_InstallOrUninstall);
			if (l_oInstallOrUninstall!=null)
				l_sInstallOrUninstall = Converter.CastToString(l_oInstallOrUninstall);
			else
				l_result+=new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Unable to get the Session Variable(InstallOrUninstall) in InitialLoad().");
			
			// The controls are found by id; all three must exist before any layout change is made,
			// and only the first missing one is reported.
			UserControlContainer l_uccAddressControl = (UserControlContainer)this.FindControl("uccAddressControl");
			Label l_lblAddress = (Label)this.FindControl("lblAddress");
			Grid l_AssetSearch = (Grid)this.FindControl("grdSearch");
			
			if(l_uccAddressControl!=null
				&& l_lblAddress!=null
				&& l_AssetSearch!=null)
			{
				//hide the address part if choose uninstalled.

				switch (l_sInstallOrUninstall.ToUpper())
				{
					case "INSTALLED":
						l_uccAddressControl.Visible = true;
						l_lblAddress.Visible = true;
						l_AssetSearch.CanPage = true;
						l_AssetSearch.PagerRows = 5;
						break;
					// With the address section hidden, the grid is placed absolutely 58px from the
					// top and pages 10 rows instead of 5; the column at index 5 is hidden, so the
					// grid must have at least six columns.
					case "UNINSTALLED":
						l_uccAddressControl.Visible = false;
						l_lblAddress.Visible = false;
						l_AssetSearch.Style.Add("POSITION", "absolute");
						l_AssetSearch.Style.Add("TOP", "58Px");
						l_AssetSearch.CanPage = true;
						l_AssetSearch.PagerRows = 10;
						l_AssetSearch.Columns[5].Visible = false;
						break;
					default:
						break;
				}

			}
			else
				if(l_uccAddressControl==null)
					l_result+=new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Unable to get Address control in InitialLoad().");
				else
					if(l_lblAddress==null)
						l_result+=new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Unable to get Label control in InitialLoad().");
					else
						if(l_AssetSearch==null)
							l_result+=new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Unable to get Grid control in InitialLoad().");

			l_oAssetId = GetStateValue(m_AssetId);
			if (l_oAssetId!=null)
				l_sAssetId = Converter.CastToString(l_oAssetId);
			else
				l_result+=new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Unable to get the Session Variable(AssetId) in InitialLoad().");
			// The saved ID is written into the search box even when it was missing, in which case
			// the default string goes in; PerformSearch reads the ID back from this box, not from
			// state.
			l_result+= SetControlValue("SearchEdit_ebMainAssetID",l_sAssetId);

			l_result += base.InitialLoad();
			return l_result;
		}

		
		/// <summary>
		/// Performs the search in the base class using the search criteria returned from the
		/// method GetAllSearchCriteria. Any optional criteria are included as well. 
		/// </summary>
		/// <returns>Result class for determination of success/failure</returns>
		protected override Result PerformSearch(DBOperativeCollection wheres, bool substitute)
		{
			Result l_result=Result.Success;
			string l_sAssetID = NullDefault.StringDefault;
			int l_nAssetType = NullDefault.IntDefault;
			string l_sInstallOrUninstall = NullDefault.StringDefault;
			object l_oInstallOrUninstall = null;
			l_oInstallOrUninstall = GetStateValue(m_InstallOrUninstall);
			if (l_oInstallOrUninstall!=null)
				l_sInstallOrUninstall = Converter.CastToString(l_oInstallOrUninstall);
			else
				l_result+=new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Unable to get the Session Variable(InstallOrUninstall) in PerformSearch().");
			// A missing type is reported, but the search still proceeds with
			// NullDefault.IntDefault, and the asset-type criterion is still added with that value.
			if (GetStateValue(m_AssetType)!=null)
				l_nAssetType = Converter.CastToInt(GetStateValue(m_AssetType));
			else
				l_result+=new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "Unable to get the Session Variable(AssetType) in PerformSearch().");


			DBOperativeCollection l_dOpCollectionUninstall = new DBOperativeCollection();	
			DBOperativeCollection l_dOpCollection = new DBOperativeCollection();
			// Because l_result already carries any state errors from above, a missing mode or type
			// also keeps the ID criterion out of the search.
			l_result += GetFormControlValue("SearchEdit_ebMainAssetID", ref l_sAssetID);
            
		
			//if the criteria has value, then added to the collection
			if (l_result.IsSuccess && !l_sAssetID.Equals(NullDefault.StringDefault))
			{
				// Turning '?' into '_' makes it a single-character wildcard for the LIKE
				// comparison, e.g. 'WM?01' matches 'WM101' and 'WMA01'.
				if (l_sAssetID.IndexOf('?') >-1) 
				{
					l_sAssetID=l_sAssetID.Replace('?','_');
				}
				l_dOpCollection.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ID",ComparisonOperator.Like, l_sAssetID));
			}
			//Install family based on the open address.
			switch (l_sInstallOrUninstall.ToUpper())
			{
				case "INSTALLED":
					l_dOpCollection.Add(new IDOperativeByCommonID("AssetManagement", "Asset.Address.addressKey", ComparisonOperator.Equals, 1));//Open the address.
					if (l_nAssetType == m_WaterMeterAssetType)
					{
						// The fragment is appended as written, with its own leading AND, and
						// expects the query to alias the component table as COMP.
						l_dOpCollection.Add(new IDOpFreeForm(" AND COMP.COMPKEY NOT IN (SELECT WATERMETER.COMPKEY FROM  ASSETMANAGEMENT_WATER.COMPWMTR WATERMETER WHERE WATERMETER.OUTFORACTIVITYFLAG = 'Y')"));
					}
					break;
				case "UNINSTALLED":
					l_dOpCollectionUninstall.Add(new IDOperativeByCommonID("AssetManagement", "Asset.Address.addressKey", ComparisonOperator.NotEquals, 1));//Not Open the address.
					l_dOpCollectionUninstall.Add(new IDOperativeByCommonID("AssetManagement", "Asset.Address.addressKey", ComparisonOperator.IsNull, null));//IsNull
					// The two address conditions are nested as one group; uninstalled searches
					// then also get the expiry criterion from AddExpireOperative.
					l_dOpCollection.Add(new IDOpNestCollection(l_dOpCollectionUninstall, Concatinator.And, Concatinator.Or));
					                         //(AddressKey <> 1 or AddressKey is null);
					l_result+=AddExpireOperative(l_dOpCollection ,"AssetManagement","Asset");
					break;
				default:
					break;
			}
			// The asset-type criterion is added in every mode, including the default case where no
			// address criteria are built.
			l_dOpCollection.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetType.AssetType", ComparisonOperator.Equals, l_nAssetType));

			l_result+= base.PerformSearch(l_dOpCollection, false);

			return l_result;
		}
		/// <summary>
		/// Tries the base lookup by partial name first, leaving p_ControlValue unchanged when it
		/// yields an empty string. Only when that lookup returns null is the EditBox under the
		/// decorated name read. An error is returned only when neither finds the control.
		/// </summary>
		private Result GetFormControlValue(string p_ControlName, ref string p_ControlValue)
		{
			Result l_result=Result.Success;
			object l_objResult = base.GetControlValueContaining(p_ControlName);	
			if (l_objResult != null)
			{
				if (Converter.CastToString(l_objResult).Length!=0)
					p_ControlValue = Converter.CastToString(l_objResult);			
			}
			else
			{
				EditBox l_ebControl = this.FindControl(base.GetDecoratedName(p_ControlName)) as EditBox;
				if (l_ebControl != null)
				{
					p_ControlValue = l_ebControl.Text;
				}
				else
				{
					l_result+=new Result(this, ResultCodesApplet.FAILOperation, ResultSeverity.Error, "GetFormControlValue:- Unable to get " + p_ControlName + " control value. in GetFormControlValue().");
				}
			}	
			return l_result;
		}
		#endregion
	}
}
